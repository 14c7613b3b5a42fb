/*
 * Binds a Java Activity base class to .NET through a JNI peer table. The class is not sealed and
 * its handle constructor is protected, so activity wrappers such as InterstitialAdActivity can
 * derive from it.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Torvilio.Sdk.Android
{
	/// <summary>
	/// <para>Base Activity for all TorvilioAd Activities </para>
	/// </summary>
	[global::Android.Runtime.Register ("com/torvilio/sdk/android/BaseAdActivity", DoNotGenerateAcw=true)]
	public partial class BaseAdActivity : global::Android.App.Activity {
		internal static readonly JniPeerMembers _members = new XAPeerMembers ("com/torvilio/sdk/android/BaseAdActivity", typeof (BaseAdActivity));

		internal static new IntPtr class_ref {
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
		/// Protected rather than internal, so derived wrappers can chain to it when the runtime
		/// wraps an existing Java activity.
		/// </summary>
		protected BaseAdActivity (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		[Register (".ctor", "()V", "")]
		public unsafe BaseAdActivity ()
			: base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			if (Handle != IntPtr.Zero)
				return;

			// GetType() is the runtime type, so when a managed subclass runs this constructor, the
			// Java object is created for that subclass's class rather than for this one.
			var __r = _members.InstanceMethods.StartCreateInstance ("()V", GetType (), null);
			SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
			_members.InstanceMethods.FinishCreateInstance ("()V", this, null);
		}

	}
}
