/*
 * Demonstrates the ad SDK's banner and interstitial. OnCreate builds one ad request with age,
 * gender and keyword targeting and test ads on, then loads a banner placed in a linear layout. It
 * also loads an interstitial that is set to show itself once loaded. Each ad callback appears as a
 * short toast, and OnDestroy releases both ads.
 */
using Android.App;
using Android.OS;
using Android.Widget;
using Com.Torvilio.Sdk.Android;

namespace GalmeTix.Example
{
    /// <summary>
    /// Shows a banner and loads an interstitial that shows itself when ready; every ad event is a
    /// toast. The app key comes from the "app_key" extra (`start MainActivity app_key=`), else the default.
    /// </summary>
    [Activity(Label = "GalmeTix example", MainLauncher = true)]
    public class MainActivity : Activity
    {
        const string DefaultAppKey = "example-app-key";

        TorvilioBanner banner;
        TorvilioInterstitial interstitial;

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            // Intent is null-checked, so a missing intent or extra falls back to the built-in key;
            // the banner and the interstitial use the same key.
            var appKey = Intent?.GetStringExtra("app_key") ?? DefaultAppKey;
            var request = new AdRequest().InvokeAge(30).InvokeGender(AdRequest.Gender.Female)
                .InvokeKeywords("music,travel").UseTestAds(true);

            var layout = new LinearLayout(this);
            layout.AddView(new TextView(this) { Text = "Torvilio SDK " + Torvilio.Version });
            banner = new TorvilioBanner(this);
            banner.SetAppKey(appKey);
            banner.BannerLoaded += (s, e) => Say("banner loaded");
            banner.BannerLoadFailed += (s, e) => Say("banner failed: " + e.P1);
            banner.BannerClicked += (s, e) => Say("banner clicked");
            layout.AddView(banner);
            SetContentView(layout);
            banner.LoadAd(request);

            interstitial = new TorvilioInterstitial(this, appKey);
            interstitial.InterstitialLoaded += (s, e) => Say("interstitial loaded");
            interstitial.InterstitialLoadFailed += (s, e) => Say("interstitial failed: " + e.P1);
            interstitial.InterstitialShown += (s, e) => Say("interstitial shown");
            interstitial.InterstitialClicked += (s, e) => Say("interstitial clicked");
            interstitial.InterstitialDismissed += (s, e) => Say("interstitial dismissed");
            // Auto-show is turned on before LoadAd, so this screen never calls Show or reads
            // IsReady itself.
            interstitial.SetAutoShowWhenReady(true);
            interstitial.LoadAd(request);
        }

        protected override void OnDestroy()
        {
            // Both ads are set in OnCreate, so they are non-null here; they are destroyed before
            // base.OnDestroy runs.
            banner.Destroy();
            interstitial.Destroy();
            base.OnDestroy();
        }

        void Say(string text) => Toast.MakeText(this, text, ToastLength.Short).Show();
    }
}
