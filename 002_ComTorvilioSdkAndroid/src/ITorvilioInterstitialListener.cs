using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Torvilio.Sdk.Android
{
    [Register("com/torvilio/sdk/android/TorvilioInterstitialListener", "", "Com.Torvilio.Sdk.Android.ITorvilioInterstitialListenerInvoker")]
    public interface ITorvilioInterstitialListener : IJavaObject, IDisposable
    {
        //
        // Summary:
        //     Called when an interstitial has received a click from the user
        //     This method will be called when an interstitial has received a click from the
        //     user
        [Register("onInterstitialClicked", "(Lcom/torvilio/sdk/android/TorvilioInterstitial;)V", "GetOnInterstitialClicked_Lcom_torvilio_sdk_android_TorvilioInterstitial_Handler:Com.Torvilio.Sdk.Android.ITorvilioInterstitialListenerInvoker, GalmeTix")]
        void OnInterstitialClicked(TorvilioInterstitial p0);

        //
        // Summary:
        //     Called when an interstitial has been dismissed
        //     This method will be called when it's supposed to hide the interstitial, which
        //     means it is not on screen anymore.
        [Register("onInterstitialDismissed", "(Lcom/torvilio/sdk/android/TorvilioInterstitial;)V", "GetOnInterstitialDismissed_Lcom_torvilio_sdk_android_TorvilioInterstitial_Handler:Com.Torvilio.Sdk.Android.ITorvilioInterstitialListenerInvoker, GalmeTix")]
        void OnInterstitialDismissed(TorvilioInterstitial p0);

        //
        // Summary:
        //     Called when the interstitial has failed to load
        //     This method will be called when the interstitial has failed to load from servers.
        //     There are several reason for this to happen:
        //     Network connectivity
        //     Bad parameters like AppKey
        //     Invalid server contents
        //     <br/>
        //     The AdError info will complete accordingly to the source of the error.
        //
        //
        // p0:
        //     TorvilioInterstitial
        //
        //
        // p1:
        //     adError: Error with information about the reason.
        [Register("onInterstitialLoadFailed", "(Lcom/torvilio/sdk/android/TorvilioInterstitial;Lcom/torvilio/sdk/android/TorvilioAdError;)V", "GetOnInterstitialLoadFailed_Lcom_torvilio_sdk_android_TorvilioInterstitial_Lcom_torvilio_sdk_android_TorvilioAdError_Handler:Com.Torvilio.Sdk.Android.ITorvilioInterstitialListenerInvoker, GalmeTix")]
        void OnInterstitialLoadFailed(TorvilioInterstitial p0, TorvilioAdError p1);

        //
        // Summary:
        //     Called when the interstitial has been loaded from servers
        //     This method will be called when the interstitial has been downloaded from server.
        //     You can now assume that the interstitial is ready to be shown.
        [Register("onInterstitialLoaded", "(Lcom/torvilio/sdk/android/TorvilioInterstitial;)V", "GetOnInterstitialLoaded_Lcom_torvilio_sdk_android_TorvilioInterstitial_Handler:Com.Torvilio.Sdk.Android.ITorvilioInterstitialListenerInvoker, GalmeTix")]
        void OnInterstitialLoaded(TorvilioInterstitial p0);

        //
        // Summary:
        //     Called when the interstitial has been shown
        //     This method will be called when the interstitial has been shown.
        [Register("onInterstitialShown", "(Lcom/torvilio/sdk/android/TorvilioInterstitial;)V", "GetOnInterstitialShown_Lcom_torvilio_sdk_android_TorvilioInterstitial_Handler:Com.Torvilio.Sdk.Android.ITorvilioInterstitialListenerInvoker, GalmeTix")]
        void OnInterstitialShown(TorvilioInterstitial p0);

    }
}
