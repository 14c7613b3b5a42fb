// Stand-in for the ad SDK's Java activities BaseAdActivity, InterstitialAdActivity and
// VideoAdActivity: the host runs their onCreate / onBackPressed from the managed peer's base calls.
using Android.App;
using Android.Content;
using Android.OS;
using Android.Views;
using Android.Widget;
using Java.Interop;

namespace com.torvilio.sdk.android
{
    [JniTypeSignature("com/torvilio/sdk/android/BaseAdActivity")]
    public class BaseAdActivity
    {
        /// <summary>The host activity this Java object stands behind.</summary>
        protected Activity activity => JavaVM.PeerOf<Activity>(this);
    }

    [JniTypeSignature("com/torvilio/sdk/android/InterstitialAdActivity")]
    public class InterstitialAdActivity : BaseAdActivity
    {
        TorvilioInterstitial ad;

        public InterstitialAdActivity() { }

        /// <summary>Shows the ad full screen (a tap on it: clicked) and reports shown.</summary>
        public void onCreate(Bundle savedInstanceState)
        {
            ad = TorvilioInterstitial.showing;
            var view = new TextView(activity) { Text = "Torvilio interstitial" };
            view.Click += (s, e) => ad?.clicked();
            activity.SetContentView(view);
            ad?.shown();
        }

        public void onBackPressed() => ad?.dismissed();
    }

    [JniTypeSignature("com/torvilio/sdk/android/VideoAdActivity")]
    public class VideoAdActivity
    {
        public VideoAdActivity() { }

        Activity activity => JavaVM.PeerOf<Activity>(this);

        public static void startMraid(Context context, string url)
        {
            var intent = new Intent(context, JavaVM.ManagedTypeOf("com/torvilio/sdk/android/VideoAdActivity"));
            intent.PutExtra("video_url", url);
            context.StartActivity(intent);
        }

        /// <summary>Plays the video of the "video_url" extra (here: shows its URL).</summary>
        public void onCreate(Bundle savedInstanceState)
            => onSetContentView(new TextView(activity) { Text = activity.Intent?.GetStringExtra("video_url") });

        public void onSetContentView(View view) => activity.SetContentView(view);

        public void onFinish() => activity.Finish();
    }
}
