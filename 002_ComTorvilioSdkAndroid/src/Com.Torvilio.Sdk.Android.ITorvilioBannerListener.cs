/*
 * Wraps a Java object that implements the banner listener interface, so managed code can invoke
 * its five banner callbacks through JNI. Construction validates the object's type and keeps a
 * global reference to its runtime class. Each outgoing callback resolves its method ID against
 * that class on first use, caches it, packs its arguments into a stack-allocated JValue array and
 * calls the Java method on Handle. Each static n_ method goes the other way: it converts the JNI
 * this and argument handles into managed objects and calls the matching interface method, through
 * a delegate built once and cached. Every callback passes the banner it concerns, and the
 * load-failed callback also passes an error object.
 */
using System;

using Android.Runtime;

namespace Com.Torvilio.Sdk.Android {

	[global::Android.Runtime.RegisterAttribute ("com/torvilio/sdk/android/TorvilioBannerListener", DoNotGenerateAcw=true)]
	internal class ITorvilioBannerListenerInvoker : global::Java.Lang.Object,
		ITorvilioBannerListener
	{
		/// <summary>
		/// Class handle of the listener interface. Validate checks instances against it, while
		/// class_ref is the concrete class of one wrapped object.
		/// </summary>
		static IntPtr java_class_ref {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		/// <summary>
		/// Shares the static _members table for the listener interface with the base class.
		/// </summary>
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// Reports the wrapped object's own runtime class as the threshold class; ThresholdType
		/// below reports the managed invoker type from _members.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Global reference to the wrapped object's runtime class. Every GetMethodID call in this
		/// class looks methods up on it, so it must be set before any callback is invoked, and it
		/// stays valid until Dispose.
		/// </summary>
		IntPtr class_ref;

		/// <summary>
		/// Finds or creates the managed listener for a raw JNI handle; transfer decides whether the
		/// caller's reference is taken over.
		/// </summary>
		public static new ITorvilioBannerListener GetObject (IntPtr handle, JniHandleOwnership transfer)
		{
			return GetObject<ITorvilioBannerListener> (handle, transfer);
		}

		/// <summary>
		/// This is called before the base constructor stores the handle. If the Java object does
		/// not implement TorvilioBannerListener, construction fails with InvalidCastException and no
		/// peer is created.
		/// </summary>
		static IntPtr Validate (IntPtr handle)
		{
			if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
				throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.", 
						JNIEnv.GetClassNameFromInstance (handle), "com.torvilio.sdk.android.TorvilioBannerListener"));
			return handle;
		}

		/// <summary>
		/// Deleting only a nonzero reference and then zeroing it makes a repeated Dispose harmless
		/// for class_ref; the base class then releases the wrapped handle.
		/// </summary>
		protected override void Dispose (bool disposing)
		{
			if (this.class_ref != IntPtr.Zero)
				JNIEnv.DeleteGlobalRef (this.class_ref);
			this.class_ref = IntPtr.Zero;
			base.Dispose (disposing);
		}

		
		/// <summary>
		/// Validate runs first, inside the base constructor call. The class is then fetched as a
		/// local reference through Handle, promoted to the global class_ref, and the local
		/// reference is freed at once.
		/// </summary>
		public ITorvilioBannerListenerInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
		{
			IntPtr local_ref = JNIEnv.GetObjectClass (((global::Java.Lang.Object) this).Handle);
			this.class_ref = JNIEnv.NewGlobalRef (local_ref);
			JNIEnv.DeleteLocalRef (local_ref);
		}

		/// <summary>
		/// Delegate for Java calls into onBannerClicked, created on first request and kept in this
		/// static field.
		/// </summary>
		static Delegate cb_onBannerClicked_Lcom_torvilio_sdk_android_TorvilioBanner_;
#pragma warning disable 0169
		/// <summary>
		/// Creates the delegate only while the field is still null, by wrapping n_OnBannerClicked
		/// through JNINativeWrapper.CreateDelegate, and returns the same instance afterwards.
		/// </summary>
		static Delegate GetOnBannerClicked_Lcom_torvilio_sdk_android_TorvilioBanner_Handler ()
		{
			if (cb_onBannerClicked_Lcom_torvilio_sdk_android_TorvilioBanner_ == null)
				cb_onBannerClicked_Lcom_torvilio_sdk_android_TorvilioBanner_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_OnBannerClicked_Lcom_torvilio_sdk_android_TorvilioBanner_);
			return cb_onBannerClicked_Lcom_torvilio_sdk_android_TorvilioBanner_;
		}

		/// <summary>
		/// Converts the JNI this pointer to the managed listener and the banner handle to a managed
		/// banner, taking ownership of neither, then calls OnBannerClicked.
		/// </summary>
		static void n_OnBannerClicked_Lcom_torvilio_sdk_android_TorvilioBanner_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Torvilio.Sdk.Android.ITorvilioBannerListener __this = global::Java.Lang.Object.GetObject<global::Com.Torvilio.Sdk.Android.ITorvilioBannerListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Com.Torvilio.Sdk.Android.TorvilioBanner p0 = global::Java.Lang.Object.GetObject<global::Com.Torvilio.Sdk.Android.TorvilioBanner> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.OnBannerClicked (p0);
		}
