/*
 * Gives C# access to the SDK's Java interstitial, which is a plain Java object rather than a view.
 * The public constructor creates it from a Context and an app key string. Every other member
 * forwards through JNI by name and signature via _members. Five C# events report ad callbacks
 * through a single listener object registered via SetListener.
 */
using System;
using Android.Content;
using Android.Runtime;
using Java.Interop;

namespace Com.Torvilio.Sdk.Android
{
	/// <summary>
	/// <para>Full-screen interstitial ad, made with a Context and the app key. Load it, then Show when IsReady (or set auto-show).</para>
	/// </summary>
	[global::Android.Runtime.Register ("com/torvilio/sdk/android/TorvilioInterstitial", DoNotGenerateAcw=true)]
	public sealed partial class TorvilioInterstitial : global::Java.Lang.Object, global::Com.Torvilio.Sdk.Android.ITorvilioInterstitial {
		/// <summary>
		/// Ties this type to its Java class; every call below is resolved in it by its
		/// "name.signature" key.
		/// </summary>
		internal static readonly JniPeerMembers _members = new XAPeerMembers ("com/torvilio/sdk/android/TorvilioInterstitial", typeof (TorvilioInterstitial));

		/// <summary>
		/// The handle of the Java class; new hides the base Java.Lang.Object member.
		/// </summary>
		internal static new IntPtr class_ref {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		/// <summary>
		/// Runtime lookups use the interstitial's Java class rather than Object's.
		/// </summary>
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// The threshold class and type point at this binding itself, in line with _members.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Used by the runtime to wrap a Java interstitial it already holds a reference to.
		/// </summary>
		internal TorvilioInterstitial (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		[Register (".ctor", "(Landroid/content/Context;Ljava/lang/String;)V", "")]
		public unsafe TorvilioInterstitial (global::Android.Content.Context p0, string p1)
			: base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			const string __id = "(Landroid/content/Context;Ljava/lang/String;)V";
			// Skips creation when a Java object is already attached, so this C# object does not
			// get a second Java peer.
			if (Handle != IntPtr.Zero)
				return;

			// The key becomes a JNI local reference before the try; the finally deletes it once
			// construction ends, whether it succeeded or threw.
			var p1_ = JNIEnv.NewString (p1);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				// The argument order must follow the signature: the Context first, then the key
				// string.
				__args [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				__args [1] = new JniArgumentValue (p1_);
				// The Java object is made, SetHandle takes the handle over from the local
				// reference, and then construction is finished; the handle must be set between the
				// two create calls.
				var __r = _members.InstanceMethods.StartCreateInstance (__id, GetType (), __args);
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance (__id, this, __args);
			} finally {
				JNIEnv.DeleteLocalRef (p1_);
			}
		}

		/// <summary>
		/// Each read is a new JNI call to isReady, so the value can change between reads; read it
		/// right before Show.
		/// </summary>
		public unsafe bool IsReady {
			[Register ("isReady", "()Z", "")]
			get {
				return _members.InstanceMethods.InvokeAbstractBooleanMethod ("isReady.()Z", this, null);
			}
		}

		[Register ("destroy", "()V", "")]
		public unsafe void Destroy ()
		{
			_members.InstanceMethods.InvokeAbstractVoidMethod ("destroy.()V", this, null);
		}

		[Register ("loadAd", "()V", "")]
		public unsafe void LoadAd ()
		{
			// Loads without targeting. In the next overload, a null AdRequest reaches Java as a
			// null reference.
			_members.InstanceMethods.InvokeAbstractVoidMethod ("loadAd.()V", this, null);
		}

		[Register ("loadAd", "(Lcom/torvilio/sdk/android/AdRequest;)V", "")]
		public unsafe void LoadAd (global::Com.Torvilio.Sdk.Android.AdRequest p0)
		{
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
			_members.InstanceMethods.InvokeAbstractVoidMethod ("loadAd.(Lcom/torvilio/sdk/android/AdRequest;)V", this, __args);
		}

		[Register ("setAutoShowWhenReady", "(Z)V", "")]
		public unsafe void SetAutoShowWhenReady (bool p0)
		{
			// The flag goes to Java as a JNI boolean; the example sets it before calling LoadAd.
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (p0);
			_members.InstanceMethods.InvokeAbstractVoidMethod ("setAutoShowWhenReady.(Z)V", this, __args);
		}

		[Register ("setListener", "(Lcom/torvilio/sdk/android/TorvilioInterstitialListener;)V", "")]
		public unsafe void SetListener (global::Com.Torvilio.Sdk.Android.ITorvilioInterstitialListener p0)
		{
			// The event add and remove paths call this with the shared implementor or with null.
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
			_members.InstanceMethods.InvokeAbstractVoidMethod ("setListener.(Lcom/torvilio/sdk/android/TorvilioInterstitialListener;)V", this, __args);
		}

		[Register ("show", "()V", "")]
		public unsafe void Show ()
		{
			// Forwards straight to Java without checking IsReady, so what happens for an ad that
			// isn't ready is left to the Java side.
			_members.InstanceMethods.InvokeAbstractVoidMethod ("show.()V", this, null);
		}

		/// <summary>
		/// The listener implementor behind the events: made and handed to SetListener with the
		/// first handler, taken away with the last.
		/// </summary>
		WeakReference weak_implementor_SetListener;

		/// <summary>
		/// Makes the implementor that EventHelper registers; it is created with this interstitial.
		/// </summary>
		global::Com.Torvilio.Sdk.Android.ITorvilioInterstitialListenerImplementor __CreateITorvilioInterstitialListenerImplementor ()
		{
			return new global::Com.Torvilio.Sdk.Android.ITorvilioInterstitialListenerImplementor (this);
		}
		public event EventHandler<global::Com.Torvilio.Sdk.Android.InterstitialClickedEventArgs> InterstitialClicked {
			add {
				// On add, EventHelper takes the live implementor from the weak reference, or makes
				// a new one and registers it via SetListener. It then appends value to that
				// implementor's clicked handlers.
				global::Java.Interop.EventHelper.AddEventHandler<global::Com.Torvilio.Sdk.Android.ITorvilioInterstitialListener, global::Com.Torvilio.Sdk.Android.ITorvilioInterstitialListenerImplementor>(
						ref weak_implementor_SetListener,
						__CreateITorvilioInterstitialListenerImplementor,
						SetListener,
						__h => __h.OnInterstitialClickedHandler += value);
			}
			remove {
				// On remove, nothing happens when the weak reference no longer holds a live
				// implementor. Otherwise value is detached, and __IsEmpty decides whether the Java
				// listener is cleared.
				global::Java.Interop.EventHelper.RemoveEventHandler<global::Com.Torvilio.Sdk.Android.ITorvilioInterstitialListener, global::Com.Torvilio.Sdk.Android.ITorvilioInterstitialListenerImplementor>(
						ref weak_implementor_SetListener,
						global::Com.Torvilio.Sdk.Android.ITorvilioInterstitialListenerImplementor.__IsEmpty,
						__v => SetListener (null),
						__h => __h.OnInterstitialClickedHandler -= value);
			}
		}

		/// <summary>
		/// Dismissed callbacks, sharing the same implementor and weak reference as the other four
		/// events.
		/// </summary>
		public event EventHandler<global::Com.Torvilio.Sdk.Android.InterstitialDismissedEventArgs> InterstitialDismissed {
			add {
				global::Java.Interop.EventHelper.AddEventHandler<global::Com.Torvilio.Sdk.Android.ITorvilioInterstitialListener, global::Com.Torvilio.Sdk.Android.ITorvilioInterstitialListenerImplementor>(
						ref weak_implementor_SetListener,
						__CreateITorvilioInterstitialListenerImplementor,
						SetListener,
						__h => __h.OnInterstitialDismissedHandler += value);
			}
			remove {
				global::Java.Interop.EventHelper.RemoveEventHandler<global::Com.Torvilio.Sdk.Android.ITorvilioInterstitialListener, global::Com.Torvilio.Sdk.Android.ITorvilioInterstitialListenerImplementor>(
						ref weak_implementor_SetListener,
						global::Com.Torvilio.Sdk.Android.ITorvilioInterstitialListenerImplementor.__IsEmpty,
						__v => SetListener (null),
						__h => __h.OnInterstitialDismissedHandler -= value);
			}
		}

		/// <summary>
		/// Load failures, wired the same way.
		/// </summary>
		public event EventHandler<global::Com.Torvilio.Sdk.Android.InterstitialLoadFailedEventArgs> InterstitialLoadFailed {
			add {
				global::Java.Interop.EventHelper.AddEventHandler<global::Com.Torvilio.Sdk.Android.ITorvilioInterstitialListener, global::Com.Torvilio.Sdk.Android.ITorvilioInterstitialListenerImplementor>(
						ref weak_implementor_SetListener,
						__CreateITorvilioInterstitialListenerImplementor,
						SetListener,
						__h => __h.OnInterstitialLoadFailedHandler += value);
			}
			remove {
				global::Java.Interop.EventHelper.RemoveEventHandler<global::Com.Torvilio.Sdk.Android.ITorvilioInterstitialListener, global::Com.Torvilio.Sdk.Android.ITorvilioInterstitialListenerImplementor>(
						ref weak_implementor_SetListener,
						global::Com.Torvilio.Sdk.Android.ITorvilioInterstitialListenerImplementor.__IsEmpty,
						__v => SetListener (null),
						__h => __h.OnInterstitialLoadFailedHandler -= value);
			}
		}

		/// <summary>
		/// Load successes, through the shared implementor.
		/// </summary>
		public event EventHandler<global::Com.Torvilio.Sdk.Android.InterstitialLoadedEventArgs> InterstitialLoaded {
			add {
				global::Java.Interop.EventHelper.AddEventHandler<global::Com.Torvilio.Sdk.Android.ITorvilioInterstitialListener, global::Com.Torvilio.Sdk.Android.ITorvilioInterstitialListenerImplementor>(
						ref weak_implementor_SetListener,
						__CreateITorvilioInterstitialListenerImplementor,
						SetListener,
						__h => __h.OnInterstitialLoadedHandler += value);
			}
			remove {
				global::Java.Interop.EventHelper.RemoveEventHandler<global::Com.Torvilio.Sdk.Android.ITorvilioInterstitialListener, global::Com.Torvilio.Sdk.Android.ITorvilioInterstitialListenerImplementor>(
						ref weak_implementor_SetListener,
						global::Com.Torvilio.Sdk.Android.ITorvilioInterstitialListenerImplementor.__IsEmpty,
						__v => SetListener (null),
						__h => __h.OnInterstitialLoadedHandler -= value);
			}
		}

		/// <summary>
		/// Shown callbacks. The example never calls Show itself, so its toast for this event comes
		/// from auto-show.
		/// </summary>
		public event EventHandler<global::Com.Torvilio.Sdk.Android.InterstitialShownEventArgs> InterstitialShown {
			add {
				global::Java.Interop.EventHelper.AddEventHandler<global::Com.Torvilio.Sdk.Android.ITorvilioInterstitialListener, global::Com.Torvilio.Sdk.Android.ITorvilioInterstitialListenerImplementor>(
						ref weak_implementor_SetListener,
						__CreateITorvilioInterstitialListenerImplementor,
						SetListener,
						__h => __h.OnInterstitialShownHandler += value);
			}
			remove {
				global::Java.Interop.EventHelper.RemoveEventHandler<global::Com.Torvilio.Sdk.Android.ITorvilioInterstitialListener, global::Com.Torvilio.Sdk.Android.ITorvilioInterstitialListenerImplementor>(
						ref weak_implementor_SetListener,
						global::Com.Torvilio.Sdk.Android.ITorvilioInterstitialListenerImplementor.__IsEmpty,
						__v => SetListener (null),
						__h => __h.OnInterstitialShownHandler -= value);
			}
		}
	}
}
