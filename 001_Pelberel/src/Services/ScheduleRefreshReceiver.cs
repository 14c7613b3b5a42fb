using System;
using System.Threading.Tasks;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Support.V4.Content;
using Android.Util;
using Android.Widget;


namespace Pelberel.Services
{   
    /// <summary>
    /// Fires on every connectivity change and starts BackgroundServices through a wakeful start
    /// after the delay.
    /// </summary>
    [BroadcastReceiver(Enabled = true)]
    [IntentFilter(new string[] { "android.net.conn.CONNECTIVITY_CHANGE" })]
    public class ScheduleRefreshReceiver : WakefulBroadcastReceiver
    {
        // Sixty minutes between a connectivity change and the service start.
        readonly TimeSpan _delayDuration = TimeSpan.FromMinutes(60);
        private Intent serviceToStart;

        public ScheduleRefreshReceiver() { }

        public async override void OnReceive(Context context, Intent intent)
        {
            try
            {

                // OnReceive is async void, so it returns to Android at this await and the
                // broadcast ends before the delay is over.
                await Task.Delay(_delayDuration);

                serviceToStart = new Intent(context, typeof(BackgroundServices));
                WakefulBroadcastReceiver.StartWakefulService(context, serviceToStart);


            }
            catch (Exception r)
            {

            }
        }
    }
}
