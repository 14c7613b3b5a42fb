// Stand-in for the ad SDK's Java classes TorvilioBanner, TorvilioInterstitial and their
// interfaces and listeners: no real ads, just the load / fail / click / show / dismiss flow.
using System.Threading;
using Android.App;
using Android.Content;
using Java.Interop;

namespace com.torvilio.sdk.android
{
    [JniTypeSignature("com/torvilio/sdk/android/ITorvilioBanner")]
    public interface ITorvilioBanner
    {
        void destroy();
        void loadAd();
        void loadAd(AdRequest request);
        void setAppKey(string key);
        void setEnableAutoRefresh(bool enable);
        void setListener(TorvilioBannerListener listener);
        void setRefreshTimeSeconds(int seconds);
    }

    [JniTypeSignature("com/torvilio/sdk/android/TorvilioBannerListener")]
    public interface TorvilioBannerListener
    {
        void onBannerClicked(TorvilioBanner banner);
        void onBannerCollapsed(TorvilioBanner banner);
        void onBannerExpanded(TorvilioBanner banner);
        void onBannerLoadFailed(TorvilioBanner banner, TorvilioAdError error);
        void onBannerLoaded(TorvilioBanner banner);
    }

    [JniTypeSignature("com/torvilio/sdk/android/ITorvilioInterstitial")]
    public interface ITorvilioInterstitial
    {
        bool isReady();
        void destroy();
        void loadAd();
        void loadAd(AdRequest request);
        void setAutoShowWhenReady(bool autoShow);
        void setListener(TorvilioInterstitialListener listener);
        void show();
    }

    [JniTypeSignature("com/torvilio/sdk/android/TorvilioInterstitialListener")]
    public interface TorvilioInterstitialListener
    {
        void onInterstitialClicked(TorvilioInterstitial interstitial);
        void onInterstitialDismissed(TorvilioInterstitial interstitial);
        void onInterstitialLoadFailed(TorvilioInterstitial interstitial, TorvilioAdError error);
        void onInterstitialLoaded(TorvilioInterstitial interstitial);
        void onInterstitialShown(TorvilioInterstitial interstitial);
    }

    /// <summary>What both ad kinds share: the app key, and a load that answers on the main thread.</summary>
    public abstract class Ad
    {
        protected string appKey;
        protected bool destroyed;

        /// <summary>Fails with DEVELOPER_ERROR without an app key, NETWORK_ERROR offline; else loaded.</summary>
        protected void request()
        {
            var error = string.IsNullOrEmpty(appKey) ? TorvilioAdError.DEVELOPER_ERROR
                : !DeviceHost.Online ? TorvilioAdError.NETWORK_ERROR : null;
            DeviceHost.Post(() => { if (!destroyed) { if (error == null) loaded(); else failed(error); } });
        }

        protected abstract void loaded();
        protected abstract void failed(TorvilioAdError error);
    }

    /// <summary>The banner view (its managed peer is the host view the app adds to a layout).</summary>
    [JniTypeSignature("com/torvilio/sdk/android/TorvilioBanner")]
    public class TorvilioBanner : Ad, ITorvilioBanner
    {
        TorvilioBannerListener listener;
        bool autoRefresh, requested, showing;
        int refreshSeconds = 30;
        Timer timer;

        public TorvilioBanner(Context context) { }

        public void setAppKey(string key) => appKey = key;
        public void setListener(TorvilioBannerListener l) => listener = l;
        public void setEnableAutoRefresh(bool enable) { autoRefresh = enable; schedule(); }
        public void setRefreshTimeSeconds(int seconds) { refreshSeconds = seconds; schedule(); }
        public void loadAd() => loadAd(null);

        public void loadAd(AdRequest request)
        {
            requested = true;
            this.request();
            schedule();
        }

        public void destroy()
        {
            destroyed = true;
            schedule();
        }

        /// <summary>A tap on the banner view: clicked, once an ad shows.</summary>
        public bool performClick()
        {
            if (showing && !destroyed) listener?.onBannerClicked(this);
            return showing;
        }

        /// <summary>Auto refresh: load again every refresh interval, until destroy.</summary>
        void schedule()
        {
            timer?.Dispose();
            timer = autoRefresh && requested && !destroyed && refreshSeconds > 0
                ? new Timer(_ => request(), null, refreshSeconds * 1000, refreshSeconds * 1000) : null;
        }

        protected override void loaded() { showing = true; listener?.onBannerLoaded(this); }
        protected override void failed(TorvilioAdError error) => listener?.onBannerLoadFailed(this, error);
    }

    [JniTypeSignature("com/torvilio/sdk/android/TorvilioInterstitial")]
    public class TorvilioInterstitial : Ad, ITorvilioInterstitial
    {
        /// <summary>The interstitial that InterstitialAdActivity shows.</summary>
        internal static TorvilioInterstitial showing;

        readonly Context context;
        TorvilioInterstitialListener listener;
        bool ready, autoShow;

        public TorvilioInterstitial(Context context, string appKey)
        {
            this.context = context;
            this.appKey = appKey;
        }

        public bool isReady() => ready && !destroyed;
        public void setAutoShowWhenReady(bool value) => autoShow = value;
        public void setListener(TorvilioInterstitialListener l) => listener = l;
        public void loadAd() => request();
        public void loadAd(AdRequest request) => this.request();
        public void destroy() { destroyed = true; ready = false; }

        /// <summary>Opens InterstitialAdActivity, which reports shown; an ad shows once.</summary>
        public void show()
        {
            if (!isReady()) return;
            ready = false;
            showing = this;
            context.StartActivity(new Intent(context, JavaVM.ManagedTypeOf("com/torvilio/sdk/android/InterstitialAdActivity")));
        }

        protected override void loaded()
        {
            ready = true;
            listener?.onInterstitialLoaded(this);
            if (autoShow) show();
        }

        protected override void failed(TorvilioAdError error) => listener?.onInterstitialLoadFailed(this, error);

        internal void shown() => listener?.onInterstitialShown(this);
        internal void clicked() => listener?.onInterstitialClicked(this);
        internal void dismissed() => listener?.onInterstitialDismissed(this);
    }
}
