/*
 * Exposes the library's Java build constants as C# constants, each tied to its Java static field
 * name by a Register attribute. The values are fixed in this file and are not read from Java at
 * runtime.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Torvilio.Sdk.Android
{
	[global::Android.Runtime.Register ("com/torvilio/sdk/android/BuildConfig", DoNotGenerateAcw=true)]
	public sealed partial class BuildConfig : global::Java.Lang.Object {
		internal static readonly JniPeerMembers _members = new XAPeerMembers ("com/torvilio/sdk/android/BuildConfig", typeof (BuildConfig));

		/// <summary>
		/// C# const values are copied into every assembly that uses them at compile time, so a
		/// change here reaches callers only once they are rebuilt.
		/// </summary>
		[Register ("APPLICATION_ID")]
		public const string ApplicationId = (string) "com.torvilio.sdk.android";

		[Register ("BUILD_TYPE")]
		public const string BuildType = (string) "release";

		/// <summary>
		/// A compile-time false, so a block in calling code guarded only by this constant is
		/// treated as unreachable by the C# compiler.
		/// </summary>
		[Register ("DEBUG")]
		public const bool Debug = (bool) false;

		[Register ("FLAVOR")]
		public const string Flavor = (string) "";

		[Register ("SDK_VERSION")]
		public const string SdkVersion = (string) "3.0.5";

		[Register ("VERSION_CODE")]
		public const int VersionCode = (int) 1;

		[Register ("VERSION_NAME")]
		public const string VersionName = (string) "1.0";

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

		internal BuildConfig (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		/// <summary>
		/// Creates a Java BuildConfig instance, although every member above is a constant that
		/// needs no instance.
		/// </summary>
		[Register (".ctor", "()V", "")]
		public unsafe BuildConfig ()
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
