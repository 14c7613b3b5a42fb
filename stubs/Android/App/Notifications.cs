// Stand-in for Android.App notifications, alarms and pending intents (NotificationManager,
// Notification, PendingIntent, TaskStackBuilder, AlarmManager) and
// Android.Support.V4.App.NotificationCompat of Xamarin.Android.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Android.Content;
using Android.Runtime;

namespace Android.App
{
    [Flags]
    public enum PendingIntentFlags { UpdateCurrent = 0x08000000 }

    public enum AlarmType { RtcWakeup = 0 }

    /// <summary>A broadcast, or a stack of activities, sent later by the host.</summary>
    [Register("android/app/PendingIntent", DoNotGenerateAcw = true)]
    public sealed class PendingIntent : Java.Lang.Object
    {
        internal bool Broadcast;
        internal List<Intent> Intents;
        internal int RequestCode;

        /// <summary>
        /// Flags are ignored and each call makes a new object; Android returns the existing
        /// matching PendingIntent, and UpdateCurrent replaces its extras.
        /// </summary>
        public static PendingIntent GetBroadcast(Context context, int requestCode, Intent intent, PendingIntentFlags flags)
            => new PendingIntent { Broadcast = true, RequestCode = requestCode, Intents = new List<Intent> { intent.Copy() } };

        internal Intent Last => Intents[Intents.Count - 1];

        /// <summary>The class the intent names (its last intent's), or its action.</summary>
        internal string Target => Last.Component?.Name ?? Last.Action;

        internal bool SameAs(PendingIntent o)
            => o.Broadcast == Broadcast && o.RequestCode == RequestCode && o.Last.Component == Last.Component && o.Last.Action == Last.Action;

        internal void Send()
        {
            if (Broadcast) DeviceHost.SendBroadcast(Last);
            else DeviceHost.StartTask(Intents);
        }
    }

    [Register("android/app/TaskStackBuilder", DoNotGenerateAcw = true)]
    public sealed class TaskStackBuilder : Java.Lang.Object
    {
        readonly List<Intent> intents = new List<Intent>();

        public static TaskStackBuilder Create(Context context) => new TaskStackBuilder();

        /// <summary>Adds the intents of the activity's ParentActivity chain, farthest first.</summary>
        public TaskStackBuilder AddParentStack(Java.Lang.Class sourceActivityClass)
        {
            var type = DeviceHost.FindType(sourceActivityClass.Name);
            int at = intents.Count;
            for (var p = type?.GetCustomAttribute<ActivityAttribute>()?.ParentActivity; p != null; p = p.GetCustomAttribute<ActivityAttribute>()?.ParentActivity)
                intents.Insert(at, new Intent(null, p));
            return this;
        }

        public TaskStackBuilder AddNextIntent(Intent nextIntent)
        {
            intents.Add(nextIntent);
            return this;
        }

        public PendingIntent GetPendingIntent(int requestCode, PendingIntentFlags flags)
            => new PendingIntent { RequestCode = requestCode, Intents = intents.Select(i => i.Copy()).ToList() };
    }

    [Register("android/app/Notification", DoNotGenerateAcw = true)]
    public class Notification : Java.Lang.Object
    {
        internal string Title, Text;
        internal bool AutoCancel;
        public PendingIntent ContentIntent { get; set; }
    }

    [Register("android/app/NotificationManager", DoNotGenerateAcw = true)]
    public class NotificationManager : Java.Lang.Object
    {
        internal NotificationManager() { }

        public void Notify(int id, Notification notification) => DeviceHost.Notify(id, notification);
    }

    [Register("android/app/AlarmManager", DoNotGenerateAcw = true)]
    public class AlarmManager : Java.Lang.Object
    {
        internal AlarmManager() { }

        /// <summary>
        /// The alarm type is ignored; alarms fire only through FireAlarm.
        /// </summary>
        public void Set(AlarmType type, long triggerAtMillis, PendingIntent operation) => DeviceHost.SetAlarm(triggerAtMillis, operation);
    }
}

namespace Android.Support.V4.App
{
    using Android.App;

    [Register("android/support/v4/app/NotificationCompat", DoNotGenerateAcw = true)]
    public class NotificationCompat : Java.Lang.Object
    {
        [Register("android/support/v4/app/NotificationCompat$Builder", DoNotGenerateAcw = true)]
        public class Builder : Java.Lang.Object
        {
            readonly Notification n = new Notification();

            public Builder(Context context) { }

            public Builder SetAutoCancel(bool autoCancel) { n.AutoCancel = autoCancel; return this; }
            public Builder SetContentIntent(PendingIntent intent) { n.ContentIntent = intent; return this; }
            public Builder SetContentTitle(string title) { n.Title = title; return this; }
            public Builder SetContentText(string text) { n.Text = text; return this; }
            /// <summary>
            /// Icon, vibration and lights are dropped; Android rejects a notification posted
            /// without a valid small icon.
            /// </summary>
            public Builder SetSmallIcon(int icon) => this;
            public Builder SetVibrate(long[] pattern) => this;
            public Builder SetLights(int argb, int onMs, int offMs) => this;
            /// <summary>
            /// The same object comes back on every call, so later setters change notifications
            /// already built; Android builds a new one each time.
            /// </summary>
            public Notification Build() => n;
        }
    }
}
