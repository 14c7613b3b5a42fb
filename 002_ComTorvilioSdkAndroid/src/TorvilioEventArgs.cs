/*
 * Event-argument classes that carry the Java objects from each interstitial listener callback to
 * managed EventHandler subscribers, one class per callback.
 */
using System;

namespace Com.Torvilio.Sdk.Android
{
    public class InterstitialLoadedEventArgs : EventArgs
    {
        public InterstitialLoadedEventArgs(TorvilioInterstitial p0)
        {
            P0 = p0;
        }

        /// <summary>
        /// Private setter: outside code can only read the value, which is fixed once the
        /// constructor assigns it.
        /// </summary>
        public TorvilioInterstitial P0 { get; private set; }
    }

    /// <summary>
    /// P0 is the interstitial whose load failed and P1 the error object, in the same order as the
    /// listener callback's arguments.
    /// </summary>
    public class InterstitialLoadFailedEventArgs : EventArgs
    {
        public InterstitialLoadFailedEventArgs(TorvilioInterstitial p0, TorvilioAdError p1)
        {
            P0 = p0;
            P1 = p1;
        }

        public TorvilioInterstitial P0 { get; private set; }
        public TorvilioAdError P1 { get; private set; }
    }

    public class InterstitialShownEventArgs : EventArgs
    {
        public InterstitialShownEventArgs(TorvilioInterstitial p0)
        {
            P0 = p0;
        }

        public TorvilioInterstitial P0 { get; private set; }
    }

    /// <summary>
    /// Carries the clicked interstitial; it may be null if the callback delivered a null object.
    /// </summary>
    public class InterstitialClickedEventArgs : EventArgs
    {
        public InterstitialClickedEventArgs(TorvilioInterstitial p0)
        {
            P0 = p0;
        }

        public TorvilioInterstitial P0 { get; private set; }
    }

    public class InterstitialDismissedEventArgs : EventArgs
    {
        public InterstitialDismissedEventArgs(TorvilioInterstitial p0)
        {
            P0 = p0;
        }

        public TorvilioInterstitial P0 { get; private set; }
    }
}
