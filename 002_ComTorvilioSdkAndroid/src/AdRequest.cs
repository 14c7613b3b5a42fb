/*
 * Wraps a Java ad request object so .NET code can set and read its targeting values through JNI.
 * Every member goes through the shared _members table, which finds the Java class and resolves
 * each method or field by a "name.signature" string. Setters such as InvokeAge, InvokeKeywords and
 * UseTestAds pass one argument to the Java method and wrap the AdRequest it returns, so calls can
 * be chained. The getters call the matching Java getters. The nested Gender and MaritalStatus
 * types wrap Java enums whose constants go into InvokeGender and InvokeMaritalStatus and come back
 * from GetGender and GetMaritalStatus.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Torvilio.Sdk.Android
{
	/// <summary>
	/// <para>Request object used to request ads to Torvilio. Add parameters to help fill the ad request. You can use the parameters as arguments or chain them using the methods. </para>
	/// </summary>
	[global::Android.Runtime.Register ("com/torvilio/sdk/android/AdRequest", DoNotGenerateAcw=true)]
	public sealed partial class AdRequest : global::Java.Lang.Object {
		/// <summary>
		/// Lookup table for the Java class named here. Every member below resolves its JNI method
		/// or field through it, so the class string must match the Java class exactly or the
		/// lookups fail.
		/// </summary>
		internal static readonly JniPeerMembers _members = new XAPeerMembers ("com/torvilio/sdk/android/AdRequest", typeof (AdRequest));

		/// <summary>
		/// Raw JNI handle of the Java class, taken from _members. The 'new' keyword hides the base
		/// class's own class_ref, so code in this type gets this class and not the base Java class.
		/// </summary>
		internal static new IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		/// <summary>
		/// Gives the Java.Lang.Object base this type's table, so calls made through the base also
		/// resolve against this Java class.
		/// </summary>
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// ThresholdClass and ThresholdType report the Java class and managed type this wrapper
		/// binds. The base runtime compares them with the object's actual type when it dispatches
		/// calls.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Used by the runtime to wrap a Java object that already exists. The transfer value says
		/// whether the wrapper takes over the given reference or leaves it with the caller.
		/// </summary>
		internal AdRequest (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		[Register (".ctor", "()V", "")]
		public unsafe AdRequest ()
			: base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A nonzero Handle means a peer was already attached during base construction, so a
			// second Java object must not be created.
			if (Handle != IntPtr.Zero)
				return;

			// StartCreateInstance makes the Java object for the runtime type through the
			// no-argument constructor "()V". SetHandle then attaches that reference to this
			// wrapper, and only after that does FinishCreateInstance complete construction, so the
			// wrapper is already linked when the Java side finishes.
			var __r = _members.InstanceMethods.StartCreateInstance ("()V", GetType (), null);
			// TransferLocalRef makes the wrapper own the local reference returned by
			// StartCreateInstance, so that reference must not be deleted separately afterwards.
			SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
			_members.InstanceMethods.FinishCreateInstance ("()V", this, null);
		}

		/// <summary>
		/// Calls the Java getAge method on every read, with no arguments. Nothing is cached on the
		/// managed side, and the abstract-style invoke dispatches virtually, so a Java override is
		/// honoured.
		/// </summary>
		public unsafe int Age {
			[Register ("getAge", "()I", "GetGetAgeHandler")]
			get {
				return _members.InstanceMethods.InvokeAbstractInt32Method ("getAge.()I", this, null);
			}
		}

		public unsafe bool IsUseTestAds {
			[Register ("isUseTestAds", "()Z", "GetIsUseTestAdsHandler")]
			get {
				return _members.InstanceMethods.InvokeAbstractBooleanMethod ("isUseTestAds.()Z", this, null);
			}
		}

		/// <summary>
		/// JNIEnv.GetString turns the returned Java string into a .NET string and, with
		/// TransferLocalRef, frees the local reference. A null Java string comes back as null.
		/// </summary>
		public unsafe string Keywords {
			[Register ("getKeywords", "()Ljava/lang/String;", "GetGetKeywordsHandler")]
			get {
				return JNIEnv.GetString (_members.InstanceMethods.InvokeAbstractObjectMethod ("getKeywords.()Ljava/lang/String;", this, null).Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// Uses the same string conversion as Keywords, applied to the getMediator result.
		/// </summary>
		public unsafe string Mediator {
			[Register ("getMediator", "()Ljava/lang/String;", "GetGetMediatorHandler")]
			get {
				return JNIEnv.GetString (_members.InstanceMethods.InvokeAbstractObjectMethod ("getMediator.()Ljava/lang/String;", this, null).Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		public unsafe string SdkType {
			[Register ("getSdkType", "()Ljava/lang/String;", "GetGetSdkTypeHandler")]
			get {
				return JNIEnv.GetString (_members.InstanceMethods.InvokeAbstractObjectMethod ("getSdkType.()Ljava/lang/String;", this, null).Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// Like Age, this is a plain int returned straight from JNI, with no reference to release.
		/// </summary>
		public unsafe int YearOfBirth {
			[Register ("getYearOfBirth", "()I", "GetGetYearOfBirthHandler")]
			get {
				return _members.InstanceMethods.InvokeAbstractInt32Method ("getYearOfBirth.()I", this, null);
			}
		}

		/// <summary>
		/// Passes the int directly as a JNI argument and wraps the AdRequest that the Java method
		/// returns, which is what makes chaining work. For example, new
		/// AdRequest().InvokeAge(30).UseTestAds(true) calls age(30) and then calls useTestAds(true)
		/// on whatever object age returned.
		/// </summary>
		[Register ("age", "(I)Lcom/torvilio/sdk/android/AdRequest;", "")]
		public unsafe global::Com.Torvilio.Sdk.Android.AdRequest InvokeAge (int p0)
		{
			const string __id = "age.(I)Lcom/torvilio/sdk/android/AdRequest;";
			// One-slot argument buffer on the stack. It needs the unsafe context and disappears
			// when the method returns, so primitive arguments leave nothing to release.
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (p0);
			try {
				var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, __args);
				// GetObject with TransferLocalRef wraps the returned reference and takes over the
				// local reference. A null result from Java gives null here.
				return global::Java.Lang.Object.GetObject<global::Com.Torvilio.Sdk.Android.AdRequest> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

		[Register ("gender", "(Lcom/torvilio/sdk/android/AdRequest$Gender;)Lcom/torvilio/sdk/android/AdRequest;", "")]
		public unsafe global::Com.Torvilio.Sdk.Android.AdRequest InvokeGender (global::Com.Torvilio.Sdk.Android.AdRequest.Gender p0)
		{
			const string __id = "gender.(Lcom/torvilio/sdk/android/AdRequest$Gender;)Lcom/torvilio/sdk/android/AdRequest;";
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			// A null enum value is sent as a zero handle, which Java receives as null. Otherwise
			// the wrapper's existing handle is passed, and it stays owned by p0.
			__args [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
			try {
				var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, __args);
				return global::Java.Lang.Object.GetObject<global::Com.Torvilio.Sdk.Android.AdRequest> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

		/// <summary>
		/// Wraps the Java Gender constant returned by getGender, using the same ownership transfer
		/// as the setters' return values.
		/// </summary>
		[Register ("getGender", "()Lcom/torvilio/sdk/android/AdRequest$Gender;", "")]
		public unsafe global::Com.Torvilio.Sdk.Android.AdRequest.Gender GetGender ()
		{
			const string __id = "getGender.()Lcom/torvilio/sdk/android/AdRequest$Gender;";
			try {
				var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, null);
				return global::Java.Lang.Object.GetObject<global::Com.Torvilio.Sdk.Android.AdRequest.Gender> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

		[Register ("getMaritalStatus", "()Lcom/torvilio/sdk/android/AdRequest$MaritalStatus;", "")]
		public unsafe global::Com.Torvilio.Sdk.Android.AdRequest.MaritalStatus GetMaritalStatus ()
		{
			const string __id = "getMaritalStatus.()Lcom/torvilio/sdk/android/AdRequest$MaritalStatus;";
			try {
				var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, null);
				return global::Java.Lang.Object.GetObject<global::Com.Torvilio.Sdk.Android.AdRequest.MaritalStatus> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

		[Register ("keywords", "(Ljava/lang/String;)Lcom/torvilio/sdk/android/AdRequest;", "")]
		public unsafe global::Com.Torvilio.Sdk.Android.AdRequest InvokeKeywords (string p0)
		{
			const string __id = "keywords.(Ljava/lang/String;)Lcom/torvilio/sdk/android/AdRequest;";
			// NewString creates a Java copy of the .NET string as a local reference before the try
			// block. The finally block deletes it even when the Java call throws; without that,
			// each call would leave one more local reference alive.
			var p0_ = JNIEnv.NewString (p0);
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (p0_);
			try {
				var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, __args);
				return global::Java.Lang.Object.GetObject<global::Com.Torvilio.Sdk.Android.AdRequest> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				JNIEnv.DeleteLocalRef (p0_);
			}
		}

		[Register ("maritalStatus", "(Lcom/torvilio/sdk/android/AdRequest$MaritalStatus;)Lcom/torvilio/sdk/android/AdRequest;", "")]
		public unsafe global::Com.Torvilio.Sdk.Android.AdRequest InvokeMaritalStatus (global::Com.Torvilio.Sdk.Android.AdRequest.MaritalStatus p0)
		{
			const string __id = "maritalStatus.(Lcom/torvilio/sdk/android/AdRequest$MaritalStatus;)Lcom/torvilio/sdk/android/AdRequest;";
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
			try {
				var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, __args);
				return global::Java.Lang.Object.GetObject<global::Com.Torvilio.Sdk.Android.AdRequest> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

		[Register ("mediator", "(Ljava/lang/String;)Lcom/torvilio/sdk/android/AdRequest;", "")]
		public unsafe global::Com.Torvilio.Sdk.Android.AdRequest InvokeMediator (string p0)
		{
			const string __id = "mediator.(Ljava/lang/String;)Lcom/torvilio/sdk/android/AdRequest;";
			// Same string handling as InvokeKeywords: a local Java string that the finally block
			// releases.
			var p0_ = JNIEnv.NewString (p0);
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (p0_);
			try {
				var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, __args);
				return global::Java.Lang.Object.GetObject<global::Com.Torvilio.Sdk.Android.AdRequest> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				JNIEnv.DeleteLocalRef (p0_);
			}
		}

		[Register ("sdkType", "(Ljava/lang/String;)Lcom/torvilio/sdk/android/AdRequest;", "")]
		public unsafe global::Com.Torvilio.Sdk.Android.AdRequest InvokeSdkType (string p0)
		{
			const string __id = "sdkType.(Ljava/lang/String;)Lcom/torvilio/sdk/android/AdRequest;";
			var p0_ = JNIEnv.NewString (p0);
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (p0_);
			try {
				var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, __args);
				return global::Java.Lang.Object.GetObject<global::Com.Torvilio.Sdk.Android.AdRequest> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				JNIEnv.DeleteLocalRef (p0_);
			}
		}

		/// <summary>
		/// The bool is passed as a JNI boolean, and the returned AdRequest allows chaining like the
		/// other setters. IsUseTestAds calls the matching Java getter.
		/// </summary>
		[Register ("useTestAds", "(Z)Lcom/torvilio/sdk/android/AdRequest;", "")]
		public unsafe global::Com.Torvilio.Sdk.Android.AdRequest UseTestAds (bool p0)
		{
			const string __id = "useTestAds.(Z)Lcom/torvilio/sdk/android/AdRequest;";
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (p0);
			try {
				var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, __args);
				return global::Java.Lang.Object.GetObject<global::Com.Torvilio.Sdk.Android.AdRequest> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

		/// <summary>
		/// Same pattern as InvokeAge. No range is checked on the managed side, so any int,
		/// including 0 or a negative value, is handed to Java unchanged.
		/// </summary>
		[Register ("yearOfBirth", "(I)Lcom/torvilio/sdk/android/AdRequest;", "")]
		public unsafe global::Com.Torvilio.Sdk.Android.AdRequest InvokeYearOfBirth (int p0)
		{
			const string __id = "yearOfBirth.(I)Lcom/torvilio/sdk/android/AdRequest;";
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (p0);
			try {
				var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, __args);
				return global::Java.Lang.Object.GetObject<global::Com.Torvilio.Sdk.Android.AdRequest> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

		/// <summary>
		/// <para>Gender</para>
		/// </summary>
		[global::Android.Runtime.Register ("com/torvilio/sdk/android/AdRequest$Gender", DoNotGenerateAcw=true)]
		public sealed partial class Gender : global::Java.Lang.Enum {
			/// <summary>
			/// Gender needs its own table because the nested Java enum is a separate JNI class with
			/// a "$" name. Using the outer table would resolve its fields against AdRequest.
			/// </summary>
			internal static readonly JniPeerMembers _members = new XAPeerMembers ("com/torvilio/sdk/android/AdRequest$Gender", typeof (Gender));

			/// <summary>
			/// Each constant property reads the Java static field again through JNI on every access
			/// and wraps the result. Nothing is cached here.
			/// </summary>
			[Register ("FEMALE")]
			public static global::Com.Torvilio.Sdk.Android.AdRequest.Gender Female {
				get { return global::Java.Lang.Object.GetObject<global::Com.Torvilio.Sdk.Android.AdRequest.Gender> (_members.StaticFields.GetObjectValue ("FEMALE.Lcom/torvilio/sdk/android/AdRequest$Gender;").Handle, JniHandleOwnership.TransferLocalRef); }
			}

			[Register ("MALE")]
			public static global::Com.Torvilio.Sdk.Android.AdRequest.Gender Male {
				get { return global::Java.Lang.Object.GetObject<global::Com.Torvilio.Sdk.Android.AdRequest.Gender> (_members.StaticFields.GetObjectValue ("MALE.Lcom/torvilio/sdk/android/AdRequest$Gender;").Handle, JniHandleOwnership.TransferLocalRef); }
			}

			[Register ("OTHER")]
			public static global::Com.Torvilio.Sdk.Android.AdRequest.Gender Other {
				get { return global::Java.Lang.Object.GetObject<global::Com.Torvilio.Sdk.Android.AdRequest.Gender> (_members.StaticFields.GetObjectValue ("OTHER.Lcom/torvilio/sdk/android/AdRequest$Gender;").Handle, JniHandleOwnership.TransferLocalRef); }
			}

			[Register ("UNKNOWN")]
			public static global::Com.Torvilio.Sdk.Android.AdRequest.Gender Unknown {
				get { return global::Java.Lang.Object.GetObject<global::Com.Torvilio.Sdk.Android.AdRequest.Gender> (_members.StaticFields.GetObjectValue ("UNKNOWN.Lcom/torvilio/sdk/android/AdRequest$Gender;").Handle, JniHandleOwnership.TransferLocalRef); }
			}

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
			/// Only the runtime creates Gender wrappers, from handles to existing Java constants.
			/// There is no public constructor, so values come from the static properties, ValueOf
			/// or Values.
			/// </summary>
			internal Gender (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
			{
			}

			/// <summary>
			/// Calls the Java enum's static valueOf, which expects the exact Java constant name,
			/// such as "FEMALE" rather than the .NET name Female. An unknown or null name makes
			/// Java throw, and the finally block still deletes the local string.
			/// </summary>
			[Register ("valueOf", "(Ljava/lang/String;)Lcom/torvilio/sdk/android/AdRequest$Gender;", "")]
			public static unsafe global::Com.Torvilio.Sdk.Android.AdRequest.Gender ValueOf (string p0)
			{
				const string __id = "valueOf.(Ljava/lang/String;)Lcom/torvilio/sdk/android/AdRequest$Gender;";
				var p0_ = JNIEnv.NewString (p0);
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (p0_);
				try {
					var __rm = _members.StaticMethods.InvokeObjectMethod (__id, __args);
					return global::Java.Lang.Object.GetObject<global::Com.Torvilio.Sdk.Android.AdRequest.Gender> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
					JNIEnv.DeleteLocalRef (p0_);
				}
			}

			/// <summary>
			/// Calls the static Java values() method and converts the returned Java array into a
			/// managed Gender array through JNIEnv.GetArray, which takes over the array's local
			/// reference. The order is the order of the Java declaration.
			/// </summary>
			[Register ("values", "()[Lcom/torvilio/sdk/android/AdRequest$Gender;", "")]
			public static unsafe global::Com.Torvilio.Sdk.Android.AdRequest.Gender[] Values ()
			{
				const string __id = "values.()[Lcom/torvilio/sdk/android/AdRequest$Gender;";
				try {
					return (global::Com.Torvilio.Sdk.Android.AdRequest.Gender[]) JNIEnv.GetArray (_members.StaticMethods.InvokeObjectMethod (__id, null).Handle, JniHandleOwnership.TransferLocalRef, typeof (global::Com.Torvilio.Sdk.Android.AdRequest.Gender));
				} finally {
				}
			}

		}

		/// <summary>
		/// <para>Marital Status</para>
		/// </summary>
		[global::Android.Runtime.Register ("com/torvilio/sdk/android/AdRequest$MaritalStatus", DoNotGenerateAcw=true)]
		public sealed partial class MaritalStatus : global::Java.Lang.Enum {
			/// <summary>
			/// Separate table for the nested MaritalStatus Java enum, distinct from the tables of
			/// AdRequest and Gender.
			/// </summary>
			internal static readonly JniPeerMembers _members = new XAPeerMembers ("com/torvilio/sdk/android/AdRequest$MaritalStatus", typeof (MaritalStatus));

			[Register ("DIVORCED")]
			public static global::Com.Torvilio.Sdk.Android.AdRequest.MaritalStatus Divorced {
				get { return global::Java.Lang.Object.GetObject<global::Com.Torvilio.Sdk.Android.AdRequest.MaritalStatus> (_members.StaticFields.GetObjectValue ("DIVORCED.Lcom/torvilio/sdk/android/AdRequest$MaritalStatus;").Handle, JniHandleOwnership.TransferLocalRef); }
			}

			/// <summary>
			/// The .NET name LivingCommon maps to the Java constant LIVING_COMMON through the
			/// Register attribute and the field string. ValueOf needs the Java form.
			/// </summary>
			[Register ("LIVING_COMMON")]
			public static global::Com.Torvilio.Sdk.Android.AdRequest.MaritalStatus LivingCommon {
				get { return global::Java.Lang.Object.GetObject<global::Com.Torvilio.Sdk.Android.AdRequest.MaritalStatus> (_members.StaticFields.GetObjectValue ("LIVING_COMMON.Lcom/torvilio/sdk/android/AdRequest$MaritalStatus;").Handle, JniHandleOwnership.TransferLocalRef); }
			}

			[Register ("MARRIED")]
			public static global::Com.Torvilio.Sdk.Android.AdRequest.MaritalStatus Married {
				get { return global::Java.Lang.Object.GetObject<global::Com.Torvilio.Sdk.Android.AdRequest.MaritalStatus> (_members.StaticFields.GetObjectValue ("MARRIED.Lcom/torvilio/sdk/android/AdRequest$MaritalStatus;").Handle, JniHandleOwnership.TransferLocalRef); }
			}

			[Register ("SINGLE")]
			public static global::Com.Torvilio.Sdk.Android.AdRequest.MaritalStatus Single {
				get { return global::Java.Lang.Object.GetObject<global::Com.Torvilio.Sdk.Android.AdRequest.MaritalStatus> (_members.StaticFields.GetObjectValue ("SINGLE.Lcom/torvilio/sdk/android/AdRequest$MaritalStatus;").Handle, JniHandleOwnership.TransferLocalRef); }
			}

			[Register ("UNKNOWN")]
			public static global::Com.Torvilio.Sdk.Android.AdRequest.MaritalStatus Unknown {
				get { return global::Java.Lang.Object.GetObject<global::Com.Torvilio.Sdk.Android.AdRequest.MaritalStatus> (_members.StaticFields.GetObjectValue ("UNKNOWN.Lcom/torvilio/sdk/android/AdRequest$MaritalStatus;").Handle, JniHandleOwnership.TransferLocalRef); }
			}

			[Register ("WIDOWED")]
			public static global::Com.Torvilio.Sdk.Android.AdRequest.MaritalStatus Widowed {
				get { return global::Java.Lang.Object.GetObject<global::Com.Torvilio.Sdk.Android.AdRequest.MaritalStatus> (_members.StaticFields.GetObjectValue ("WIDOWED.Lcom/torvilio/sdk/android/AdRequest$MaritalStatus;").Handle, JniHandleOwnership.TransferLocalRef); }
			}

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

			internal MaritalStatus (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
			{
			}

			/// <summary>
			/// Same as Gender.ValueOf: it takes the Java constant name, for example "LIVING_COMMON"
			/// rather than "LivingCommon".
			/// </summary>
			[Register ("valueOf", "(Ljava/lang/String;)Lcom/torvilio/sdk/android/AdRequest$MaritalStatus;", "")]
			public static unsafe global::Com.Torvilio.Sdk.Android.AdRequest.MaritalStatus ValueOf (string p0)
			{
				const string __id = "valueOf.(Ljava/lang/String;)Lcom/torvilio/sdk/android/AdRequest$MaritalStatus;";
				var p0_ = JNIEnv.NewString (p0);
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (p0_);
				try {
					var __rm = _members.StaticMethods.InvokeObjectMethod (__id, __args);
					return global::Java.Lang.Object.GetObject<global::Com.Torvilio.Sdk.Android.AdRequest.MaritalStatus> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
					JNIEnv.DeleteLocalRef (p0_);
				}
			}

			/// <summary>
			/// Same conversion as Gender.Values, typed for MaritalStatus.
			/// </summary>
			[Register ("values", "()[Lcom/torvilio/sdk/android/AdRequest$MaritalStatus;", "")]
			public static unsafe global::Com.Torvilio.Sdk.Android.AdRequest.MaritalStatus[] Values ()
			{
				const string __id = "values.()[Lcom/torvilio/sdk/android/AdRequest$MaritalStatus;";
				try {
					return (global::Com.Torvilio.Sdk.Android.AdRequest.MaritalStatus[]) JNIEnv.GetArray (_members.StaticMethods.InvokeObjectMethod (__id, null).Handle, JniHandleOwnership.TransferLocalRef, typeof (global::Com.Torvilio.Sdk.Android.AdRequest.MaritalStatus));
				} finally {
				}
			}

		}
	}
}
