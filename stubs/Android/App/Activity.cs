// Stand-in for Android.App.Activity and Android.Views.ContextThemeWrapper of Xamarin.Android:
// lifecycle driven by the host (DeviceHost), content view built by LayoutInflater.
using System;
using System.Reflection;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;

namespace Android.Views
{
    [Register("android/view/ContextThemeWrapper", DoNotGenerateAcw = true)]
    public class ContextThemeWrapper : ContextWrapper
    {
        public ContextThemeWrapper() { }
        protected ContextThemeWrapper(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
    }
}

namespace Android.App
{
    [Register("android/app/Activity", DoNotGenerateAcw = true)]
    public class Activity : ContextThemeWrapper
    {
        public Activity() { }
        protected Activity(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

        string title;

        public virtual Intent Intent { get; set; }

        /// <summary>The view set by SetContentView (not Xamarin: the device reads the screen from it).</summary>
        public View ContentView { get; private set; }

        public bool IsFinishing { get; internal set; }

        public string Title
        {
            // With no title set and no Label, this returns the class name; Android falls back to
            // the application's label.
            get => title ?? GetType().GetCustomAttribute<ActivityAttribute>()?.Label ?? GetType().Name;
            set => title = value;
        }

        public virtual LayoutInflater LayoutInflater => LayoutInflater.From(this);

        protected virtual void OnCreate(Bundle savedInstanceState)
        {
            JavaPeerBridge.TryInvoke(this, "onCreate", "(Landroid/os/Bundle;)V", savedInstanceState);
        }

        public virtual void OnCreate(Bundle savedInstanceState, PersistableBundle persistentState)
        {
            OnCreate(savedInstanceState);
        }

        /// <summary>
        /// These bodies are empty and there are no OnStart or OnStop callbacks; Android also throws
        /// SuperNotCalledException when an override skips the base call, which goes unnoticed here.
        /// </summary>
        protected virtual void OnResume() { }
        protected virtual void OnPause() { }
        protected virtual void OnDestroy() { }

        public virtual void OnBackPressed()
        {
            JavaPeerBridge.TryInvoke(this, "onBackPressed", "()V");
            Finish();
        }

        public virtual void SetContentView(int layoutResID)
        {
            SetContentView(LayoutInflater.Inflate(layoutResID, null));
        }

        public virtual void SetContentView(View view)
        {
            ContentView = view;
        }

        public virtual View FindViewById(int id) => ContentView?.FindViewById(id);

        public T FindViewById<T>(int id) where T : View => ContentView?.FindViewById<T>(id);

        public virtual void Finish() => DeviceHost.Finish(this);

        public void RunOnUiThread(Action action)
        {
            if (DeviceHost.IsUiThread) action(); else DeviceHost.Post(action);
        }

        // The host drives the protected lifecycle through these.
        internal void HostCreate() => OnCreate(null);
        internal void HostResume() => OnResume();
        internal void HostPause() => OnPause();
        internal void HostDestroy() => OnDestroy();
    }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = false, Inherited = false)]
    public sealed class ActivityAttribute : Attribute
    {
        public string Label { get; set; }
        public string Theme { get; set; }
        public bool MainLauncher { get; set; }
        public bool NoHistory { get; set; }
        public Android.Content.PM.ScreenOrientation ScreenOrientation { get; set; }
        public Type ParentActivity { get; set; }
    }

    /// <summary>Declares the actions a receiver answers to.</summary>
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true, Inherited = false)]
    public sealed class IntentFilterAttribute : Attribute
    {
        public IntentFilterAttribute(string[] actions) { Actions = actions; }
        public string[] Actions { get; }
    }

    /// <summary>The app's process-wide context.</summary>
    [Register("android/app/Application", DoNotGenerateAcw = true)]
    public class Application : ContextWrapper
    {
        static readonly Application instance = new Application();

        public Application() { }
        protected Application(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

        public static Context Context => instance;
    }
}
