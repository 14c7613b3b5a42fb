/*
 * Each broadcast this receiver gets schedules the next one with a wakeup alarm and starts
 * BackgroundServices. Once triggered, it restarts the service about every ten minutes.
 */
using System.Net.Http;
using System.Net.Http.Headers;
using Android.App;
using Android.Content;
using Android.OS;
using Pelberel.DBEntities;
using Pelberel.Fragments;
using Pelberel.MaintainBubble;
using Pelberel.Xmpp;
using SQLite;

namespace Pelberel.Services
{
    [BroadcastReceiver]
    public class MyReceiver : BroadcastReceiver
    {

        private Intent i;
        private Intent serviceToStart;

        public override void OnReceive(Context context, Intent intent)
        {
            try
            {
                int restartTimer = 600;

                i = new Intent(context, typeof(MyReceiver));

                var pendingIntent = PendingIntent.GetBroadcast(context, 0, i, 0);
                var pIntent = PendingIntent.GetBroadcast(Application.Context, 0, i, 0);
                AlarmManager alarm = (AlarmManager)context.GetSystemService(Context.AlarmService);
                // 600 s times 1000 gives 600,000 ms, so the next broadcast is due ten minutes from
                // now and wakes the device.
                alarm.Set(AlarmType.RtcWakeup, Java.Lang.JavaSystem.CurrentTimeMillis() + (restartTimer * 1000), pendingIntent);



                serviceToStart = new Intent(context, typeof(BackgroundServices));
                context.StartService(serviceToStart);

            }
            catch { }
        }



    }
}
