// Stand-in for Android.Content of Xamarin.Android: Context, ContextWrapper, Intent, BroadcastReceiver.
using System;
using System.Collections.Generic;
using Android.App;
using Android.OS;
using Android.Runtime;

namespace Android.Content
{
    /// <summary>Android's Context: every call reaches the host (DeviceHost).</summary>
    [Register("android/content/Context", DoNotGenerateAcw = true)]
    public abstract class Context : Java.Lang.Object
    {
        public const string AlarmService = "alarm";
        public const string ConnectivityService = "connectivity";
        public const string NotificationService = "notification";

        protected Context() { }
        protected Context(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

        public virtual Context ApplicationContext => Application.Context;

        public virtual Java.Lang.Object GetSystemService(string name) => DeviceHost.SystemService(name);

        public virtual void StartActivity(Intent intent) => DeviceHost.StartActivity(intent);

        public virtual ComponentName StartService(Intent service) => DeviceHost.StartService(service);

        public virtual void SendBroadcast(Intent intent) => DeviceHost.SendBroadcast(intent);
    }

    [Register("android/content/ContextWrapper", DoNotGenerateAcw = true)]
    public class ContextWrapper : Context
    {
        public ContextWrapper() { }
        protected ContextWrapper(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
    }

    [Register("android/content/ComponentName", DoNotGenerateAcw = true)]
    public sealed class ComponentName : Java.Lang.Object
    {
        /// <summary>
        /// Both arguments are dropped, unlike Android's ComponentName, which keeps the package and
        /// class names.
        /// </summary>
        public ComponentName(Context pkg, Type cls) { }
    }

    [Register("android/content/Intent", DoNotGenerateAcw = true)]
    public class Intent : Java.Lang.Object
    {
        internal readonly Dictionary<string, string> Extras = new Dictionary<string, string>();

        /// <summary>The component class (activity, service or receiver) the intent names, if any.</summary>
        internal Type Component;

        public Intent() { }
        public Intent(string action) { Action = action; }
        public Intent(Context packageContext, Type type) { Component = type; }

        public string Action { get; set; }

        /// <summary>
        /// Only string extras exist here; Android's Intent also takes numbers, arrays, bundles and
        /// other types.
        /// </summary>
        public Intent PutExtra(string name, string value) { Extras[name] = value; return this; }

        public string GetStringExtra(string name) => Extras.TryGetValue(name, out var v) ? v : null;

        internal Intent Copy()
        {
            var c = new Intent { Action = Action, Component = Component };
            foreach (var kv in Extras) c.Extras[kv.Key] = kv.Value;
            return c;
        }
    }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = false, Inherited = false)]
    public sealed class BroadcastReceiverAttribute : Attribute
    {
        public bool Enabled { get; set; }
    }

    [Register("android/content/BroadcastReceiver", DoNotGenerateAcw = true)]
    public abstract class BroadcastReceiver : Java.Lang.Object
    {
        protected BroadcastReceiver() { }
        protected BroadcastReceiver(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

        public abstract void OnReceive(Context context, Intent intent);
    }
}

namespace Android.Content.PM
{
    public enum ScreenOrientation
    {
        Unspecified = -1, Landscape = 0, Portrait = 1,
    }
}
