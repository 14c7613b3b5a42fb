using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Torvilio.Sdk.Android
{
    /// <summary>
    /// The third Register argument names the invoker type used to wrap Java objects that implement
    /// this interface. Each member's connector string also names that invoker and this assembly, so
    /// renaming either breaks the lookup. Interval is set in seconds through SetRefreshTimeSeconds
    /// and auto-refresh is switched separately. After Destroy, no further calls should be made on
    /// the same banner.
    /// </summary>
    [Register("com/torvilio/sdk/android/ITorvilioBanner", "", "Com.Torvilio.Sdk.Android.ITorvilioBannerInvoker")]
    public interface ITorvilioBanner : IJavaObject, IDisposable
    {

        //
        // Summary:
        //     Destroy the banner ad.
        [Register("destroy", "()V", "GetDestroyHandler:Com.Torvilio.Sdk.Android.ITorvilioBannerInvoker, GalmeTix")]
        void Destroy();

        //
        // Summary:
        //     Starts loading the ad.
        [Register("loadAd", "()V", "GetLoadAdHandler:Com.Torvilio.Sdk.Android.ITorvilioBannerInvoker, GalmeTix")]
        void LoadAd();

        //
        // Summary:
        //     Starts loading the ad with a custom ad request.
        //     Parameters
        //
        //
        // p0:
        //     AdRequest: An AdRequest object for this banner
        [Register("loadAd", "(Lcom/torvilio/sdk/android/AdRequest;)V", "GetLoadAd_Lcom_torvilio_sdk_android_AdRequest_Handler:Com.Torvilio.Sdk.Android.ITorvilioBannerInvoker, GalmeTix")]
        void LoadAd(AdRequest p0);

        //
        // Summary:
        //     Set the API Key for Torvilio Platform.
        //     Parameters
        //
        //
        // p0:
        //     Key: String.
        [Register("setAppKey", "(Ljava/lang/String;)V", "GetSetAppKey_Ljava_lang_String_Handler:Com.Torvilio.Sdk.Android.ITorvilioBannerInvoker, GalmeTix")]
        void SetAppKey(string p0);

        //
        // Summary:
        //     Enable the automatic refresh of the banner.
        //
        // p0:
        //     True to enable auto-refresh, false to disable if enabled.
        [Register("setEnableAutoRefresh", "(Z)V", "GetSetEnableAutoRefresh_ZHandler:Com.Torvilio.Sdk.Android.ITorvilioBannerInvoker, GalmeTix")]
        void SetEnableAutoRefresh(bool p0);

        //
        // Summary:
        //     Set a listener for Banner events
        //
        // p0:
        //     TorvilioBannerListener: TorvilioBannerListener
        [Register("setListener", "(Lcom/torvilio/sdk/android/TorvilioBannerListener;)V", "GetSetListener_Lcom_torvilio_sdk_android_TorvilioBannerListener_Handler:Com.Torvilio.Sdk.Android.ITorvilioBannerInvoker, GalmeTix")]
        void SetListener(ITorvilioBannerListener p0);

        //
        // Summary:
        //     Set the refresh time of the banner, in seconds.
        //
        // p0:
        //     The refresh time in seconds
        [Register("setRefreshTimeSeconds", "(I)V", "GetSetRefreshTimeSeconds_IHandler:Com.Torvilio.Sdk.Android.ITorvilioBannerInvoker, GalmeTix")]
        void SetRefreshTimeSeconds(int p0);
    }

}
