// Stand-in for the support library's fragments (Android.Support.V4.App): Fragment, FragmentManager,
// FragmentTransaction, FragmentActivity, as Xamarin.Android binds them.
using System;
using System.Collections.Generic;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;

namespace Android.Support.V4.App
{
    using View = global::Android.Views.View;

    [Register("android/support/v4/app/Fragment", DoNotGenerateAcw = true)]
    public class Fragment : Java.Lang.Object
    {
        internal bool Created;
        internal bool Detached;
        internal int ContainerId;

        public Fragment() { }
        protected Fragment(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

        public Bundle Arguments { get; set; }
        public FragmentActivity Activity { get; internal set; }
        public Context Context => Activity;
        public FragmentManager FragmentManager { get; internal set; }
        public View View { get; internal set; }

        public virtual void OnCreate(Bundle savedInstanceState) { }

        public virtual View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState) => null;

        public void StartActivity(Intent intent)
        {
            if (Activity == null) throw new Java.Lang.IllegalStateException("Fragment " + GetType().Name + " not attached to Activity");
            Activity.StartActivity(intent);
        }
    }

    [Register("android/support/v4/app/FragmentActivity", DoNotGenerateAcw = true)]
    public class FragmentActivity : global::Android.App.Activity
    {
        FragmentManager fragments;

        public FragmentActivity() { }
        protected FragmentActivity(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

        public virtual FragmentManager SupportFragmentManager => fragments ??= new FragmentManager(this);
    }

    [Register("android/support/v4/app/FragmentManager", DoNotGenerateAcw = true)]
    public class FragmentManager : Java.Lang.Object
    {
        readonly FragmentActivity host;
        readonly List<Fragment> added = new List<Fragment>();

        internal FragmentManager(FragmentActivity host) { this.host = host; }

        public virtual FragmentTransaction BeginTransaction() => new FragmentTransaction(this);

        internal void Replace(int containerId, Fragment fragment)
        {
            foreach (var old in added.FindAll(f => f.ContainerId == containerId && f != fragment))
            {
                RemoveView(old);
                added.Remove(old);
            }
            if (added.Contains(fragment)) return;
            added.Add(fragment);
            fragment.ContainerId = containerId;
            fragment.Activity = host;
            fragment.FragmentManager = this;
            fragment.Detached = false;
            // Only OnCreate and OnCreateView run, with a null saved state. Android also calls
            // onAttach, onActivityCreated, onStart and onResume, and calls onDestroyView and
            // onDestroy on the fragments this replaces, which here just lose their views.
            if (!fragment.Created)
            {
                fragment.Created = true;
                fragment.OnCreate(null);
            }
            CreateView(fragment);
        }

        internal void Detach(Fragment fragment)
        {
            // Detaching removes the view without a lifecycle call, where Android calls
            // onDestroyView. In both, a later Attach runs OnCreateView again.
            if (fragment.Detached || !added.Contains(fragment)) return;
            fragment.Detached = true;
            RemoveView(fragment);
        }

        internal void Attach(Fragment fragment)
        {
            if (!fragment.Detached || !added.Contains(fragment)) return;
            fragment.Detached = false;
            CreateView(fragment);
        }

        static void RemoveView(Fragment fragment)
        {
            fragment.View?.ParentGroup?.RemoveView(fragment.View);
            fragment.View = null;
        }

        /// <summary>OnCreateView, and the view put in the fragment's container.</summary>
        void CreateView(Fragment fragment)
        {
            var container = host.FindViewById(fragment.ContainerId) as ViewGroup
                ?? throw new Java.Lang.IllegalArgumentException($"No view found for id 0x{fragment.ContainerId:x} for fragment {fragment.GetType().Name}");
            var view = fragment.OnCreateView(LayoutInflater.From(host), container, null);
            fragment.View = view;
            if (view != null) container.AddView(view);
        }
    }

    /// <summary>Operations run in order when the UI queue reaches the commit.</summary>
    [Register("android/support/v4/app/FragmentTransaction", DoNotGenerateAcw = true)]
    public class FragmentTransaction : Java.Lang.Object
    {
        readonly FragmentManager manager;
        readonly List<Action> ops = new List<Action>();

        internal FragmentTransaction(FragmentManager manager) { this.manager = manager; }

        public virtual FragmentTransaction Replace(int containerViewId, Fragment fragment)
        {
            ops.Add(() => manager.Replace(containerViewId, fragment));
            return this;
        }

        public virtual FragmentTransaction Detach(Fragment fragment)
        {
            ops.Add(() => manager.Detach(fragment));
            return this;
        }

        public virtual FragmentTransaction Attach(Fragment fragment)
        {
            ops.Add(() => manager.Attach(fragment));
            return this;
        }

        /// <summary>
        /// Committing the same transaction twice posts its operations again, where Android throws
        /// IllegalStateException on a second commit.
        /// </summary>
        public virtual int Commit()
        {
            global::Android.App.DeviceHost.Post(() => ops.ForEach(op => op()));
            return -1;
        }
    }
}
