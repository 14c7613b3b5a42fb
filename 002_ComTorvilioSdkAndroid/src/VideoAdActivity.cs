/*
 * Binds an existing Java activity class so managed code can call into it through JNI, and so Java
 * can call back into managed overrides. Managed-to-Java calls go through the shared _members
 * table. Each static Get...Handler method builds and caches a delegate the runtime uses for
 * Java-to-managed dispatch, and each delegate wraps an n_ method that finds the managed instance
 * and calls its virtual method.
 */
using System;
using Android.App;
using Android.Content;
using Android.Runtime;
using Android.Views;
using Java.Interop;

namespace Com.Torvilio.Sdk.Android
{
    /// <summary>
    /// DoNotGenerateAcw = true means no Java callable wrapper is generated, so the named Java class
    /// is used as it already exists.
    /// </summary>
    [Register("com/torvilio/sdk/android/VideoAdActivity", DoNotGenerateAcw = true)]
    public class VideoAdActivity : Activity
    {
        [Register("VIDEO_CLASS_EXTRAS_KEY")]
        public const string VideoClassExtrasKey = "video_view_class_name";

        [Register("VIDEO_URL")]
        public const string VideoUrl = "video_url";

        /// <summary>
        /// All calls in this class look up their Java methods and class reference through this one
        /// table, keyed by the Java class name.
        /// </summary>
        internal static readonly JniPeerMembers _members = new XAPeerMembers("com/torvilio/sdk/android/VideoAdActivity", typeof(VideoAdActivity));

        static Delegate cb_onFinish;
        static Delegate cb_onSetContentView_Landroid_view_View_;

        internal static IntPtr class_ref {
            get { return _members.JniPeerType.PeerReference.Handle; }
        }

        public override JniPeerMembers JniPeerMembers {
            get { return _members; }
        }

        protected override IntPtr ThresholdClass {
            get { return _members.JniPeerType.PeerReference.Handle; }
        }

        protected override Type ThresholdType {
            get { return _members.ManagedPeerType; }
        }

        /// <summary>
        /// The runtime uses this constructor to wrap an existing Java object, and transfer says who
        /// owns the handle.
        /// </summary>
        protected VideoAdActivity(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        [Register(".ctor", "()V", "")]
        public unsafe VideoAdActivity() : base(IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
        {
            // A nonzero Handle means the Java object already exists, so creating another one would
            // leave this peer pointing at the wrong instance.
            if (Handle != IntPtr.Zero)
                return;

            const string __id = "()V";
            try {
                // Passing GetType() lets a managed subclass get an instance of its own Java type,
                // and TransferLocalRef lets SetHandle take over the local reference.
                var __o = _members.InstanceMethods.StartCreateInstance (__id, GetType(), null);
                SetHandle (__o.Handle, JniHandleOwnership.TransferLocalRef);
                _members.InstanceMethods.FinishCreateInstance (__id, this, null);
            } finally {
            }
        }

        static Delegate GetOnFinishHandler()
        {
            // The delegate is built once on first request, and later calls return the cached one.
            if (cb_onFinish == null)
                cb_onFinish = JNINativeWrapper.CreateDelegate((Action<IntPtr, IntPtr>)n_OnFinish);
            return cb_onFinish;
        }

        static void n_OnFinish(IntPtr jnienv, IntPtr native__this)
        {
            // DoNotTransfer is used because the handle belongs to the Java call frame, so the
            // managed peer must not release it.
            var __this = Java.Lang.Object.GetObject<VideoAdActivity>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            __this.OnFinish();
        }

        [Register("onFinish", "()V", "GetOnFinishHandler")]
        public virtual unsafe void OnFinish()
        {
            const string __id = "onFinish.()V";
            _members.InstanceMethods.InvokeVirtualVoidMethod(__id, this, null);
        }

        static Delegate GetOnSetContentView_Landroid_view_View_Handler()
        {
            if (cb_onSetContentView_Landroid_view_View_ == null)
                cb_onSetContentView_Landroid_view_View_ = JNINativeWrapper.CreateDelegate((Action<IntPtr, IntPtr, IntPtr>)n_OnSetContentView_Landroid_view_View_);
            return cb_onSetContentView_Landroid_view_View_;
        }

        static void n_OnSetContentView_Landroid_view_View_(IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
        {
            var __this = Java.Lang.Object.GetObject<VideoAdActivity>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            var p0 = Java.Lang.Object.GetObject<View>(native_p0, JniHandleOwnership.DoNotTransfer);
            __this.OnSetContentView(p0);
        }

        [Register("onSetContentView", "(Landroid/view/View;)V", "GetOnSetContentView_Landroid_view_View_Handler")]
        public virtual unsafe void OnSetContentView(View p0)
        {
            const string __id = "onSetContentView.(Landroid/view/View;)V";
            JniArgumentValue* __args = stackalloc JniArgumentValue[1];
            // A null view is passed to Java as a null reference.
            __args[0] = new JniArgumentValue(p0 == null ? IntPtr.Zero : p0.Handle);
            _members.InstanceMethods.InvokeVirtualVoidMethod(__id, this, __args);
        }

        [Register("startMraid", "(Landroid/content/Context;Ljava/lang/String;)V", "")]
        public static unsafe void StartMraid(Context p0, string p1)
        {
            const string __id = "startMraid.(Landroid/content/Context;Ljava/lang/String;)V";
            // The string becomes a JNI local reference here, and the finally block deletes it even
            // if the call throws.
            IntPtr native_p1 = JNIEnv.NewString(p1);
            try {
                JniArgumentValue* __args = stackalloc JniArgumentValue[2];
                __args[0] = new JniArgumentValue(p0 == null ? IntPtr.Zero : p0.Handle);
                __args[1] = new JniArgumentValue(native_p1);
                _members.StaticMethods.InvokeVoidMethod(__id, __args);
            } finally {
                JNIEnv.DeleteLocalRef(native_p1);
            }
        }
    }
}