#pragma warning restore 0169

		/// <summary>
		/// Cached method ID; it stays zero until the first OnBannerClicked call looks it up.
		/// </summary>
		IntPtr id_onBannerClicked_Lcom_torvilio_sdk_android_TorvilioBanner_;
		/// <summary>
		/// Looks up onBannerClicked (one banner parameter, void result) on class_ref, then calls it
		/// with the banner's Java handle in a one-slot stack array.
		/// </summary>
		public unsafe void OnBannerClicked (global::Com.Torvilio.Sdk.Android.TorvilioBanner p0)
		{
			if (id_onBannerClicked_Lcom_torvilio_sdk_android_TorvilioBanner_ == IntPtr.Zero)
				id_onBannerClicked_Lcom_torvilio_sdk_android_TorvilioBanner_ = JNIEnv.GetMethodID (class_ref, "onBannerClicked", "(Lcom/torvilio/sdk/android/TorvilioBanner;)V");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0);
			JNIEnv.CallVoidMethod  (((global::Java.Lang.Object) this).Handle, id_onBannerClicked_Lcom_torvilio_sdk_android_TorvilioBanner_, __args);
		}

		static Delegate cb_onBannerCollapsed_Lcom_torvilio_sdk_android_TorvilioBanner_;
#pragma warning disable 0169
		static Delegate GetOnBannerCollapsed_Lcom_torvilio_sdk_android_TorvilioBanner_Handler ()
		{
			if (cb_onBannerCollapsed_Lcom_torvilio_sdk_android_TorvilioBanner_ == null)
				cb_onBannerCollapsed_Lcom_torvilio_sdk_android_TorvilioBanner_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_OnBannerCollapsed_Lcom_torvilio_sdk_android_TorvilioBanner_);
			return cb_onBannerCollapsed_Lcom_torvilio_sdk_android_TorvilioBanner_;
		}

		static void n_OnBannerCollapsed_Lcom_torvilio_sdk_android_TorvilioBanner_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Torvilio.Sdk.Android.ITorvilioBannerListener __this = global::Java.Lang.Object.GetObject<global::Com.Torvilio.Sdk.Android.ITorvilioBannerListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Com.Torvilio.Sdk.Android.TorvilioBanner p0 = global::Java.Lang.Object.GetObject<global::Com.Torvilio.Sdk.Android.TorvilioBanner> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.OnBannerCollapsed (p0);
		}
#pragma warning restore 0169

		IntPtr id_onBannerCollapsed_Lcom_torvilio_sdk_android_TorvilioBanner_;
		/// <summary>
		/// Same pattern as OnBannerClicked, for onBannerCollapsed. The ID has its own field because
		/// each Java method has a distinct ID.
		/// </summary>
		public unsafe void OnBannerCollapsed (global::Com.Torvilio.Sdk.Android.TorvilioBanner p0)
		{
			if (id_onBannerCollapsed_Lcom_torvilio_sdk_android_TorvilioBanner_ == IntPtr.Zero)
				id_onBannerCollapsed_Lcom_torvilio_sdk_android_TorvilioBanner_ = JNIEnv.GetMethodID (class_ref, "onBannerCollapsed", "(Lcom/torvilio/sdk/android/TorvilioBanner;)V");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0);
			JNIEnv.CallVoidMethod  (((global::Java.Lang.Object) this).Handle, id_onBannerCollapsed_Lcom_torvilio_sdk_android_TorvilioBanner_, __args);
		}

		static Delegate cb_onBannerExpanded_Lcom_torvilio_sdk_android_TorvilioBanner_;
