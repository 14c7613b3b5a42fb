/*
 * Checks the .NET binding of the Torvilio Android ad SDK on the device host. Each test gets a
 * fresh instance, so DeviceHost is reset and RecordingListener.Calls is cleared before the test,
 * and the host is reset again after it. Ad tests build banners or interstitials whose C# events
 * append to log, drive them with LoadAd, Show, clicks and DeviceHost.Online, and call Settle
 * between steps. They then compare the exact order of the entries. The invoker tests create
 * objects through raw JNI, so GetObject must wrap them in the generated interface invokers. The
 * tests share this static state, so parallel runs are turned off.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading;
using Android.App;
using Android.Runtime;
using Android.Widget;
using Com.Torvilio.Sdk.Android;
using Java.Interop;
using Xunit;
using J = com.torvilio.sdk.android;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace GalmeTix.Tests
{
    /// <summary>A listener written on the Java side, reached from .NET only through the listener interfaces.</summary>
    [JniTypeSignature("galmetix/tests/RecordingListener")]
    public class RecordingListener : J.TorvilioBannerListener, J.TorvilioInterstitialListener
    {
        /// <summary>
        /// This list is static because instances are created from the Java side through JNI, so a
        /// test can see what they recorded only here; the BindingTests constructor clears it.
        /// </summary>
        public static readonly List<string> Calls = new List<string>();
        public RecordingListener() { }
        public void onBannerClicked(J.TorvilioBanner b) => Calls.Add("banner clicked");
        public void onBannerCollapsed(J.TorvilioBanner b) => Calls.Add("banner collapsed");
        public void onBannerExpanded(J.TorvilioBanner b) => Calls.Add("banner expanded");
        public void onBannerLoadFailed(J.TorvilioBanner b, J.TorvilioAdError e) => Calls.Add("banner failed " + e);
        public void onBannerLoaded(J.TorvilioBanner b) => Calls.Add("banner loaded");
        public void onInterstitialClicked(J.TorvilioInterstitial i) => Calls.Add("interstitial clicked");
        public void onInterstitialDismissed(J.TorvilioInterstitial i) => Calls.Add("interstitial dismissed");
        public void onInterstitialLoadFailed(J.TorvilioInterstitial i, J.TorvilioAdError e) => Calls.Add("interstitial failed " + e);
        public void onInterstitialLoaded(J.TorvilioInterstitial i) => Calls.Add("interstitial loaded");
        public void onInterstitialShown(J.TorvilioInterstitial i) => Calls.Add("interstitial shown");
    }

    public class BindingTests : IDisposable
    {
        /// <summary>
        /// Event handlers fill this list and may run off the test thread, hence the lock in Note;
        /// tests compare it only after Settle.
        /// </summary>
        readonly List<string> log = new List<string>();

        public BindingTests() { DeviceHost.Reset(); RecordingListener.Calls.Clear(); }
        public void Dispose() => DeviceHost.Reset();

        void Note(string e) { lock (log) log.Add(e); }

        /// <summary>
        /// Gives background work 50 ms to post its callbacks, then waits on DeviceHost.WaitIdle;
        /// the tests rely on this to keep log in the order of their steps.
        /// </summary>
        static void Settle() { Thread.Sleep(50); DeviceHost.WaitIdle(); }

        /// <summary>
        /// StartCreateInstance allocates the Java object and FinishCreateInstance runs the
        /// constructor that sig names. Callers hand the returned local reference to GetObject with
        /// TransferLocalRef, so the wrapper takes ownership of it.
        /// </summary>
        static IntPtr JavaObject(string cls, string sig, params JValue[] args)
        {
            var h = JNIEnv.StartCreateInstance(cls, sig, args);
            JNIEnv.FinishCreateInstance(h, sig, args);
            return h;
        }

        TorvilioBanner Banner(string key)
        {
            var b = new TorvilioBanner(Application.Context);
            b.SetAppKey(key);
            b.BannerLoaded += (s, e) => Note("loaded");
            // P1 is the TorvilioAdError, whose text is the Java constant name, giving entries such
            // as "failed NETWORK_ERROR".
            b.BannerLoadFailed += (s, e) => Note("failed " + e.P1);
            b.BannerClicked += (s, e) => Note("clicked");
            return b;
        }

        TorvilioInterstitial Interstitial(string key)
        {
            var i = new TorvilioInterstitial(Application.Context, key);
            i.InterstitialLoaded += (s, e) => Note("loaded");
            i.InterstitialLoadFailed += (s, e) => Note("failed " + e.P1);
            i.InterstitialShown += (s, e) => Note("shown");
            i.InterstitialClicked += (s, e) => Note("clicked");
            i.InterstitialDismissed += (s, e) => Note("dismissed");
            return i;
        }

        [Fact]
        public void AdRequestChainsAndReadsBackWithItsEnums()
        {
            // Each Invoke call and UseTestAds return the request, so the setters chain; the values
            // are then read back through the bound properties.
            var r = new AdRequest().InvokeAge(31).InvokeGender(AdRequest.Gender.Female).InvokeKeywords("music")
                .InvokeMaritalStatus(AdRequest.MaritalStatus.Single).InvokeMediator("none").InvokeSdkType("xamarin")
                .UseTestAds(true).InvokeYearOfBirth(1990);
            Assert.Equal((31, "music", "none", "xamarin", true, 1990), (r.Age, r.Keywords, r.Mediator, r.SdkType, r.IsUseTestAds, r.YearOfBirth));
            // Assert.Same requires the binding to return the same wrapper for a Java enum constant
            // each time, not merely an equal one; Values lists the constants in declaration order.
            Assert.Same(AdRequest.Gender.Female, r.GetGender());
            Assert.Same(AdRequest.MaritalStatus.Single, r.GetMaritalStatus());
            Assert.Same(AdRequest.Gender.Female, AdRequest.Gender.ValueOf("FEMALE"));
            Assert.Equal("MALE FEMALE OTHER UNKNOWN", string.Join(" ", AdRequest.Gender.Values().Select(g => g.ToString())));
            Assert.Equal("SINGLE MARRIED LIVING_COMMON DIVORCED WIDOWED UNKNOWN", string.Join(" ", AdRequest.MaritalStatus.Values().Select(g => g.ToString())));
        }

        [Fact]
        public void TorvilioGivesItsVersionAndErrors()
        {
            Assert.Equal(BuildConfig.SdkVersion, Torvilio.Version);
            Assert.Equal("NO_FILL NETWORK_ERROR SERVER_ERROR DEVELOPER_ERROR INTERNAL_ERROR UNSPECIFIED", string.Join(" ", TorvilioAdError.Values().Select(e => e.ToString())));
            Assert.Same(TorvilioAdError.ServerError, TorvilioAdError.ValueOf("SERVER_ERROR"));
        }

        [Fact]
        public void BannerLoadsFailsAndIsClicked()
        {
            // Expected trace: with no app key the load fails with DEVELOPER_ERROR, and with a key
            // it logs loaded. The same banner loaded offline fails with NETWORK_ERROR, and a click
            // run on the host logs clicked. The exact order holds only because a Settle follows
            // each load.
            var noKey = Banner(null);
            noKey.LoadAd();
            Settle();
            var b = Banner("key");
            b.LoadAd();
            Settle();
            DeviceHost.Online = false;
            b.LoadAd(new AdRequest());
            Settle();
            DeviceHost.Online = true;
            DeviceHost.Run(() => b.PerformClick());
            Assert.Equal(new[] { "failed DEVELOPER_ERROR", "loaded", "failed NETWORK_ERROR", "clicked" }, log);
        }

        [Fact]
        public void BannerRefreshesUntilDestroyed()
        {
            var b = Banner("key");
            b.SetRefreshTimeSeconds(1);
            b.SetEnableAutoRefresh(true);
            b.LoadAd();
            // With a one-second refresh, up to 100 Settles wait for a second entry: the first load
            // plus one refresh.
            for (int i = 0; i < 100 && log.Count < 2; i++) Settle();
            Assert.True(log.Count >= 2);
            b.Destroy();
            int count = log.Count;
            // 1.3 s is longer than the refresh period, so any refresh still scheduled after
            // Destroy would have added an entry by now.
            Thread.Sleep(1300);
            Settle();
            Assert.Equal(count, log.Count);
        }

        [Fact]
        public void InterstitialLoadsShowsIsClickedAndDismissed()
        {
            var i = Interstitial("key");
            i.LoadAd();
            Settle();
            // After the load settles, the ad must report IsReady. Show then makes an
            // InterstitialAdActivity the current screen, and a click on its content and a back
            // press give clicked and dismissed; dismissal must also leave no current screen.
            Assert.True(i.IsReady);
            i.Show();
            Settle();
            var screen = Assert.IsType<InterstitialAdActivity>(DeviceHost.Current);
            DeviceHost.Run(() => screen.ContentView.PerformClick());
            DeviceHost.Run(() => screen.OnBackPressed());
            Settle();
            Assert.Equal(new[] { "loaded", "shown", "clicked", "dismissed" }, log);
            Assert.Null(DeviceHost.Current);
        }

        [Fact]
        public void InterstitialShowsItselfOrFails()
        {
            var i = Interstitial("key");
            // With auto-show, the load alone opens the activity and logs shown, with no Show call.
            i.SetAutoShowWhenReady(true);
            i.LoadAd(new AdRequest());
            Settle();
            Assert.IsType<InterstitialAdActivity>(DeviceHost.Current);
            DeviceHost.Online = false;
            // A second interstitial loaded offline adds its failure to the same log, after the
            // first one's entries.
            Interstitial("key").LoadAd();
            Settle();
            Assert.Equal(new[] { "loaded", "shown", "failed NETWORK_ERROR" }, log);
        }

        [Fact]
        public void JavaBannerAndListenerAreWrappedByTheirInvokers()
        {
            // Built through JNI rather than the C# constructor, the object has no managed peer, so
            // GetObject wraps it in the interface invoker, which the asserts below check.
            var banner = Java.Lang.Object.GetObject<ITorvilioBanner>(
                JavaObject("com/torvilio/sdk/android/TorvilioBanner", "(Landroid/content/Context;)V", new JValue(Application.Context)), JniHandleOwnership.TransferLocalRef);
            var listener = Java.Lang.Object.GetObject<ITorvilioBannerListener>(JavaObject("galmetix/tests/RecordingListener", "()V"), JniHandleOwnership.TransferLocalRef);
            Assert.IsType<ITorvilioBannerInvoker>(banner);
            Assert.IsType<ITorvilioBannerListenerInvoker>(listener);
            banner.SetAppKey("key");
            banner.SetListener(listener);
            banner.LoadAd();
            Settle();
            // This call goes from .NET through the listener invoker into the Java object; a null
            // banner works because RecordingListener ignores the argument.
            listener.OnBannerClicked(null);
            Assert.Equal(new[] { "banner loaded", "banner clicked" }, RecordingListener.Calls);
        }

        [Fact]
        public void JavaInterstitialAndListenerAreWrappedByTheirInvokers()
        {
            var ad = Java.Lang.Object.GetObject<ITorvilioInterstitial>(JavaObject("com/torvilio/sdk/android/TorvilioInterstitial",
                "(Landroid/content/Context;Ljava/lang/String;)V", new JValue(Application.Context), new JValue(JNIEnv.NewString("key"))), JniHandleOwnership.TransferLocalRef);
            var listener = Java.Lang.Object.GetObject<ITorvilioInterstitialListener>(JavaObject("galmetix/tests/RecordingListener", "()V"), JniHandleOwnership.TransferLocalRef);
            Assert.IsType<ITorvilioInterstitialInvoker>(ad);
            Assert.IsType<ITorvilioInterstitialListenerInvoker>(listener);
            ad.SetListener(listener);
            ad.LoadAd();
            Settle();
            Assert.True(ad.IsReady);
            listener.OnInterstitialDismissed(null);
            Assert.Equal(new[] { "interstitial loaded", "interstitial dismissed" }, RecordingListener.Calls);
        }

        [Fact]
        public void VideoAdActivityPlaysTheMraidUrl()
        {
            const string url = "https://ads.example/video.mp4";
            // StartMraid puts the URL in the intent under VideoUrl, and the activity shows it as
            // the text of a TextView content view. OnSetContentView replaces that view, and
            // OnFinish closes the activity.
            DeviceHost.Run(() => VideoAdActivity.StartMraid(Application.Context, url));
            Settle();
            var video = Assert.IsType<VideoAdActivity>(DeviceHost.Current);
            Assert.Equal(url, video.Intent.GetStringExtra(VideoAdActivity.VideoUrl));
            Assert.Equal(url, Assert.IsType<TextView>(video.ContentView).Text);
            var view = new TextView(video);
            DeviceHost.Run(() => video.OnSetContentView(view));
            Assert.Same(view, video.ContentView);
            DeviceHost.Run(() => video.OnFinish());
            Settle();
            Assert.Null(DeviceHost.Current);
        }

        [Fact]
        public void UnknownEnumNameThrowsAJavaException()
        {
            // ValueOf matches the Java constant name exactly, so "Female" fails, and the Java
            // IllegalArgumentException reaches .NET as that type.
            Assert.Throws<Java.Lang.IllegalArgumentException>(() => AdRequest.Gender.ValueOf("Female"));
        }

        [Fact]
        public void InvokerRejectsAnObjectOfAnotherClass()
        {
            // DoNotTransfer leaves the handle owned by the AdRequest; the invoker must refuse an
            // object of another class with an InvalidCastException that names its Java class.
            var ex = Assert.Throws<InvalidCastException>(() => Java.Lang.Object.GetObject<ITorvilioBanner>(new AdRequest().Handle, JniHandleOwnership.DoNotTransfer));
            Assert.Contains("com.torvilio.sdk.android.AdRequest", ex.Message);
        }

        [Fact]
        public void RemovingTheLastHandlerUnsetsTheListener()
        {
            var b = new TorvilioBanner(Application.Context);
            // HandleTable maps the handle to an object whose private listener field is read here
            // by reflection. The field stays set while any event handler remains and becomes null
            // once the last one is removed.
            var java = HandleTable.Target(b.Handle);
            var listener = java.GetType().GetField("listener", BindingFlags.Instance | BindingFlags.NonPublic);
            EventHandler<BannerLoadedEventArgs> loaded = (s, e) => { };
            EventHandler<BannerClickedEventArgs> clicked = (s, e) => { };
            b.BannerLoaded += loaded;
            b.BannerClicked += clicked;
            b.BannerLoaded -= loaded;
            Assert.NotNull(listener.GetValue(java));
            b.BannerClicked -= clicked;
            Assert.Null(listener.GetValue(java));
        }
    }
}
