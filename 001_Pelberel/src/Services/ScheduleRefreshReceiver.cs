/*
 * Answers a connectivity change by setting a one-hour wakeup alarm aimed back at this receiver.
 * The alarm's broadcast has no connectivity action, so it starts BackgroundServices under a wake
 * lock.
 */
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
    [BroadcastReceiver(Enabled = true)]
    [IntentFilter(new string[] { "android.net.conn.CONNECTIVITY_CHANGE" })]
    public class ScheduleRefreshReceiver : WakefulBroadcastReceiver
    {
        // 60 minutes is 3,600,000 ms, added to the current wall-clock time when the alarm is set.
        readonly TimeSpan _delayDuration = TimeSpan.FromMinutes(60);
        private Intent serviceToStart;

        public ScheduleRefreshReceiver() { }

        public override void OnReceive(Context context, Intent intent)
        {
            try
            {

                // The delay is left to a wakeup alarm aimed at this receiver, so OnReceive returns
                // at once; the alarm's broadcast then starts the service.
                if (intent.Action == "android.net.conn.CONNECTIVITY_CHANGE")
                {
                    var alarm = (AlarmManager)context.GetSystemService(Context.AlarmService);
                    // The same explicit intent with request code 0 gives an equal PendingIntent,
                    // so a later connectivity change replaces the pending alarm and pushes it back
                    // a full hour.
                    alarm.Set(AlarmType.RtcWakeup, Java.Lang.JavaSystem.CurrentTimeMillis() + (long)_delayDuration.TotalMilliseconds, PendingIntent.GetBroadcast(context, 0, new Intent(context, typeof(ScheduleRefreshReceiver)), 0));
                    return;
                }

                serviceToStart = new Intent(context, typeof(BackgroundServices));
                WakefulBroadcastReceiver.StartWakefulService(context, serviceToStart);


            }
            catch (Exception r)
            {

            }
        }
    }
}