#pragma warning disable 0169
		static Delegate GetOnBannerExpanded_Lcom_torvilio_sdk_android_TorvilioBanner_Handler ()
		{
			if (cb_onBannerExpanded_Lcom_torvilio_sdk_android_TorvilioBanner_ == null)
				cb_onBannerExpanded_Lcom_torvilio_sdk_android_TorvilioBanner_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_OnBannerExpanded_Lcom_torvilio_sdk_android_TorvilioBanner_);
			return cb_onBannerExpanded_Lcom_torvilio_sdk_android_TorvilioBanner_;
		}

		static void n_OnBannerExpanded_Lcom_torvilio_sdk_android_TorvilioBanner_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Torvilio.Sdk.Android.ITorvilioBannerListener __this = global::Java.Lang.Object.GetObject<global::Com.Torvilio.Sdk.Android.ITorvilioBannerListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Com.Torvilio.Sdk.Android.TorvilioBanner p0 = global::Java.Lang.Object.GetObject<global::Com.Torvilio.Sdk.Android.TorvilioBanner> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.OnBannerExpanded (p0);
		}
#pragma warning restore 0169

		IntPtr id_onBannerExpanded_Lcom_torvilio_sdk_android_TorvilioBanner_;
		/// <summary>
		/// Same pattern again, for onBannerExpanded, with its own cached ID.
		/// </summary>
		public unsafe void OnBannerExpanded (global::Com.Torvilio.Sdk.Android.TorvilioBanner p0)
		{
			if (id_onBannerExpanded_Lcom_torvilio_sdk_android_TorvilioBanner_ == IntPtr.Zero)
				id_onBannerExpanded_Lcom_torvilio_sdk_android_TorvilioBanner_ = JNIEnv.GetMethodID (class_ref, "onBannerExpanded", "(Lcom/torvilio/sdk/android/TorvilioBanner;)V");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0);
			JNIEnv.CallVoidMethod  (((global::Java.Lang.Object) this).Handle, id_onBannerExpanded_Lcom_torvilio_sdk_android_TorvilioBanner_, __args);
		}

		/// <summary>
		/// Delegate for the two-argument onBannerLoadFailed. Its Action type has four IntPtr
		/// parameters: env, this, banner and error.
		/// </summary>
		static Delegate cb_onBannerLoadFailed_Lcom_torvilio_sdk_android_TorvilioBanner_Lcom_torvilio_sdk_android_TorvilioAdError_;
#pragma warning disable 0169
		static Delegate GetOnBannerLoadFailed_Lcom_torvilio_sdk_android_TorvilioBanner_Lcom_torvilio_sdk_android_TorvilioAdError_Handler ()
		{
			if (cb_onBannerLoadFailed_Lcom_torvilio_sdk_android_TorvilioBanner_Lcom_torvilio_sdk_android_TorvilioAdError_ == null)
				cb_onBannerLoadFailed_Lcom_torvilio_sdk_android_TorvilioBanner_Lcom_torvilio_sdk_android_TorvilioAdError_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, IntPtr>) n_OnBannerLoadFailed_Lcom_torvilio_sdk_android_TorvilioBanner_Lcom_torvilio_sdk_android_TorvilioAdError_);
			return cb_onBannerLoadFailed_Lcom_torvilio_sdk_android_TorvilioBanner_Lcom_torvilio_sdk_android_TorvilioAdError_;
		}

		/// <summary>
		/// Both the banner handle and the error handle become managed objects without taking
		/// ownership, and the managed listener receives them in the same order.
		/// </summary>
		static void n_OnBannerLoadFailed_Lcom_torvilio_sdk_android_TorvilioBanner_Lcom_torvilio_sdk_android_TorvilioAdError_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
		{
			global::Com.Torvilio.Sdk.Android.ITorvilioBannerListener __this = global::Java.Lang.Object.GetObject<global::Com.Torvilio.Sdk.Android.ITorvilioBannerListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Com.Torvilio.Sdk.Android.TorvilioBanner p0 = global::Java.Lang.Object.GetObject<global::Com.Torvilio.Sdk.Android.TorvilioBanner> (native_p0, JniHandleOwnership.DoNotTransfer);
			global::Com.Torvilio.Sdk.Android.TorvilioAdError p1 = global::Java.Lang.Object.GetObject<global::Com.Torvilio.Sdk.Android.TorvilioAdError> (native_p1, JniHandleOwnership.DoNotTransfer);
			__this.OnBannerLoadFailed (p0, p1);
		}
