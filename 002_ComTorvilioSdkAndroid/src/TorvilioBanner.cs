/*
 * Gives C# access to the SDK's Java banner view, which it extends as an Android View. Each method
 * forwards through JNI to the Java method with the same name and signature, looked up through the
 * static _members table. The public constructor makes a new Java banner for a Context, while the
 * internal one wraps a Java object that already exists. Ad callbacks arrive as five C# events, all
 * fed by one listener object registered with the Java banner through SetListener.
 */
using System;
using Android.Content;
using Android.Runtime;
using Java.Interop;

namespace Com.Torvilio.Sdk.Android
{
	/// <summary>
	/// <para>Banner ad view. Add it to a layout, set the app key and a listener (or the events), then load.</para>
	/// </summary>
	[global::Android.Runtime.Register ("com/torvilio/sdk/android/TorvilioBanner", DoNotGenerateAcw=true)]
	public sealed partial class TorvilioBanner : global::Android.Views.View, global::Com.Torvilio.Sdk.Android.ITorvilioBanner {
		/// <summary>
		/// Binds this type to its Java class; method IDs are cached by the "name.signature" strings
		/// used below, so each string must match the Java method exactly.
		/// </summary>
		internal static readonly JniPeerMembers _members = new XAPeerMembers ("com/torvilio/sdk/android/TorvilioBanner", typeof (TorvilioBanner));

