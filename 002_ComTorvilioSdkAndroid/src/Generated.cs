/*
 * Lets managed code call a Java class and a Java enum through JNI. Each type keeps one static
 * JniPeerMembers, named by its Java class, and every property or method passes a "name.signature"
 * string to it to find and call the Java member. Returned Java references are wrapped as managed
 * objects or strings with TransferLocalRef, so the JNI local reference is handed over rather than
 * kept. TorvilioInvoker gives the abstract Torvilio a concrete type for wrapping existing Java
 * instances. TorvilioAdError exposes the enum's constants as static properties, along with valueOf
 * and values.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Torvilio.Sdk.Android {

	// Metadata.xml XPath class reference: path="/api/package[@name='com.torvilio.sdk.android']/class[@name='Torvilio']"
	[global::Android.Runtime.Register ("com/torvilio/sdk/android/Torvilio", DoNotGenerateAcw=true)]
	public abstract class Torvilio : global::Java.Lang.Object {

		/// <summary>
		/// The JNI class handle for the Java class, read from _members; it is internal, so code
		/// elsewhere in this assembly can use it.
		/// </summary>
		internal static IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		/// <summary>
		/// Returning the static _members makes instance-level member lookups on this object resolve
		/// against the Java class registered here.
		/// </summary>
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Static readonly, so it is built once for the type and shared by every instance and every
		/// static call; the Java class name must match the Register attribute.
		/// </summary>
		internal static readonly JniPeerMembers _members = new XAPeerMembers ("com/torvilio/sdk/android/Torvilio", typeof (Torvilio));

		/// <summary>
		/// Wraps a Java object that already exists; transfer says how the reference passed in is
		/// owned, and TorvilioInvoker relies on this constructor.
		/// </summary>
		protected Torvilio (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}


		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.torvilio.sdk.android']/class[@name='Torvilio']/constructor[@name='Torvilio' and count(parameter)=0]"
		[Register (".ctor", "()V", "")]
		public unsafe Torvilio () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A nonzero handle means a Java peer is already bound to this instance, so returning
			// here avoids creating a second Java object.
			if (((global::Java.Lang.Object) this).Handle != IntPtr.Zero)
				return;

			// StartCreateInstance is given GetType(), so a managed subclass gets its own Java
			// class created rather than the base Torvilio class.
			var __r = _members.InstanceMethods.StartCreateInstance ("()V", GetType (), null);
			// The handle must be bound before FinishCreateInstance, which completes construction
			// with the same ()V signature on this instance.
			SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
			_members.InstanceMethods.FinishCreateInstance ("()V", this, null);
		}


		/// <summary>
		/// Each read calls the Java static getVersion again with no caching, and converts the Java
		/// string to a C# string.
		/// </summary>
		public static unsafe string Version {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.torvilio.sdk.android']/class[@name='Torvilio']/method[@name='getVersion' and count(parameter)=0]"
			[Register ("getVersion", "()Ljava/lang/String;", "GetGetVersionHandler")]
			get {
				return JNIEnv.GetString (_members.StaticMethods.InvokeObjectMethod ("getVersion.()Ljava/lang/String;", null).Handle, JniHandleOwnership.TransferLocalRef);
			}
		}


		// Metadata.xml XPath method reference: path="/api/package[@name='com.torvilio.sdk.android']/class[@name='Torvilio']/method[@name='sbmp' and count(parameter)=1 and parameter[1][@type='boolean']]"
		[Register ("sbmp", "(Z)V", "")]
		protected static unsafe void Sbmp (bool p0)
		{
			// The single argument slot is stack memory that lives only for this call, which is
			// enough because the call is synchronous.
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (p0);
			// The text after the dot is the JNI signature, (Z)V for one boolean and a void return;
			// it must match the Java method exactly, or the lookup fails.
			_members.StaticMethods.InvokeVoidMethod ("sbmp.(Z)V", __args);
		}

	}
}

namespace Com.Torvilio.Sdk.Android {

	// Metadata.xml XPath class reference: path="/api/package[@name='com.torvilio.sdk.android']/class[@name='Torvilio']"
	[global::Android.Runtime.Register ("com/torvilio/sdk/android/Torvilio", DoNotGenerateAcw=true)]
	internal class TorvilioInvoker : global::Com.Torvilio.Sdk.Android.Torvilio {

		/// <summary>
		/// Uses the invoker's own type so that a Java object typed only as the abstract Torvilio can
		/// be wrapped in a concrete managed class.
		/// </summary>
		internal static readonly JniPeerMembers _members = new JniPeerMembers ("com/torvilio/sdk/android/Torvilio", typeof (TorvilioInvoker));
		/// <summary>
		/// Returns the invoker's own members, so calls made through a wrapped instance resolve
		/// against this registration instead of the base class's.
		/// </summary>
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Passes the handle and ownership straight to the base wrapping constructor; no new Java
		/// object is created.
		/// </summary>
		public TorvilioInvoker (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) {}

	}
}

namespace Com.Torvilio.Sdk.Android {

	// Metadata.xml XPath class reference: path="/api/package[@name='com.torvilio.sdk.android']/class[@name='TorvilioAdError']"
	[global::Android.Runtime.Register ("com/torvilio/sdk/android/TorvilioAdError", DoNotGenerateAcw=true)]
	public sealed class TorvilioAdError : global::Java.Lang.Enum {

		// Metadata.xml XPath field reference: path="/api/package[@name='com.torvilio.sdk.android']/class[@name='TorvilioAdError']/field[@name='DEVELOPER_ERROR']"
		[Register ("DEVELOPER_ERROR")]
		public static global::Com.Torvilio.Sdk.Android.TorvilioAdError DeveloperError {
			get {
				// Every read fetches the Java static field anew; the descriptor after the dot is
				// the field's type, and the wrapper takes over the local reference.
				return GetObject<global::Com.Torvilio.Sdk.Android.TorvilioAdError> (_members.StaticFields.GetObjectValue ("DEVELOPER_ERROR.Lcom/torvilio/sdk/android/TorvilioAdError;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}


		// Metadata.xml XPath field reference: path="/api/package[@name='com.torvilio.sdk.android']/class[@name='TorvilioAdError']/field[@name='INTERNAL_ERROR']"
		[Register ("INTERNAL_ERROR")]
		public static global::Com.Torvilio.Sdk.Android.TorvilioAdError InternalError {
			get {
				// Same pattern as DeveloperError; only the Java field name differs.
				return GetObject<global::Com.Torvilio.Sdk.Android.TorvilioAdError> (_members.StaticFields.GetObjectValue ("INTERNAL_ERROR.Lcom/torvilio/sdk/android/TorvilioAdError;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}


		// Metadata.xml XPath field reference: path="/api/package[@name='com.torvilio.sdk.android']/class[@name='TorvilioAdError']/field[@name='NETWORK_ERROR']"
		[Register ("NETWORK_ERROR")]
		public static global::Com.Torvilio.Sdk.Android.TorvilioAdError NetworkError {
			get {
				return GetObject<global::Com.Torvilio.Sdk.Android.TorvilioAdError> (_members.StaticFields.GetObjectValue ("NETWORK_ERROR.Lcom/torvilio/sdk/android/TorvilioAdError;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}


		// Metadata.xml XPath field reference: path="/api/package[@name='com.torvilio.sdk.android']/class[@name='TorvilioAdError']/field[@name='NO_FILL']"
		[Register ("NO_FILL")]
		public static global::Com.Torvilio.Sdk.Android.TorvilioAdError NoFill {
			get {
				return GetObject<global::Com.Torvilio.Sdk.Android.TorvilioAdError> (_members.StaticFields.GetObjectValue ("NO_FILL.Lcom/torvilio/sdk/android/TorvilioAdError;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}


		// Metadata.xml XPath field reference: path="/api/package[@name='com.torvilio.sdk.android']/class[@name='TorvilioAdError']/field[@name='SERVER_ERROR']"
		[Register ("SERVER_ERROR")]
		public static global::Com.Torvilio.Sdk.Android.TorvilioAdError ServerError {
			get {
				return GetObject<global::Com.Torvilio.Sdk.Android.TorvilioAdError> (_members.StaticFields.GetObjectValue ("SERVER_ERROR.Lcom/torvilio/sdk/android/TorvilioAdError;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}


		// Metadata.xml XPath field reference: path="/api/package[@name='com.torvilio.sdk.android']/class[@name='TorvilioAdError']/field[@name='UNSPECIFIED']"
		[Register ("UNSPECIFIED")]
		public static global::Com.Torvilio.Sdk.Android.TorvilioAdError Unspecified {
			get {
				// As with the other constants, a misspelled field name or descriptor here would
				// fail only when the property is read.
				return GetObject<global::Com.Torvilio.Sdk.Android.TorvilioAdError> (_members.StaticFields.GetObjectValue ("UNSPECIFIED.Lcom/torvilio/sdk/android/TorvilioAdError;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// The JNI class handle for the Java enum class.
		/// </summary>
		internal static IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Shared lookup table for every static field and method of the enum; it is created once
		/// for the type.
		/// </summary>
		internal static readonly JniPeerMembers _members = new XAPeerMembers ("com/torvilio/sdk/android/TorvilioAdError", typeof (TorvilioAdError));

		/// <summary>
		/// Internal, so managed code outside this assembly cannot make new constants; instances
		/// only come from wrapping Java references.
		/// </summary>
		internal TorvilioAdError (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.torvilio.sdk.android']/class[@name='TorvilioAdError']/method[@name='valueOf' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("valueOf", "(Ljava/lang/String;)Lcom/torvilio/sdk/android/TorvilioAdError;", "")]
		public static unsafe global::Com.Torvilio.Sdk.Android.TorvilioAdError ValueOf (string p0)
		{
			// The C# string becomes a Java string local reference, which the finally block
			// releases whether the call returns or throws.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_p0);
				var __rm = _members.StaticMethods.InvokeObjectMethod ("valueOf.(Ljava/lang/String;)Lcom/torvilio/sdk/android/TorvilioAdError;", __args);
				// A name with no matching constant makes the Java enum's valueOf throw, and that
				// exception surfaces through this invoke call.
				return global::Java.Lang.Object.GetObject<global::Com.Torvilio.Sdk.Android.TorvilioAdError> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				// Needed because NewString's reference is not handed to any wrapper; without this,
				// each call would leave a local reference behind.
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}


		// Metadata.xml XPath method reference: path="/api/package[@name='com.torvilio.sdk.android']/class[@name='TorvilioAdError']/method[@name='values' and count(parameter)=0]"
		[Register ("values", "()[Lcom/torvilio/sdk/android/TorvilioAdError;", "")]
		public static unsafe global::Com.Torvilio.Sdk.Android.TorvilioAdError[] Values ()
		{
			// The Java array's elements are wrapped one by one as TorvilioAdError; the returned C#
			// array is a fresh array on each call.
			return (global::Com.Torvilio.Sdk.Android.TorvilioAdError[]) JNIEnv.GetArray (_members.StaticMethods.InvokeObjectMethod ("values.()[Lcom/torvilio/sdk/android/TorvilioAdError;", null).Handle, JniHandleOwnership.TransferLocalRef, typeof (global::Com.Torvilio.Sdk.Android.TorvilioAdError));
		}

	}
}
