using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Torvilio.Sdk.Android
{
    [Register("com/torvilio/sdk/android/TorvilioBannerListener", "", "Com.Torvilio.Sdk.Android.ITorvilioBannerListenerInvoker")]
    public interface ITorvilioBannerListener : IJavaObject, IDisposable
    {
        //
        // Summary:
        //     Called when a banner has received a click from the user
        //     This method will be called when a banner has received a click from the user.
        [Register("onBannerClicked", "(Lcom/torvilio/sdk/android/TorvilioBanner;)V", "GetOnBannerClicked_Lcom_torvilio_sdk_android_TorvilioBanner_Handler:Com.Torvilio.Sdk.Android.ITorvilioBannerListenerInvoker, GalmeTix")]
        void OnBannerClicked(TorvilioBanner p0);

        //
        // Summary:
        //     Called when a banner is collapsed after showing an expanded mraid creative.
        [Register("onBannerCollapsed", "(Lcom/torvilio/sdk/android/TorvilioBanner;)V", "GetOnBannerCollapsed_Lcom_torvilio_sdk_android_TorvilioBanner_Handler:Com.Torvilio.Sdk.Android.ITorvilioBannerListenerInvoker, GalmeTix")]
        void OnBannerCollapsed(TorvilioBanner p0);

        //
        // Summary:
        //     Called when a banner is expanded, via a user action, after loading.
        //     This method will be called when an expanded mraid banner has finished its expand
        //     animation and is able to be interacted with (where a user could click a button
        //     again to collapse the ad).
        [Register("onBannerExpanded", "(Lcom/torvilio/sdk/android/TorvilioBanner;)V", "GetOnBannerExpanded_Lcom_torvilio_sdk_android_TorvilioBanner_Handler:Com.Torvilio.Sdk.Android.ITorvilioBannerListenerInvoker, GalmeTix")]
        void OnBannerExpanded(TorvilioBanner p0);

        //
        // Summary:
        //     Called when the banner has failed to load an ad from servers
        //     This method will be called when the banner has failed to load an ad from servers.
        //     There are several reason for this to happen:
        //     Network connectivity
        //     Bad parameters like AppKey
        //     Invalid server contents
        //     <br />
        //     The AdError info will be complete, accordingly to the source of the error.
        //
        //
        // p0:
        //     The banner
        //
        //
        // p1:
        //     adError: Information about the error
        [Register("onBannerLoadFailed", "(Lcom/torvilio/sdk/android/TorvilioBanner;Lcom/torvilio/sdk/android/TorvilioAdError;)V", "GetOnBannerLoadFailed_Lcom_torvilio_sdk_android_TorvilioBanner_Lcom_torvilio_sdk_android_TorvilioAdError_Handler:Com.Torvilio.Sdk.Android.ITorvilioBannerListenerInvoker, GalmeTix")]
        void OnBannerLoadFailed(TorvilioBanner p0, TorvilioAdError p1);

        //
        // Summary:
        //     Called when the ad has been loaded from servers
        //     This method will be called when the ad has been loaded from servers. You can
        //     assume that the banner is now ready to be shown with the AddView method.
        [Register("onBannerLoaded", "(Lcom/torvilio/sdk/android/TorvilioBanner;)V", "GetOnBannerLoaded_Lcom_torvilio_sdk_android_TorvilioBanner_Handler:Com.Torvilio.Sdk.Android.ITorvilioBannerListenerInvoker, GalmeTix")]
        void OnBannerLoaded(TorvilioBanner p0);
    }
}
