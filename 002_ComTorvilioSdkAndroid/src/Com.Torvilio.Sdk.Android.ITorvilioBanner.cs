/*
 * Wraps a Java object that implements the banner interface, so managed code can call its Java
 * methods through JNI. Construction checks the object's type and then keeps a global reference to
 * its runtime class. Each outgoing call looks up its method ID against that class once, caches it
 * in a per-instance field, and invokes it on Handle. In the other direction, each static n_ method
 * turns a Java this pointer into the managed peer and forwards to the interface method, through a
 * delegate that is built once and cached. Dispose releases the class reference, so no call should
 * follow it.
 */
using System;

using Android.Runtime;

namespace Com.Torvilio.Sdk.Android {

	/// <summary>
	/// Managed wrapper for a Java object that implements com/torvilio/sdk/android/ITorvilioBanner.
	/// Each call goes through JNI to the Java object behind Handle.
	/// </summary>
	[global::Android.Runtime.RegisterAttribute ("com/torvilio/sdk/android/ITorvilioBanner", DoNotGenerateAcw=true)]
	internal class ITorvilioBannerInvoker : global::Java.Lang.Object,
		ITorvilioBanner
	{
		/// <summary>
		/// Handle of the Java interface class itself, taken from _members. Validate tests instances
		/// against it, unlike class_ref, which is the concrete class of one wrapped object.
		/// </summary>
		static IntPtr java_class_ref {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		/// <summary>
		/// Returns the shared static member table that _members builds for the Java interface name.
		/// </summary>
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// Reports the wrapped object's own runtime class (class_ref) as this peer's threshold
		/// class, while ThresholdType below reports the managed type bound in _members.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Global JNI reference to the concrete class of the wrapped object, created in the
		/// constructor and deleted in Dispose. It must be global because it outlives the JNI call
		/// in which it was obtained, and every method ID lookup in this class depends on it.
		/// </summary>
		IntPtr class_ref;

		/// <summary>
		/// Finds or creates the managed peer for a raw handle; transfer says whether the caller's
		/// JNI reference is handed over or stays with the caller.
		/// </summary>
		public static new ITorvilioBanner GetObject (IntPtr handle, JniHandleOwnership transfer)
		{
			return GetObject<ITorvilioBanner> (handle, transfer);
		}

		/// <summary>
		/// Runs as the argument to the base constructor, so a handle whose object does not
		/// implement the interface is rejected before any peer is built. For example, a handle to a
		/// plain java.lang.Object throws InvalidCastException naming that object's class.
		/// </summary>
		static IntPtr Validate (IntPtr handle)
		{
			if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
				throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.", 
						JNIEnv.GetClassNameFromInstance (handle), "com.torvilio.sdk.android.ITorvilioBanner"));
			return handle;
		}

		/// <summary>
		/// Deletes the class reference only if it is set and then zeroes it, so a second Dispose
		/// does not delete the same global reference twice; base.Dispose then releases the object
		/// handle itself.
		/// </summary>
		protected override void Dispose (bool disposing)
		{
			if (this.class_ref != IntPtr.Zero)
				JNIEnv.DeleteGlobalRef (this.class_ref);
			this.class_ref = IntPtr.Zero;
			base.Dispose (disposing);
		}

		
		/// <summary>
		/// The base constructor must have stored Handle before GetObjectClass can use it. The local
		/// class reference is promoted to a global one and then deleted at once, so only class_ref
		/// keeps the class alive.
		/// </summary>
		public ITorvilioBannerInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
		{
			IntPtr local_ref = JNIEnv.GetObjectClass (((global::Java.Lang.Object) this).Handle);
			this.class_ref = JNIEnv.NewGlobalRef (local_ref);
			JNIEnv.DeleteLocalRef (local_ref);
		}

