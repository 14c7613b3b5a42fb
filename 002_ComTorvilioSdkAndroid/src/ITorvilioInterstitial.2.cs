using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Torvilio.Sdk.Android
{
    /// <summary>
    /// Registered against the Java name ITorvilioInterstitial, which differs from the
    /// TorvilioInterstitial type the listener callbacks receive. The invoker named here wraps Java
    /// objects that implement it. After Destroy, LoadAd, Show and SetListener must not be called on
    /// the same instance. Either check IsReady before Show, or enable auto-show to show as soon as
    /// loading completes.
    /// </summary>
    [Register("com/torvilio/sdk/android/ITorvilioInterstitial", "", "Com.Torvilio.Sdk.Android.ITorvilioInterstitialInvoker")]
    public interface ITorvilioInterstitial : IJavaObject, IDisposable
    {
        //
        // Summary:
        //     Check if the Interstitial is ready to be shown (already downloaded and loaded)
        bool IsReady {
            // Maps to the Java isReady()Z getter. Each read goes through JNI, so the value is
            // current but costs a native call.
            [Register("isReady", "()Z", "GetIsReadyHandler:Com.Torvilio.Sdk.Android.ITorvilioInterstitialInvoker, GalmeTix")]
            get;
        }

        //
        // Summary:
        //     Destroy the interstitial ad.
        //     REMEMBER: After calling this "destroy" you can NOT call : load(), show(), setListener()
        //     methods
        [Register("destroy", "()V", "GetDestroyHandler:Com.Torvilio.Sdk.Android.ITorvilioInterstitialInvoker, GalmeTix")]
        void Destroy();

        //
        // Summary:
        //     Starts loading the ad.
        [Register("loadAd", "()V", "GetLoadAdHandler:Com.Torvilio.Sdk.Android.ITorvilioInterstitialInvoker, GalmeTix")]
        void LoadAd();

        //
        // Summary:
        //     Starts loading the ad with a custom ad request
        //
        //
        // p0:
        //     AdRequest: An AdRequest object for this interstitial
        [Register("loadAd", "(Lcom/torvilio/sdk/android/AdRequest;)V", "GetLoadAd_Lcom_torvilio_sdk_android_AdRequest_Handler:Com.Torvilio.Sdk.Android.ITorvilioInterstitialInvoker, GalmeTix")]
        void LoadAd(AdRequest p0);

        //
        // Summary:
        //     Set property for autoshowing, If passed "true" on ready the interstitial, will
        //     autoshow.
        //
        // p0:
        //     An autoshow boolean flag
        [Register("setAutoShowWhenReady", "(Z)V", "GetSetAutoShowWhenReady_ZHandler:Com.Torvilio.Sdk.Android.ITorvilioInterstitialInvoker, GalmeTix")]
        void SetAutoShowWhenReady(bool p0);

        //
        // Summary:
        //     Set a listener for Interstitial events
        //
        // p0:
        //     TorvilioInterstitialListener
        [Register("setListener", "(Lcom/torvilio/sdk/android/TorvilioInterstitialListener;)V", "GetSetListener_Lcom_torvilio_sdk_android_TorvilioInterstitialListener_Handler:Com.Torvilio.Sdk.Android.ITorvilioInterstitialInvoker, GalmeTix")]
        void SetListener(ITorvilioInterstitialListener p0);

        //
        // Summary:
        //     Shows the interstitial
        [Register("show", "()V", "GetShowHandler:Com.Torvilio.Sdk.Android.ITorvilioInterstitialInvoker, GalmeTix")]
        void Show();
    }

}
