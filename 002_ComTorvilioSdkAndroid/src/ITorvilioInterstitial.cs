/*
 * Connects a Java interstitial-ad interface and its listener interface to managed code through
 * JNI, in both directions. ITorvilioInterstitialInvoker and ITorvilioInterstitialListenerInvoker
 * wrap an existing Java object handle. Each of their public members looks up a Java method ID
 * once, on the object's runtime class, and forwards the call with its arguments packed as JValue.
 * Each of their static n_ methods takes a raw JNI call, finds the managed peer and invokes the
 * matching interface member. ITorvilioInterstitialListenerImplementor runs the other way: it
 * creates a Java listener object whose callbacks raise managed EventHandler fields carrying the
 * event-args classes. Each invoker holds a global class reference from construction until Dispose.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Torvilio.Sdk.Android
{
    /// <summary>
    /// DoNotGenerateAcw = true binds this type to an existing Java interface, so the build creates
    /// no Java callable wrapper for it; an instance only wraps a handle that Java already owns.
    /// </summary>
    [Register("com/torvilio/sdk/android/ITorvilioInterstitial", DoNotGenerateAcw = true)]
    internal class ITorvilioInterstitialInvoker : Java.Lang.Object, ITorvilioInterstitial
    {
        /// <summary>
        /// Peer-member table keyed on the Java interface name; java_class_ref resolves its class
        /// handle for Validate's instance check, and the JniPeerMembers override hands the table to
        /// the base class.
        /// </summary>
        internal static readonly JniPeerMembers _members = new JniPeerMembers("com/torvilio/sdk/android/ITorvilioInterstitial", typeof(ITorvilioInterstitialInvoker));

        /// <summary>
        /// Global reference to the concrete Java class of the wrapped object, not to the interface,
        /// so method IDs resolve against that class; it is created in the constructor and freed in
        /// Dispose.
        /// </summary>
        IntPtr class_ref;

        /// <summary>
        /// Each member has a cb_ and id_ pair: the static cb_ delegate is shared by all instances
        /// and built on first request, while the per-instance id_ method ID stays zero until the
        /// first call on that instance.
        /// </summary>
        static Delegate cb_isReady;
        IntPtr id_isReady;
        static Delegate cb_destroy;
        IntPtr id_destroy;
        static Delegate cb_loadAd;
        IntPtr id_loadAd;
        static Delegate cb_loadAd_Lcom_torvilio_sdk_android_AdRequest_;
        IntPtr id_loadAd_Lcom_torvilio_sdk_android_AdRequest_;
        static Delegate cb_setAutoShowWhenReady_Z;
        IntPtr id_setAutoShowWhenReady_Z;
        static Delegate cb_setListener_Lcom_torvilio_sdk_android_TorvilioInterstitialListener_;
        IntPtr id_setListener_Lcom_torvilio_sdk_android_TorvilioInterstitialListener_;
        static Delegate cb_show;
        IntPtr id_show;

        static IntPtr java_class_ref
        {
            get { return _members.JniPeerType.PeerReference.Handle; }
        }

        public override JniPeerMembers JniPeerMembers
        {
            get { return _members; }
        }

        /// <summary>
        /// Reports the object's own runtime class to the base, rather than the interface class
        /// behind java_class_ref.
        /// </summary>
        protected override IntPtr ThresholdClass
        {
            get { return class_ref; }
        }

        protected override Type ThresholdType
        {
            get { return _members.ManagedPeerType; }
        }

        /// <summary>
        /// Returns the managed peer for handle, reusing or creating one; transfer says whether
        /// ownership of the JNI reference passes to that peer.
        /// </summary>
        public static ITorvilioInterstitial GetObject(IntPtr handle, JniHandleOwnership transfer)
        {
            return Java.Lang.Object.GetObject<ITorvilioInterstitial>(handle, transfer);
        }

        /// <summary>
        /// Runs inside the base-constructor argument, so a handle of the wrong Java type throws
        /// InvalidCastException before the base adopts it, with a message such as "Unable to
        /// convert instance of type 'X' to type 'com.torvilio.sdk.android.ITorvilioInterstitial'".
        /// </summary>
        static IntPtr Validate(IntPtr handle)
        {
            if (!JNIEnv.IsInstanceOf(handle, java_class_ref))
                throw new InvalidCastException(string.Format("Unable to convert instance of type '{0}' to type '{1}'.",
                    JNIEnv.GetClassNameFromInstance(handle), "com.torvilio.sdk.android.ITorvilioInterstitial"));
            return handle;
        }

        /// <summary>
        /// Deletes the global class reference and zeroes it, so a second Dispose skips the delete
        /// instead of freeing the same reference twice; base.Dispose then releases the object
        /// handle itself.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (class_ref != IntPtr.Zero)
                JNIEnv.DeleteGlobalRef(class_ref);
            class_ref = IntPtr.Zero;
            base.Dispose(disposing);
        }

        /// <summary>
        /// After the base has taken the validated handle, the object's class is fetched as a local
        /// reference and promoted to a global one so it outlives the current JNI frame. The local
        /// reference is then deleted so it does not occupy a slot in the local reference table.
        /// </summary>
        public ITorvilioInterstitialInvoker(IntPtr handle, JniHandleOwnership transfer)
            : base(Validate(handle), transfer)
        {
            IntPtr local_ref = JNIEnv.GetObjectClass(((Java.Lang.Object)this).Handle);
            class_ref = JNIEnv.NewGlobalRef(local_ref);
            JNIEnv.DeleteLocalRef(local_ref);
        }

        /// <summary>
        /// Builds the delegate once through JNINativeWrapper.CreateDelegate and caches it in the
        /// static field, so every later request returns the same delegate instance.
        /// </summary>
        static Delegate GetIsReadyHandler()
        {
            if (cb_isReady == null)
                cb_isReady = JNINativeWrapper.CreateDelegate((Func<IntPtr, IntPtr, bool>)n_IsReady);
            return cb_isReady;
        }

        /// <summary>
        /// Native entry point: DoNotTransfer leaves the incoming JNI reference with the caller, and
        /// the call goes to whatever managed object implements the interface for that handle.
        /// </summary>
        static bool n_IsReady(IntPtr jnienv, IntPtr native__this)
        {
            var __this = Java.Lang.Object.GetObject<ITorvilioInterstitial>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            return __this.IsReady;
        }

        public bool IsReady
        {
            get
            {
                // The ID is fetched on first use and reused afterwards; the "()Z" signature marks
                // a no-argument method returning a Java boolean, which is why CallBooleanMethod is
                // used.
                if (id_isReady == IntPtr.Zero)
                    id_isReady = JNIEnv.GetMethodID(class_ref, "isReady", "()Z");
                return JNIEnv.CallBooleanMethod(((Java.Lang.Object)this).Handle, id_isReady);
            }
        }

        static Delegate GetDestroyHandler()
        {
            if (cb_destroy == null)
                cb_destroy = JNINativeWrapper.CreateDelegate((Action<IntPtr, IntPtr>)n_Destroy);
            return cb_destroy;
        }

        static void n_Destroy(IntPtr jnienv, IntPtr native__this)
        {
            var __this = Java.Lang.Object.GetObject<ITorvilioInterstitial>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            __this.Destroy();
        }

        /// <summary>
        /// Forwards to the Java no-argument destroy method through the same lazily cached method ID
        /// pattern.
        /// </summary>
        public void Destroy()
        {
            if (id_destroy == IntPtr.Zero)
                id_destroy = JNIEnv.GetMethodID(class_ref, "destroy", "()V");
            JNIEnv.CallVoidMethod(((Java.Lang.Object)this).Handle, id_destroy);
        }

        static Delegate GetLoadAdHandler()
        {
            if (cb_loadAd == null)
                cb_loadAd = JNINativeWrapper.CreateDelegate((Action<IntPtr, IntPtr>)n_LoadAd);
            return cb_loadAd;
        }

        static void n_LoadAd(IntPtr jnienv, IntPtr native__this)
        {
            var __this = Java.Lang.Object.GetObject<ITorvilioInterstitial>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            __this.LoadAd();
        }

        /// <summary>
        /// The no-argument loadAd and the overload taking an AdRequest are told apart only by their
        /// JNI signatures, "()V" against one with an object parameter, so each keeps its own cached
        /// ID.
        /// </summary>
        public void LoadAd()
        {
            if (id_loadAd == IntPtr.Zero)
                id_loadAd = JNIEnv.GetMethodID(class_ref, "loadAd", "()V");
            JNIEnv.CallVoidMethod(((Java.Lang.Object)this).Handle, id_loadAd);
        }

        static Delegate GetLoadAd_Lcom_torvilio_sdk_android_AdRequest_Handler()
        {
            if (cb_loadAd_Lcom_torvilio_sdk_android_AdRequest_ == null)
                cb_loadAd_Lcom_torvilio_sdk_android_AdRequest_ = JNINativeWrapper.CreateDelegate((Action<IntPtr, IntPtr, IntPtr>)n_LoadAd_Lcom_torvilio_sdk_android_AdRequest_);
            return cb_loadAd_Lcom_torvilio_sdk_android_AdRequest_;
        }

        static void n_LoadAd_Lcom_torvilio_sdk_android_AdRequest_(IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
        {
            var __this = Java.Lang.Object.GetObject<ITorvilioInterstitial>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            var p0 = Java.Lang.Object.GetObject<AdRequest>(native_p0, JniHandleOwnership.DoNotTransfer);
            __this.LoadAd(p0);
        }

        /// <summary>
        /// Passes the request object's handle to the Java overload; if p0 is not a
        /// Java.Lang.Object, the cast throws InvalidCastException.
        /// </summary>
        public unsafe void LoadAd(AdRequest p0)
        {
            if (id_loadAd_Lcom_torvilio_sdk_android_AdRequest_ == IntPtr.Zero)
                id_loadAd_Lcom_torvilio_sdk_android_AdRequest_ = JNIEnv.GetMethodID(class_ref, "loadAd", "(Lcom/torvilio/sdk/android/AdRequest;)V");
            // The argument array lives on the stack just for this call, so nothing has to be freed
            // after CallVoidMethod returns.
            JValue* __args = stackalloc JValue[1];
            // A null request becomes IntPtr.Zero, which Java receives as null.
            __args[0] = new JValue(p0 == null ? IntPtr.Zero : ((Java.Lang.Object)p0).Handle);
            JNIEnv.CallVoidMethod(((Java.Lang.Object)this).Handle, id_loadAd_Lcom_torvilio_sdk_android_AdRequest_, __args);
        }

        static Delegate GetSetAutoShowWhenReady_ZHandler()
        {
            if (cb_setAutoShowWhenReady_Z == null)
                cb_setAutoShowWhenReady_Z = JNINativeWrapper.CreateDelegate((Action<IntPtr, IntPtr, bool>)n_SetAutoShowWhenReady_Z);
            return cb_setAutoShowWhenReady_Z;
        }

        static void n_SetAutoShowWhenReady_Z(IntPtr jnienv, IntPtr native__this, bool p0)
        {
            var __this = Java.Lang.Object.GetObject<ITorvilioInterstitial>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            __this.SetAutoShowWhenReady(p0);
        }

        /// <summary>
        /// The bool is packed as a JValue, which carries a Java boolean to match the "(Z)V"
        /// signature.
        /// </summary>
        public unsafe void SetAutoShowWhenReady(bool p0)
        {
            if (id_setAutoShowWhenReady_Z == IntPtr.Zero)
                id_setAutoShowWhenReady_Z = JNIEnv.GetMethodID(class_ref, "setAutoShowWhenReady", "(Z)V");
            JValue* __args = stackalloc JValue[1];
            __args[0] = new JValue(p0);
            JNIEnv.CallVoidMethod(((Java.Lang.Object)this).Handle, id_setAutoShowWhenReady_Z, __args);
        }

        static Delegate GetSetListener_Lcom_torvilio_sdk_android_TorvilioInterstitialListener_Handler()
        {
            if (cb_setListener_Lcom_torvilio_sdk_android_TorvilioInterstitialListener_ == null)
                cb_setListener_Lcom_torvilio_sdk_android_TorvilioInterstitialListener_ = JNINativeWrapper.CreateDelegate((Action<IntPtr, IntPtr, IntPtr>)n_SetListener_Lcom_torvilio_sdk_android_TorvilioInterstitialListener_);
            return cb_setListener_Lcom_torvilio_sdk_android_TorvilioInterstitialListener_;
        }

        static void n_SetListener_Lcom_torvilio_sdk_android_TorvilioInterstitialListener_(IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
        {
            var __this = Java.Lang.Object.GetObject<ITorvilioInterstitial>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            var p0 = Java.Lang.Object.GetObject<ITorvilioInterstitialListener>(native_p0, JniHandleOwnership.DoNotTransfer);
            __this.SetListener(p0);
        }

        /// <summary>
        /// Hands the Java object behind p0 to the wrapped interstitial; null clears it on the Java
        /// side as a null argument, and an implementation not derived from Java.Lang.Object makes
        /// the cast throw.
        /// </summary>
        public unsafe void SetListener(ITorvilioInterstitialListener p0)
        {
            if (id_setListener_Lcom_torvilio_sdk_android_TorvilioInterstitialListener_ == IntPtr.Zero)
                id_setListener_Lcom_torvilio_sdk_android_TorvilioInterstitialListener_ = JNIEnv.GetMethodID(class_ref, "setListener", "(Lcom/torvilio/sdk/android/TorvilioInterstitialListener;)V");
            JValue* __args = stackalloc JValue[1];
            __args[0] = new JValue(p0 == null ? IntPtr.Zero : ((Java.Lang.Object)p0).Handle);
            JNIEnv.CallVoidMethod(((Java.Lang.Object)this).Handle, id_setListener_Lcom_torvilio_sdk_android_TorvilioInterstitialListener_, __args);
        }

        static Delegate GetShowHandler()
        {
            if (cb_show == null)
                cb_show = JNINativeWrapper.CreateDelegate((Action<IntPtr, IntPtr>)n_Show);
            return cb_show;
        }

        static void n_Show(IntPtr jnienv, IntPtr native__this)
        {
            var __this = Java.Lang.Object.GetObject<ITorvilioInterstitial>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            __this.Show();
        }

        /// <summary>
        /// Calls the Java show method with no arguments; the ID is cached per instance like the
        /// others.
        /// </summary>
        public void Show()
        {
            if (id_show == IntPtr.Zero)
                id_show = JNIEnv.GetMethodID(class_ref, "show", "()V");
            JNIEnv.CallVoidMethod(((Java.Lang.Object)this).Handle, id_show);
        }
    }

    /// <summary>
    /// Wraps a Java listener object so managed code can call its callbacks, following the same
    /// pattern as the interstitial invoker: validate the handle, hold the class globally, and cache
    /// method IDs lazily.
    /// </summary>
    [Register("com/torvilio/sdk/android/TorvilioInterstitialListener", DoNotGenerateAcw = true)]
    internal class ITorvilioInterstitialListenerInvoker : Java.Lang.Object, ITorvilioInterstitialListener
    {
        internal static readonly JniPeerMembers _members = new JniPeerMembers("com/torvilio/sdk/android/TorvilioInterstitialListener", typeof(ITorvilioInterstitialListenerInvoker));

        /// <summary>
        /// Global reference to the wrapped listener's concrete class; all five callback method IDs
        /// resolve against it, and Dispose releases it.
        /// </summary>
        IntPtr class_ref;

        /// <summary>
        /// Static cb_ delegates are shared by all instances, and the per-instance id_ fields stay
        /// zero until the first call to that callback.
        /// </summary>
        static Delegate cb_onInterstitialClicked_Lcom_torvilio_sdk_android_TorvilioInterstitial_;
        IntPtr id_onInterstitialClicked_Lcom_torvilio_sdk_android_TorvilioInterstitial_;
        static Delegate cb_onInterstitialDismissed_Lcom_torvilio_sdk_android_TorvilioInterstitial_;
        IntPtr id_onInterstitialDismissed_Lcom_torvilio_sdk_android_TorvilioInterstitial_;
        static Delegate cb_onInterstitialLoadFailed_Lcom_torvilio_sdk_android_TorvilioInterstitial_Lcom_torvilio_sdk_android_TorvilioAdError_;
        IntPtr id_onInterstitialLoadFailed_Lcom_torvilio_sdk_android_TorvilioInterstitial_Lcom_torvilio_sdk_android_TorvilioAdError_;
        static Delegate cb_onInterstitialLoaded_Lcom_torvilio_sdk_android_TorvilioInterstitial_;
        IntPtr id_onInterstitialLoaded_Lcom_torvilio_sdk_android_TorvilioInterstitial_;
        static Delegate cb_onInterstitialShown_Lcom_torvilio_sdk_android_TorvilioInterstitial_;
        IntPtr id_onInterstitialShown_Lcom_torvilio_sdk_android_TorvilioInterstitial_;

        static IntPtr java_class_ref
        {
            get { return _members.JniPeerType.PeerReference.Handle; }
        }

        public override JniPeerMembers JniPeerMembers
        {
            get { return _members; }
        }

        protected override IntPtr ThresholdClass
        {
            get { return class_ref; }
        }

        protected override Type ThresholdType
        {
            get { return _members.ManagedPeerType; }
        }

        public static ITorvilioInterstitialListener GetObject(IntPtr handle, JniHandleOwnership transfer)
        {
            return Java.Lang.Object.GetObject<ITorvilioInterstitialListener>(handle, transfer);
        }

        /// <summary>
        /// Throws InvalidCastException before the base constructor runs when handle is not an
        /// instance of the Java listener interface.
        /// </summary>
        static IntPtr Validate(IntPtr handle)
        {
            if (!JNIEnv.IsInstanceOf(handle, java_class_ref))
                throw new InvalidCastException(string.Format("Unable to convert instance of type '{0}' to type '{1}'.",
                    JNIEnv.GetClassNameFromInstance(handle), "com.torvilio.sdk.android.TorvilioInterstitialListener"));
            return handle;
        }

        /// <summary>
        /// Zeroing after the delete keeps repeated Dispose calls from deleting the same global
        /// reference again.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (class_ref != IntPtr.Zero)
                JNIEnv.DeleteGlobalRef(class_ref);
            class_ref = IntPtr.Zero;
            base.Dispose(disposing);
        }

        /// <summary>
        /// The local class reference from GetObjectClass is promoted to a global one and deleted at
        /// once, so only the global reference is kept.
        /// </summary>
        public ITorvilioInterstitialListenerInvoker(IntPtr handle, JniHandleOwnership transfer)
            : base(Validate(handle), transfer)
        {
            IntPtr local_ref = JNIEnv.GetObjectClass(((Java.Lang.Object)this).Handle);
            class_ref = JNIEnv.NewGlobalRef(local_ref);
            JNIEnv.DeleteLocalRef(local_ref);
        }

        static Delegate GetOnInterstitialClicked_Lcom_torvilio_sdk_android_TorvilioInterstitial_Handler()
        {
            if (cb_onInterstitialClicked_Lcom_torvilio_sdk_android_TorvilioInterstitial_ == null)
                cb_onInterstitialClicked_Lcom_torvilio_sdk_android_TorvilioInterstitial_ = JNINativeWrapper.CreateDelegate((Action<IntPtr, IntPtr, IntPtr>)n_OnInterstitialClicked_Lcom_torvilio_sdk_android_TorvilioInterstitial_);
            return cb_onInterstitialClicked_Lcom_torvilio_sdk_android_TorvilioInterstitial_;
        }

        /// <summary>
        /// Resolves managed peers for both the listener and the interstitial argument without
        /// taking ownership of either JNI reference, then raises the managed callback.
        /// </summary>
        static void n_OnInterstitialClicked_Lcom_torvilio_sdk_android_TorvilioInterstitial_(IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
        {
            var __this = Java.Lang.Object.GetObject<ITorvilioInterstitialListener>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            var p0 = Java.Lang.Object.GetObject<TorvilioInterstitial>(native_p0, JniHandleOwnership.DoNotTransfer);
            __this.OnInterstitialClicked(p0);
        }

        /// <summary>
        /// A null interstitial is sent to Java as null; otherwise its handle is passed under the
        /// signature looked up below.
        /// </summary>
        public unsafe void OnInterstitialClicked(TorvilioInterstitial p0)
        {
            if (id_onInterstitialClicked_Lcom_torvilio_sdk_android_TorvilioInterstitial_ == IntPtr.Zero)
                id_onInterstitialClicked_Lcom_torvilio_sdk_android_TorvilioInterstitial_ = JNIEnv.GetMethodID(class_ref, "onInterstitialClicked", "(Lcom/torvilio/sdk/android/TorvilioInterstitial;)V");
            JValue* __args = stackalloc JValue[1];
            __args[0] = new JValue(p0 == null ? IntPtr.Zero : ((Java.Lang.Object)p0).Handle);
            JNIEnv.CallVoidMethod(((Java.Lang.Object)this).Handle, id_onInterstitialClicked_Lcom_torvilio_sdk_android_TorvilioInterstitial_, __args);
        }

        static Delegate GetOnInterstitialDismissed_Lcom_torvilio_sdk_android_TorvilioInterstitial_Handler()
        {
            if (cb_onInterstitialDismissed_Lcom_torvilio_sdk_android_TorvilioInterstitial_ == null)
                cb_onInterstitialDismissed_Lcom_torvilio_sdk_android_TorvilioInterstitial_ = JNINativeWrapper.CreateDelegate((Action<IntPtr, IntPtr, IntPtr>)n_OnInterstitialDismissed_Lcom_torvilio_sdk_android_TorvilioInterstitial_);
            return cb_onInterstitialDismissed_Lcom_torvilio_sdk_android_TorvilioInterstitial_;
        }

        static void n_OnInterstitialDismissed_Lcom_torvilio_sdk_android_TorvilioInterstitial_(IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
        {
            var __this = Java.Lang.Object.GetObject<ITorvilioInterstitialListener>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            var p0 = Java.Lang.Object.GetObject<TorvilioInterstitial>(native_p0, JniHandleOwnership.DoNotTransfer);
            __this.OnInterstitialDismissed(p0);
        }

        public unsafe void OnInterstitialDismissed(TorvilioInterstitial p0)
        {
            if (id_onInterstitialDismissed_Lcom_torvilio_sdk_android_TorvilioInterstitial_ == IntPtr.Zero)
                id_onInterstitialDismissed_Lcom_torvilio_sdk_android_TorvilioInterstitial_ = JNIEnv.GetMethodID(class_ref, "onInterstitialDismissed", "(Lcom/torvilio/sdk/android/TorvilioInterstitial;)V");
            JValue* __args = stackalloc JValue[1];
            __args[0] = new JValue(p0 == null ? IntPtr.Zero : ((Java.Lang.Object)p0).Handle);
            JNIEnv.CallVoidMethod(((Java.Lang.Object)this).Handle, id_onInterstitialDismissed_Lcom_torvilio_sdk_android_TorvilioInterstitial_, __args);
        }

        static Delegate GetOnInterstitialLoadFailed_Lcom_torvilio_sdk_android_TorvilioInterstitial_Lcom_torvilio_sdk_android_TorvilioAdError_Handler()
        {
            if (cb_onInterstitialLoadFailed_Lcom_torvilio_sdk_android_TorvilioInterstitial_Lcom_torvilio_sdk_android_TorvilioAdError_ == null)
                cb_onInterstitialLoadFailed_Lcom_torvilio_sdk_android_TorvilioInterstitial_Lcom_torvilio_sdk_android_TorvilioAdError_ = JNINativeWrapper.CreateDelegate((Action<IntPtr, IntPtr, IntPtr, IntPtr>)n_OnInterstitialLoadFailed_Lcom_torvilio_sdk_android_TorvilioInterstitial_Lcom_torvilio_sdk_android_TorvilioAdError_);
            return cb_onInterstitialLoadFailed_Lcom_torvilio_sdk_android_TorvilioInterstitial_Lcom_torvilio_sdk_android_TorvilioAdError_;
        }

        /// <summary>
        /// Converts two incoming references, the interstitial and the error object, each with
        /// DoNotTransfer, and passes them in the same order.
        /// </summary>
        static void n_OnInterstitialLoadFailed_Lcom_torvilio_sdk_android_TorvilioInterstitial_Lcom_torvilio_sdk_android_TorvilioAdError_(IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
        {
            var __this = Java.Lang.Object.GetObject<ITorvilioInterstitialListener>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            var p0 = Java.Lang.Object.GetObject<TorvilioInterstitial>(native_p0, JniHandleOwnership.DoNotTransfer);
            var p1 = Java.Lang.Object.GetObject<TorvilioAdError>(native_p1, JniHandleOwnership.DoNotTransfer);
            __this.OnInterstitialLoadFailed(p0, p1);
        }

        public unsafe void OnInterstitialLoadFailed(TorvilioInterstitial p0, TorvilioAdError p1)
        {
            if (id_onInterstitialLoadFailed_Lcom_torvilio_sdk_android_TorvilioInterstitial_Lcom_torvilio_sdk_android_TorvilioAdError_ == IntPtr.Zero)
                id_onInterstitialLoadFailed_Lcom_torvilio_sdk_android_TorvilioInterstitial_Lcom_torvilio_sdk_android_TorvilioAdError_ = JNIEnv.GetMethodID(class_ref, "onInterstitialLoadFailed", "(Lcom/torvilio/sdk/android/TorvilioInterstitial;Lcom/torvilio/sdk/android/TorvilioAdError;)V");
            // Two slots, filled in the parameter order of the signature: the interstitial first,
            // then the error, each null-mapped to IntPtr.Zero.
            JValue* __args = stackalloc JValue[2];
            __args[0] = new JValue(p0 == null ? IntPtr.Zero : ((Java.Lang.Object)p0).Handle);
            __args[1] = new JValue(p1 == null ? IntPtr.Zero : ((Java.Lang.Object)p1).Handle);
            JNIEnv.CallVoidMethod(((Java.Lang.Object)this).Handle, id_onInterstitialLoadFailed_Lcom_torvilio_sdk_android_TorvilioInterstitial_Lcom_torvilio_sdk_android_TorvilioAdError_, __args);
        }

        static Delegate GetOnInterstitialLoaded_Lcom_torvilio_sdk_android_TorvilioInterstitial_Handler()
        {
            if (cb_onInterstitialLoaded_Lcom_torvilio_sdk_android_TorvilioInterstitial_ == null)
                cb_onInterstitialLoaded_Lcom_torvilio_sdk_android_TorvilioInterstitial_ = JNINativeWrapper.CreateDelegate((Action<IntPtr, IntPtr, IntPtr>)n_OnInterstitialLoaded_Lcom_torvilio_sdk_android_TorvilioInterstitial_);
            return cb_onInterstitialLoaded_Lcom_torvilio_sdk_android_TorvilioInterstitial_;
        }

        /// <summary>
        /// Same unwrap-and-dispatch path as the clicked callback, ending in OnInterstitialLoaded on
        /// the managed listener.
        /// </summary>
        static void n_OnInterstitialLoaded_Lcom_torvilio_sdk_android_TorvilioInterstitial_(IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
        {
            var __this = Java.Lang.Object.GetObject<ITorvilioInterstitialListener>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            var p0 = Java.Lang.Object.GetObject<TorvilioInterstitial>(native_p0, JniHandleOwnership.DoNotTransfer);
            __this.OnInterstitialLoaded(p0);
        }

        public unsafe void OnInterstitialLoaded(TorvilioInterstitial p0)
        {
            if (id_onInterstitialLoaded_Lcom_torvilio_sdk_android_TorvilioInterstitial_ == IntPtr.Zero)
                id_onInterstitialLoaded_Lcom_torvilio_sdk_android_TorvilioInterstitial_ = JNIEnv.GetMethodID(class_ref, "onInterstitialLoaded", "(Lcom/torvilio/sdk/android/TorvilioInterstitial;)V");
            JValue* __args = stackalloc JValue[1];
            __args[0] = new JValue(p0 == null ? IntPtr.Zero : ((Java.Lang.Object)p0).Handle);
            JNIEnv.CallVoidMethod(((Java.Lang.Object)this).Handle, id_onInterstitialLoaded_Lcom_torvilio_sdk_android_TorvilioInterstitial_, __args);
        }

        static Delegate GetOnInterstitialShown_Lcom_torvilio_sdk_android_TorvilioInterstitial_Handler()
        {
            if (cb_onInterstitialShown_Lcom_torvilio_sdk_android_TorvilioInterstitial_ == null)
                cb_onInterstitialShown_Lcom_torvilio_sdk_android_TorvilioInterstitial_ = JNINativeWrapper.CreateDelegate((Action<IntPtr, IntPtr, IntPtr>)n_OnInterstitialShown_Lcom_torvilio_sdk_android_TorvilioInterstitial_);
            return cb_onInterstitialShown_Lcom_torvilio_sdk_android_TorvilioInterstitial_;
        }

        /// <summary>
        /// Same unwrap-and-dispatch path, ending in OnInterstitialShown on the managed listener.
        /// </summary>
        static void n_OnInterstitialShown_Lcom_torvilio_sdk_android_TorvilioInterstitial_(IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
        {
            var __this = Java.Lang.Object.GetObject<ITorvilioInterstitialListener>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            var p0 = Java.Lang.Object.GetObject<TorvilioInterstitial>(native_p0, JniHandleOwnership.DoNotTransfer);
            __this.OnInterstitialShown(p0);
        }

        public unsafe void OnInterstitialShown(TorvilioInterstitial p0)
        {
            if (id_onInterstitialShown_Lcom_torvilio_sdk_android_TorvilioInterstitial_ == IntPtr.Zero)
                id_onInterstitialShown_Lcom_torvilio_sdk_android_TorvilioInterstitial_ = JNIEnv.GetMethodID(class_ref, "onInterstitialShown", "(Lcom/torvilio/sdk/android/TorvilioInterstitial;)V");
            JValue* __args = stackalloc JValue[1];
            __args[0] = new JValue(p0 == null ? IntPtr.Zero : ((Java.Lang.Object)p0).Handle);
            JNIEnv.CallVoidMethod(((Java.Lang.Object)this).Handle, id_onInterstitialShown_Lcom_torvilio_sdk_android_TorvilioInterstitial_, __args);
        }
    }

    /// <summary>
    /// Without DoNotGenerateAcw, the build emits a Java class under this registered name that
    /// routes the listener callbacks into this managed object; it turns each callback into an
    /// EventHandler call.
    /// </summary>
    [Register("mono/com/torvilio/sdk/android/TorvilioInterstitialListenerImplementor")]
    internal sealed class ITorvilioInterstitialListenerImplementor : Java.Lang.Object, ITorvilioInterstitialListener
    {
        /// <summary>
        /// Object passed as the sender argument to every handler; it is fixed at construction.
        /// </summary>
        object sender;
        /// <summary>
        /// Public handler fields, one per callback; any of them may be null, in which case that
        /// callback is dropped.
        /// </summary>
        public EventHandler<InterstitialClickedEventArgs> OnInterstitialClickedHandler;
        public EventHandler<InterstitialDismissedEventArgs> OnInterstitialDismissedHandler;
        public EventHandler<InterstitialLoadFailedEventArgs> OnInterstitialLoadFailedHandler;
        public EventHandler<InterstitialLoadedEventArgs> OnInterstitialLoadedHandler;
        public EventHandler<InterstitialShownEventArgs> OnInterstitialShownHandler;
        /// <summary>
        /// The base constructor adopts the new Java instance's local reference returned by
        /// StartCreateInstance under TransferLocalRef, and FinishCreateInstance then completes Java
        /// construction with the same no-argument signature once the managed peer exists.
        /// </summary>
        public ITorvilioInterstitialListenerImplementor(object sender)
            : base(JNIEnv.StartCreateInstance("mono/com/torvilio/sdk/android/TorvilioInterstitialListenerImplementor", "()V"), JniHandleOwnership.TransferLocalRef)
        {
            JNIEnv.FinishCreateInstance(((IJavaObject)this).Handle, "()V");
            this.sender = sender;
        }
        public void OnInterstitialClicked(TorvilioInterstitial p0)
        {
            // The field is copied to a local first, so a handler cleared between the null check
            // and the call cannot cause a null invocation.
            var __h = OnInterstitialClickedHandler;
            if (__h != null)
                __h(sender, new InterstitialClickedEventArgs(p0));
        }
        public void OnInterstitialDismissed(TorvilioInterstitial p0)
        {
            var __h = OnInterstitialDismissedHandler;
            if (__h != null)
                __h(sender, new InterstitialDismissedEventArgs(p0));
        }
        /// <summary>
        /// Both the interstitial and the error object are wrapped in a single args object.
        /// </summary>
        public void OnInterstitialLoadFailed(TorvilioInterstitial p0, TorvilioAdError p1)
        {
            var __h = OnInterstitialLoadFailedHandler;
            if (__h != null)
                __h(sender, new InterstitialLoadFailedEventArgs(p0, p1));
        }
        /// <summary>
        /// Raised with the loaded interstitial; same local-copy guard as the other callbacks.
        /// </summary>
        public void OnInterstitialLoaded(TorvilioInterstitial p0)
        {
            var __h = OnInterstitialLoadedHandler;
            if (__h != null)
                __h(sender, new InterstitialLoadedEventArgs(p0));
        }
        /// <summary>
        /// Raised with the shown interstitial; it does nothing when no handler is set.
        /// </summary>
        public void OnInterstitialShown(TorvilioInterstitial p0)
        {
            var __h = OnInterstitialShownHandler;
            if (__h != null)
                __h(sender, new InterstitialShownEventArgs(p0));
        }
        /// <summary>
        /// True only when all five handler fields are null, that is, when no callback would reach
        /// any subscriber; value must not be null, or the field access throws
        /// NullReferenceException.
        /// </summary>
        internal static bool __IsEmpty(ITorvilioInterstitialListenerImplementor value)
        {
            return value.OnInterstitialClickedHandler == null && value.OnInterstitialDismissedHandler == null && value.OnInterstitialLoadFailedHandler == null && value.OnInterstitialLoadedHandler == null && value.OnInterstitialShownHandler == null;
        }
    }
}
