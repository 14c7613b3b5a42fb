// Stand-in for Android.App services (Service, IntentService, [Service]) and
// Android.Support.V4.Content.WakefulBroadcastReceiver of Xamarin.Android.
using System;
using System.Threading.Tasks;
using Android.Content;
using Android.OS;
using Android.Runtime;

namespace Android.App
{
    public enum StartCommandResult { StickyCompatibility = 0, Sticky = 1, NotSticky = 2, RedeliverIntent = 3 }

    [Flags]
    public enum StartCommandFlags { Redelivery = 1, Retry = 2 }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = false, Inherited = false)]
    public sealed class ServiceAttribute : Attribute
    {
    }

    [Register("android/app/Service", DoNotGenerateAcw = true)]
    public abstract class Service : ContextWrapper
    {
        protected Service() { }
        protected Service(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

        public abstract IBinder OnBind(Intent intent);
        public virtual void OnCreate() { }
        public virtual StartCommandResult OnStartCommand(Intent intent, StartCommandFlags flags, int startId) => StartCommandResult.Sticky;
        public virtual void OnDestroy() { }
    }

    /// <summary>Each start's intent goes to OnHandleIntent on a worker thread.</summary>
    [Register("android/app/IntentService", DoNotGenerateAcw = true)]
    public abstract class IntentService : Service
    {
        protected IntentService() { }
        protected IntentService(string name) { }
        protected IntentService(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

        public override IBinder OnBind(Intent intent) => null;

        public override StartCommandResult OnStartCommand(Intent intent, StartCommandFlags flags, int startId)
        {
            // Each intent gets its own thread-pool task here, so intents may overlap; Android
            // queues them on one worker thread and stops the service when done.
            Task.Run(() => OnHandleIntent(intent));
            return StartCommandResult.NotSticky;
        }

        protected abstract void OnHandleIntent(Intent intent);
    }
}

namespace Android.Support.V4.Content
{
    [Register("android/support/v4/content/WakefulBroadcastReceiver", DoNotGenerateAcw = true)]
    public abstract class WakefulBroadcastReceiver : BroadcastReceiver
    {
        protected WakefulBroadcastReceiver() { }

        /// <summary>
        /// No wake lock is taken here, unlike Android.
        /// </summary>
        public static ComponentName StartWakefulService(Context context, Intent intent) => context.StartService(intent);
    }
}
