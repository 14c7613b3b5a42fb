/*
 * Tells whether the device is online right now by asking Android's ConnectivityManager for the
 * active network and whether it is connected.
 */
using Android.App;
using Android.Content;
using Android.Net;

namespace Pelberel.Services
{
    public partial class BackgroundServices
    {
        /// <summary>
        /// True when the device has a connected network.
        /// </summary>
        public static bool CheckInternetConnection()
        {
            var connectivityManager = (ConnectivityManager)Application.Context.GetSystemService(Context.ConnectivityService);
            // This is null when there is no default network, which counts as offline.
            var networkInfo = connectivityManager.ActiveNetworkInfo;
            return networkInfo != null && networkInfo.IsConnected;
        }
    }
}
