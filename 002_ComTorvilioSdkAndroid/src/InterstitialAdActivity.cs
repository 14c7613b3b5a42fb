/*
 * Binds the Java interstitial ad activity class to .NET as a subclass of BaseAdActivity. It has
 * its own peer table, so JNI lookups resolve against the interstitial class instead of the base.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Torvilio.Sdk.Android
{
	/// <summary>
	/// <para>Activity Used for displaying an interstitial ad </para>
	/// </summary>
	/// <java-name>
	/// com/torvilio/sdk/android/InterstitialAdActivity
	/// </java-name>
	[global::Android.Runtime.Register ("com/torvilio/sdk/android/InterstitialAdActivity", DoNotGenerateAcw=true)]
	public partial class InterstitialAdActivity : global::Com.Torvilio.Sdk.Android.BaseAdActivity {
		/// <summary>
		/// Hides the base class's _members. Static fields resolve per type, so BaseAdActivity's own
		/// code keeps using its table while the overrides here report this one.
		/// </summary>
		internal static readonly JniPeerMembers _members = new XAPeerMembers ("com/torvilio/sdk/android/InterstitialAdActivity", typeof (InterstitialAdActivity));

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
		/// Chains to the protected base constructor so the runtime can wrap an existing Java
		/// instance of this activity.
		/// </summary>
		protected InterstitialAdActivity (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		/// <summary>
		/// Passes IntPtr.Zero up the chain instead of calling base(), so the default constructor of
		/// BaseAdActivity, which would make its own Java object, does not run. This constructor
		/// then creates the single Java object itself.
		/// </summary>
		[Register (".ctor", "()V", "")]
		public unsafe InterstitialAdActivity ()
			: base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			if (Handle != IntPtr.Zero)
				return;

			var __r = _members.InstanceMethods.StartCreateInstance ("()V", GetType (), null);
			SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
			_members.InstanceMethods.FinishCreateInstance ("()V", this, null);
		}

	}
}