		/// <summary>
		/// Callback delegate, built on first request and reused. It is static because n_Destroy
		/// receives the object as a parameter.
		/// </summary>
		static Delegate cb_destroy;
#pragma warning disable 0169
		/// <summary>
		/// Returns the cached delegate, creating it on first use by wrapping n_Destroy with
		/// JNINativeWrapper.CreateDelegate so the native side can call it.
		/// </summary>
		static Delegate GetDestroyHandler ()
		{
			if (cb_destroy == null)
				cb_destroy = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_Destroy);
			return cb_destroy;
		}

		/// <summary>
		/// Entry point from Java: jnienv and native__this come from the JNI call. DoNotTransfer
		/// leaves the reference with the caller, and the call is forwarded to the managed object
		/// that implements the interface.
		/// </summary>
		static void n_Destroy (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Torvilio.Sdk.Android.ITorvilioBanner __this = global::Java.Lang.Object.GetObject<global::Com.Torvilio.Sdk.Android.ITorvilioBanner> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.Destroy ();
		}
#pragma warning restore 0169

		/// <summary>
		/// Method ID for destroy on class_ref; IntPtr.Zero means it has not been looked up yet.
		/// </summary>
		IntPtr id_destroy;
		/// <summary>
		/// Looks up the "()V" method (no arguments, void result) once and then calls it on the
		/// wrapped object; later calls reuse the cached ID.
		/// </summary>
		public void Destroy ()
		{
			if (id_destroy == IntPtr.Zero)
				id_destroy = JNIEnv.GetMethodID (class_ref, "destroy", "()V");
			JNIEnv.CallVoidMethod  (((global::Java.Lang.Object) this).Handle, id_destroy);
		}

		static Delegate cb_loadAd;
#pragma warning disable 0169
		static Delegate GetLoadAdHandler ()
		{
			if (cb_loadAd == null)
				cb_loadAd = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_LoadAd);
			return cb_loadAd;
		}

		static void n_LoadAd (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Torvilio.Sdk.Android.ITorvilioBanner __this = global::Java.Lang.Object.GetObject<global::Com.Torvilio.Sdk.Android.ITorvilioBanner> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.LoadAd ();
		}
#pragma warning restore 0169

		IntPtr id_loadAd;
		/// <summary>
		/// Same lookup-then-call pattern as Destroy, for the no-argument loadAd. Its ID is kept
		/// apart from the AdRequest overload's because the two signatures resolve to different
		/// methods.
		/// </summary>
		public void LoadAd ()
		{
			if (id_loadAd == IntPtr.Zero)
				id_loadAd = JNIEnv.GetMethodID (class_ref, "loadAd", "()V");
			JNIEnv.CallVoidMethod  (((global::Java.Lang.Object) this).Handle, id_loadAd);
		}

		static Delegate cb_loadAd_Lcom_torvilio_sdk_android_AdRequest_;
#pragma warning disable 0169
		static Delegate GetLoadAd_Lcom_torvilio_sdk_android_AdRequest_Handler ()
		{
			if (cb_loadAd_Lcom_torvilio_sdk_android_AdRequest_ == null)
				cb_loadAd_Lcom_torvilio_sdk_android_AdRequest_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_LoadAd_Lcom_torvilio_sdk_android_AdRequest_);
			return cb_loadAd_Lcom_torvilio_sdk_android_AdRequest_;
		}

		/// <summary>
		/// Both the banner and the AdRequest argument are resolved without taking ownership of
		/// their JNI references, which belong to the Java caller.
		/// </summary>
		static void n_LoadAd_Lcom_torvilio_sdk_android_AdRequest_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Torvilio.Sdk.Android.ITorvilioBanner __this = global::Java.Lang.Object.GetObject<global::Com.Torvilio.Sdk.Android.ITorvilioBanner> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Com.Torvilio.Sdk.Android.AdRequest p0 = global::Java.Lang.Object.GetObject<global::Com.Torvilio.Sdk.Android.AdRequest> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.LoadAd (p0);
		}