#pragma warning restore 0169

		IntPtr id_onBannerLoadFailed_Lcom_torvilio_sdk_android_TorvilioBanner_Lcom_torvilio_sdk_android_TorvilioAdError_;
		/// <summary>
		/// Looks up the two-parameter signature (banner, then error) and fills a two-slot array in
		/// that order. Swapping the slots would pass each object where the Java method expects the
		/// other type.
		/// </summary>
		public unsafe void OnBannerLoadFailed (global::Com.Torvilio.Sdk.Android.TorvilioBanner p0, global::Com.Torvilio.Sdk.Android.TorvilioAdError p1)
		{
			if (id_onBannerLoadFailed_Lcom_torvilio_sdk_android_TorvilioBanner_Lcom_torvilio_sdk_android_TorvilioAdError_ == IntPtr.Zero)
				id_onBannerLoadFailed_Lcom_torvilio_sdk_android_TorvilioBanner_Lcom_torvilio_sdk_android_TorvilioAdError_ = JNIEnv.GetMethodID (class_ref, "onBannerLoadFailed", "(Lcom/torvilio/sdk/android/TorvilioBanner;Lcom/torvilio/sdk/android/TorvilioAdError;)V");
			JValue* __args = stackalloc JValue [2];
			__args [0] = new JValue (p0);
			__args [1] = new JValue (p1);
			JNIEnv.CallVoidMethod  (((global::Java.Lang.Object) this).Handle, id_onBannerLoadFailed_Lcom_torvilio_sdk_android_TorvilioBanner_Lcom_torvilio_sdk_android_TorvilioAdError_, __args);
		}

		static Delegate cb_onBannerLoaded_Lcom_torvilio_sdk_android_TorvilioBanner_;
#pragma warning disable 0169
		static Delegate GetOnBannerLoaded_Lcom_torvilio_sdk_android_TorvilioBanner_Handler ()
		{
			if (cb_onBannerLoaded_Lcom_torvilio_sdk_android_TorvilioBanner_ == null)
				cb_onBannerLoaded_Lcom_torvilio_sdk_android_TorvilioBanner_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_OnBannerLoaded_Lcom_torvilio_sdk_android_TorvilioBanner_);
			return cb_onBannerLoaded_Lcom_torvilio_sdk_android_TorvilioBanner_;
		}

		/// <summary>
		/// Forwards a Java onBannerLoaded call to the managed listener, resolving the banner peer
		/// without owning its reference.
		/// </summary>
		static void n_OnBannerLoaded_Lcom_torvilio_sdk_android_TorvilioBanner_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Torvilio.Sdk.Android.ITorvilioBannerListener __this = global::Java.Lang.Object.GetObject<global::Com.Torvilio.Sdk.Android.ITorvilioBannerListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Com.Torvilio.Sdk.Android.TorvilioBanner p0 = global::Java.Lang.Object.GetObject<global::Com.Torvilio.Sdk.Android.TorvilioBanner> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.OnBannerLoaded (p0);
		}
#pragma warning restore 0169

		IntPtr id_onBannerLoaded_Lcom_torvilio_sdk_android_TorvilioBanner_;
		/// <summary>
		/// Calls onBannerLoaded with one banner argument, caching the method ID on first use.
		/// </summary>
		public unsafe void OnBannerLoaded (global::Com.Torvilio.Sdk.Android.TorvilioBanner p0)
		{
			if (id_onBannerLoaded_Lcom_torvilio_sdk_android_TorvilioBanner_ == IntPtr.Zero)
				id_onBannerLoaded_Lcom_torvilio_sdk_android_TorvilioBanner_ = JNIEnv.GetMethodID (class_ref, "onBannerLoaded", "(Lcom/torvilio/sdk/android/TorvilioBanner;)V");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0);
			JNIEnv.CallVoidMethod  (((global::Java.Lang.Object) this).Handle, id_onBannerLoaded_Lcom_torvilio_sdk_android_TorvilioBanner_, __args);
		}

		/// <summary>
		/// Binds the Java listener interface name to this invoker type; java_class_ref and
		/// ThresholdType read from it.
		/// </summary>
		internal static readonly global::Java.Interop.JniPeerMembers _members = new global::Java.Interop.JniPeerMembers ("com/torvilio/sdk/android/TorvilioBannerListener", typeof (ITorvilioBannerListenerInvoker));
	}

}