		/// <summary>
		/// The handle of the Java class itself; new hides the View base's class_ref.
		/// </summary>
		internal static new IntPtr class_ref {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		/// <summary>
		/// Returning this type's members makes runtime lookups use the banner's Java class rather
		/// than View's.
		/// </summary>
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// ThresholdClass and ThresholdType both name this binding's own Java class and managed
		/// type, in line with _members.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Used by the runtime to wrap an existing Java banner; transfer tells whether this wrapper
		/// takes over the given reference.
		/// </summary>
		internal TorvilioBanner (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		[Register (".ctor", "(Landroid/content/Context;)V", "")]
		public unsafe TorvilioBanner (global::Android.Content.Context p0)
			: base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			const string __id = "(Landroid/content/Context;)V";
			// A non-zero Handle means a Java object is already attached before this body runs, so
			// making another one would give one C# object two Java banners.
			if (Handle != IntPtr.Zero)
				return;

			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			// A null Context goes to Java as a null reference; no check is made here.
			__args [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
			// StartCreateInstance makes the Java object and returns a local reference. SetHandle
			// with TransferLocalRef takes that reference over, and FinishCreateInstance completes
			// construction once the handle is set.
			var __r = _members.InstanceMethods.StartCreateInstance (__id, GetType (), __args);
			SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
			_members.InstanceMethods.FinishCreateInstance (__id, this, __args);
		}

		[Register ("destroy", "()V", "")]
		public unsafe void Destroy ()
		{
			// Calls without arguments pass null instead of an argument array.
			_members.InstanceMethods.InvokeAbstractVoidMethod ("destroy.()V", this, null);
		}

		/// <summary>
		/// Loads with no targeting; the overload below passes an AdRequest.
		/// </summary>
		[Register ("loadAd", "()V", "")]
		public unsafe void LoadAd ()
		{
			_members.InstanceMethods.InvokeAbstractVoidMethod ("loadAd.()V", this, null);
		}

		[Register ("loadAd", "(Lcom/torvilio/sdk/android/AdRequest;)V", "")]
		public unsafe void LoadAd (global::Com.Torvilio.Sdk.Android.AdRequest p0)
		{
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			// The stackalloc array lives only for this call, and a null request reaches Java as a
			// null reference.
			__args [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
			_members.InstanceMethods.InvokeAbstractVoidMethod ("loadAd.(Lcom/torvilio/sdk/android/AdRequest;)V", this, __args);
		}

		[Register ("setAppKey", "(Ljava/lang/String;)V", "")]
		public unsafe void SetAppKey (string p0)
		{
			// The string is copied into a JNI local reference for the call. The finally deletes it
			// even when Java throws, so repeated calls don't pile up local references.
			var p0_ = JNIEnv.NewString (p0);
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (p0_);
			try {
				_members.InstanceMethods.InvokeAbstractVoidMethod ("setAppKey.(Ljava/lang/String;)V", this, __args);
			} finally {
				JNIEnv.DeleteLocalRef (p0_);
			}
		}

		[Register ("setEnableAutoRefresh", "(Z)V", "")]
		public unsafe void SetEnableAutoRefresh (bool p0)
		{
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (p0);
			_members.InstanceMethods.InvokeAbstractVoidMethod ("setEnableAutoRefresh.(Z)V", this, __args);
		}

		[Register ("setListener", "(Lcom/torvilio/sdk/android/TorvilioBannerListener;)V", "")]
		public unsafe void SetListener (global::Com.Torvilio.Sdk.Android.ITorvilioBannerListener p0)
		{
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
			_members.InstanceMethods.InvokeAbstractVoidMethod ("setListener.(Lcom/torvilio/sdk/android/TorvilioBannerListener;)V", this, __args);
		}

		[Register ("setRefreshTimeSeconds", "(I)V", "")]
		public unsafe void SetRefreshTimeSeconds (int p0)
		{
			// The value goes to Java as it is, with no range check here, so the Java side decides
			// what 0 or a negative time does.
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (p0);
			_members.InstanceMethods.InvokeAbstractVoidMethod ("setRefreshTimeSeconds.(I)V", this, __args);
		}

		/// <summary>
		/// The listener implementor behind the events: made and handed to SetListener with the
		/// first handler, taken away with the last.
		/// </summary>
		WeakReference weak_implementor_SetListener;

		/// <summary>
		/// The factory that EventHelper calls when no implementor is alive; the implementor is
		/// created with this banner.
		/// </summary>
		global::Com.Torvilio.Sdk.Android.ITorvilioBannerListenerImplementor __CreateITorvilioBannerListenerImplementor ()
		{
			return new global::Com.Torvilio.Sdk.Android.ITorvilioBannerListenerImplementor (this);
		}

		public event EventHandler<global::Com.Torvilio.Sdk.Android.BannerClickedEventArgs> BannerClicked {
			add {
				// EventHelper reuses the implementor held by weak_implementor_SetListener if it is
				// still alive. Otherwise it makes one with the factory and passes it to
				// SetListener, then adds value to that implementor's clicked handlers.
				global::Java.Interop.EventHelper.AddEventHandler<global::Com.Torvilio.Sdk.Android.ITorvilioBannerListener, global::Com.Torvilio.Sdk.Android.ITorvilioBannerListenerImplementor>(
						ref weak_implementor_SetListener,
						__CreateITorvilioBannerListenerImplementor,
						SetListener,
						__h => __h.OnBannerClickedHandler += value);
			}
			remove {
				// If the weak reference no longer holds a live implementor, removing the handler
				// does nothing.
				global::Java.Interop.EventHelper.RemoveEventHandler<global::Com.Torvilio.Sdk.Android.ITorvilioBannerListener, global::Com.Torvilio.Sdk.Android.ITorvilioBannerListenerImplementor>(
						ref weak_implementor_SetListener,
						global::Com.Torvilio.Sdk.Android.ITorvilioBannerListenerImplementor.__IsEmpty,
						__v => SetListener (null),
						__h => __h.OnBannerClickedHandler -= value);
			}
		}

		/// <summary>
		/// Works the same way as BannerClicked, on the collapsed handlers, and shares the one
		/// implementor and weak reference with the other four events.
		/// </summary>
		public event EventHandler<global::Com.Torvilio.Sdk.Android.BannerCollapsedEventArgs> BannerCollapsed {
			add {
				global::Java.Interop.EventHelper.AddEventHandler<global::Com.Torvilio.Sdk.Android.ITorvilioBannerListener, global::Com.Torvilio.Sdk.Android.ITorvilioBannerListenerImplementor>(
						ref weak_implementor_SetListener,
						__CreateITorvilioBannerListenerImplementor,
						SetListener,
						__h => __h.OnBannerCollapsedHandler += value);
			}
			remove {
				global::Java.Interop.EventHelper.RemoveEventHandler<global::Com.Torvilio.Sdk.Android.ITorvilioBannerListener, global::Com.Torvilio.Sdk.Android.ITorvilioBannerListenerImplementor>(
						ref weak_implementor_SetListener,
						global::Com.Torvilio.Sdk.Android.ITorvilioBannerListenerImplementor.__IsEmpty,
						__v => SetListener (null),
						__h => __h.OnBannerCollapsedHandler -= value);
			}
		}

		/// <summary>
		/// Expanded callbacks, wired the same way through the shared implementor.
		/// </summary>
		public event EventHandler<global::Com.Torvilio.Sdk.Android.BannerExpandedEventArgs> BannerExpanded {
			add {
				global::Java.Interop.EventHelper.AddEventHandler<global::Com.Torvilio.Sdk.Android.ITorvilioBannerListener, global::Com.Torvilio.Sdk.Android.ITorvilioBannerListenerImplementor>(
						ref weak_implementor_SetListener,
						__CreateITorvilioBannerListenerImplementor,
						SetListener,
						__h => __h.OnBannerExpandedHandler += value);
			}
			remove {
				global::Java.Interop.EventHelper.RemoveEventHandler<global::Com.Torvilio.Sdk.Android.ITorvilioBannerListener, global::Com.Torvilio.Sdk.Android.ITorvilioBannerListenerImplementor>(
						ref weak_implementor_SetListener,
						global::Com.Torvilio.Sdk.Android.ITorvilioBannerListenerImplementor.__IsEmpty,
						__v => SetListener (null),
						__h => __h.OnBannerExpandedHandler -= value);
			}
		}

		/// <summary>
		/// Load failures, through the same shared implementor.
		/// </summary>
		public event EventHandler<global::Com.Torvilio.Sdk.Android.BannerLoadFailedEventArgs> BannerLoadFailed {
			add {
				global::Java.Interop.EventHelper.AddEventHandler<global::Com.Torvilio.Sdk.Android.ITorvilioBannerListener, global::Com.Torvilio.Sdk.Android.ITorvilioBannerListenerImplementor>(
						ref weak_implementor_SetListener,
						__CreateITorvilioBannerListenerImplementor,
						SetListener,
						__h => __h.OnBannerLoadFailedHandler += value);
			}
			remove {
				global::Java.Interop.EventHelper.RemoveEventHandler<global::Com.Torvilio.Sdk.Android.ITorvilioBannerListener, global::Com.Torvilio.Sdk.Android.ITorvilioBannerListenerImplementor>(
						ref weak_implementor_SetListener,
						global::Com.Torvilio.Sdk.Android.ITorvilioBannerListenerImplementor.__IsEmpty,
						__v => SetListener (null),
						__h => __h.OnBannerLoadFailedHandler -= value);
			}
		}

		/// <summary>
		/// Load successes. Adding the handler before LoadAd, as the example does, puts the listener
		/// in place before a result can come back.
		/// </summary>
		public event EventHandler<global::Com.Torvilio.Sdk.Android.BannerLoadedEventArgs> BannerLoaded {
			add {
				global::Java.Interop.EventHelper.AddEventHandler<global::Com.Torvilio.Sdk.Android.ITorvilioBannerListener, global::Com.Torvilio.Sdk.Android.ITorvilioBannerListenerImplementor>(
						ref weak_implementor_SetListener,
						__CreateITorvilioBannerListenerImplementor,
						SetListener,
						__h => __h.OnBannerLoadedHandler += value);
			}
			remove {
				global::Java.Interop.EventHelper.RemoveEventHandler<global::Com.Torvilio.Sdk.Android.ITorvilioBannerListener, global::Com.Torvilio.Sdk.Android.ITorvilioBannerListenerImplementor>(
						ref weak_implementor_SetListener,
						global::Com.Torvilio.Sdk.Android.ITorvilioBannerListenerImplementor.__IsEmpty,
						__v => SetListener (null),
						__h => __h.OnBannerLoadedHandler -= value);
			}
		}
	}
}