#pragma warning restore 0169

		IntPtr id_loadAd_Lcom_torvilio_sdk_android_AdRequest_;
		/// <summary>
		/// This uses the "(Lcom/torvilio/sdk/android/AdRequest;)V" overload. The no-argument LoadAd
		/// uses "()V".
		/// </summary>
		public unsafe void LoadAd (global::Com.Torvilio.Sdk.Android.AdRequest p0)
		{
			if (id_loadAd_Lcom_torvilio_sdk_android_AdRequest_ == IntPtr.Zero)
				id_loadAd_Lcom_torvilio_sdk_android_AdRequest_ = JNIEnv.GetMethodID (class_ref, "loadAd", "(Lcom/torvilio/sdk/android/AdRequest;)V");
			// One-slot argument array on the stack; JValue(p0) carries the Java handle of the
			// AdRequest peer.
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0);
			JNIEnv.CallVoidMethod  (((global::Java.Lang.Object) this).Handle, id_loadAd_Lcom_torvilio_sdk_android_AdRequest_, __args);
		}

		static Delegate cb_setAppKey_Ljava_lang_String_;
#pragma warning disable 0169
		static Delegate GetSetAppKey_Ljava_lang_String_Handler ()
		{
			if (cb_setAppKey_Ljava_lang_String_ == null)
				cb_setAppKey_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SetAppKey_Ljava_lang_String_);
			return cb_setAppKey_Ljava_lang_String_;
		}

		static void n_SetAppKey_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Torvilio.Sdk.Android.ITorvilioBanner __this = global::Java.Lang.Object.GetObject<global::Com.Torvilio.Sdk.Android.ITorvilioBanner> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The incoming Java string is copied into a managed string without taking over its
			// reference.
			string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.SetAppKey (p0);
		}
#pragma warning restore 0169

		IntPtr id_setAppKey_Ljava_lang_String_;
		public unsafe void SetAppKey (string p0)
		{
			if (id_setAppKey_Ljava_lang_String_ == IntPtr.Zero)
				id_setAppKey_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "setAppKey", "(Ljava/lang/String;)V");
			// Creates a local Java string for p0. It is deleted after the call so that repeated
			// calls do not pile up local references in the current JNI frame.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (native_p0);
			JNIEnv.CallVoidMethod  (((global::Java.Lang.Object) this).Handle, id_setAppKey_Ljava_lang_String_, __args);
			JNIEnv.DeleteLocalRef (native_p0);
		}

		static Delegate cb_setEnableAutoRefresh_Z;
#pragma warning disable 0169
		static Delegate GetSetEnableAutoRefresh_ZHandler ()
		{
			if (cb_setEnableAutoRefresh_Z == null)
				cb_setEnableAutoRefresh_Z = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, bool>) n_SetEnableAutoRefresh_Z);
			return cb_setEnableAutoRefresh_Z;
		}

		/// <summary>
		/// The Java boolean arrives already marshaled to bool and is passed straight through.
		/// </summary>
		static void n_SetEnableAutoRefresh_Z (IntPtr jnienv, IntPtr native__this, bool p0)
		{
			global::Com.Torvilio.Sdk.Android.ITorvilioBanner __this = global::Java.Lang.Object.GetObject<global::Com.Torvilio.Sdk.Android.ITorvilioBanner> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.SetEnableAutoRefresh (p0);
		}
#pragma warning restore 0169

		IntPtr id_setEnableAutoRefresh_Z;
		public unsafe void SetEnableAutoRefresh (bool p0)
		{
			if (id_setEnableAutoRefresh_Z == IntPtr.Zero)
				id_setEnableAutoRefresh_Z = JNIEnv.GetMethodID (class_ref, "setEnableAutoRefresh", "(Z)V");
			JValue* __args = stackalloc JValue [1];
			// "(Z)V" takes one Java boolean, and JValue(bool) packs it into the single argument
			// slot.
			__args [0] = new JValue (p0);
			JNIEnv.CallVoidMethod  (((global::Java.Lang.Object) this).Handle, id_setEnableAutoRefresh_Z, __args);
		}

		static Delegate cb_setListener_Lcom_torvilio_sdk_android_TorvilioBannerListener_;
#pragma warning disable 0169
		static Delegate GetSetListener_Lcom_torvilio_sdk_android_TorvilioBannerListener_Handler ()
		{
			if (cb_setListener_Lcom_torvilio_sdk_android_TorvilioBannerListener_ == null)
				cb_setListener_Lcom_torvilio_sdk_android_TorvilioBannerListener_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SetListener_Lcom_torvilio_sdk_android_TorvilioBannerListener_);
			return cb_setListener_Lcom_torvilio_sdk_android_TorvilioBannerListener_;
		}

		static void n_SetListener_Lcom_torvilio_sdk_android_TorvilioBannerListener_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Torvilio.Sdk.Android.ITorvilioBanner __this = global::Java.Lang.Object.GetObject<global::Com.Torvilio.Sdk.Android.ITorvilioBanner> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The listener handle is converted to the managed listener interface without taking
			// ownership of the reference.
			global::Com.Torvilio.Sdk.Android.ITorvilioBannerListener p0 = global::Java.Lang.Object.GetObject<global::Com.Torvilio.Sdk.Android.ITorvilioBannerListener> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.SetListener (p0);
		}
#pragma warning restore 0169

		IntPtr id_setListener_Lcom_torvilio_sdk_android_TorvilioBannerListener_;
		public unsafe void SetListener (global::Com.Torvilio.Sdk.Android.ITorvilioBannerListener p0)
		{
			if (id_setListener_Lcom_torvilio_sdk_android_TorvilioBannerListener_ == IntPtr.Zero)
				id_setListener_Lcom_torvilio_sdk_android_TorvilioBannerListener_ = JNIEnv.GetMethodID (class_ref, "setListener", "(Lcom/torvilio/sdk/android/TorvilioBannerListener;)V");
			JValue* __args = stackalloc JValue [1];
			// JValue(p0) passes the listener's Java handle, so the Java banner receives the Java
			// side of the listener object.
			__args [0] = new JValue (p0);
			JNIEnv.CallVoidMethod  (((global::Java.Lang.Object) this).Handle, id_setListener_Lcom_torvilio_sdk_android_TorvilioBannerListener_, __args);
		}

		static Delegate cb_setRefreshTimeSeconds_I;
#pragma warning disable 0169
		static Delegate GetSetRefreshTimeSeconds_IHandler ()
		{
			if (cb_setRefreshTimeSeconds_I == null)
				cb_setRefreshTimeSeconds_I = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, int>) n_SetRefreshTimeSeconds_I);
			return cb_setRefreshTimeSeconds_I;
		}

		static void n_SetRefreshTimeSeconds_I (IntPtr jnienv, IntPtr native__this, int p0)
		{
			global::Com.Torvilio.Sdk.Android.ITorvilioBanner __this = global::Java.Lang.Object.GetObject<global::Com.Torvilio.Sdk.Android.ITorvilioBanner> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.SetRefreshTimeSeconds (p0);
		}
#pragma warning restore 0169

		IntPtr id_setRefreshTimeSeconds_I;
		public unsafe void SetRefreshTimeSeconds (int p0)
		{
			if (id_setRefreshTimeSeconds_I == IntPtr.Zero)
				id_setRefreshTimeSeconds_I = JNIEnv.GetMethodID (class_ref, "setRefreshTimeSeconds", "(I)V");
			JValue* __args = stackalloc JValue [1];
			// "(I)V" takes one Java int. The value goes through unchanged, and there is no range
			// check on the managed side, so any limits are up to the Java method.
			__args [0] = new JValue (p0);
			JNIEnv.CallVoidMethod  (((global::Java.Lang.Object) this).Handle, id_setRefreshTimeSeconds_I, __args);
		}

		/// <summary>
		/// Ties the Java name of the interface to this invoker type; java_class_ref, JniPeerMembers
		/// and ThresholdType all read from it.
		/// </summary>
		internal static readonly global::Java.Interop.JniPeerMembers _members = new global::Java.Interop.JniPeerMembers ("com/torvilio/sdk/android/ITorvilioBanner", typeof (ITorvilioBannerInvoker));
	}

}
