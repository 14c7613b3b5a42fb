/*
 * Turns banner listener callbacks into .NET-style event handler calls. Each EventArgs class holds
 * the arguments of one callback. The implementor is a Java-visible object that implements the
 * listener interface: when a callback arrives, it wraps the arguments in the matching EventArgs
 * and invokes that callback's handler field, passing the sender given at construction. __IsEmpty
 * reports whether no handler is attached at all.
 */
using System;

using Android.Runtime;

namespace Com.Torvilio.Sdk.Android {

	/// <summary>
	/// Carries the banner from a clicked callback; the constructor stores it without checking for
	/// null.
	/// </summary>
	public class BannerClickedEventArgs : global::System.EventArgs {

		public BannerClickedEventArgs (global::Com.Torvilio.Sdk.Android.TorvilioBanner p0)
		{
			this.p0 = p0;
		}

		global::Com.Torvilio.Sdk.Android.TorvilioBanner p0;
		public global::Com.Torvilio.Sdk.Android.TorvilioBanner P0 {
			get { return p0; }
		}
	}

	public class BannerCollapsedEventArgs : global::System.EventArgs {

		public BannerCollapsedEventArgs (global::Com.Torvilio.Sdk.Android.TorvilioBanner p0)
		{
			this.p0 = p0;
		}

		global::Com.Torvilio.Sdk.Android.TorvilioBanner p0;
		public global::Com.Torvilio.Sdk.Android.TorvilioBanner P0 {
			get { return p0; }
		}
	}

	public class BannerExpandedEventArgs : global::System.EventArgs {

		public BannerExpandedEventArgs (global::Com.Torvilio.Sdk.Android.TorvilioBanner p0)
		{
			this.p0 = p0;
		}

		global::Com.Torvilio.Sdk.Android.TorvilioBanner p0;
		public global::Com.Torvilio.Sdk.Android.TorvilioBanner P0 {
			get { return p0; }
		}
	}

	/// <summary>
	/// Carries both arguments of a load-failed callback: P0 is the banner and P1 the error.
	/// </summary>
	public class BannerLoadFailedEventArgs : global::System.EventArgs {

		public BannerLoadFailedEventArgs (global::Com.Torvilio.Sdk.Android.TorvilioBanner p0, global::Com.Torvilio.Sdk.Android.TorvilioAdError p1)
		{
			this.p0 = p0;
			this.p1 = p1;
		}

		global::Com.Torvilio.Sdk.Android.TorvilioBanner p0;
		public global::Com.Torvilio.Sdk.Android.TorvilioBanner P0 {
			get { return p0; }
		}

		global::Com.Torvilio.Sdk.Android.TorvilioAdError p1;
		public global::Com.Torvilio.Sdk.Android.TorvilioAdError P1 {
			get { return p1; }
		}
	}

	public class BannerLoadedEventArgs : global::System.EventArgs {

		public BannerLoadedEventArgs (global::Com.Torvilio.Sdk.Android.TorvilioBanner p0)
		{
			this.p0 = p0;
		}

		global::Com.Torvilio.Sdk.Android.TorvilioBanner p0;
		public global::Com.Torvilio.Sdk.Android.TorvilioBanner P0 {
			get { return p0; }
		}
	}

	/// <summary>
	/// Registered under its own Java class name in the mono package, separate from the listener
	/// interface, so that a Java object exists which the banner can hold as its listener.
	/// </summary>
	[global::Android.Runtime.Register ("mono/com/torvilio/sdk/android/TorvilioBannerListenerImplementor")]
	internal sealed class ITorvilioBannerListenerImplementor : global::Java.Lang.Object, global::Com.Torvilio.Sdk.Android.ITorvilioBannerListener {

		/// <summary>
		/// The sender is fixed at construction and passed as the first argument of every handler
		/// call.
		/// </summary>
		object sender;
		/// <summary>
		/// Creation is split in two. StartCreateInstance makes the Java object whose local
		/// reference the base constructor takes over, and FinishCreateInstance then runs its
		/// no-argument Java constructor on Handle.
		/// </summary>
		public ITorvilioBannerListenerImplementor (object sender) : base (
			global::Android.Runtime.JNIEnv.StartCreateInstance ("mono/com/torvilio/sdk/android/TorvilioBannerListenerImplementor", "()V"),
			JniHandleOwnership.TransferLocalRef)
		{
			global::Android.Runtime.JNIEnv.FinishCreateInstance (((global::Java.Lang.Object) this).Handle, "()V");
			this.sender = sender;
		}

		/// <summary>
		/// Public delegate fields, not events; a null field means nothing handles that callback.
		/// </summary>
		public global::System.EventHandler<global::Com.Torvilio.Sdk.Android.BannerClickedEventArgs> OnBannerClickedHandler;
		public void OnBannerClicked (global::Com.Torvilio.Sdk.Android.TorvilioBanner p0)
		{
			// The field is copied to a local first, so a handler removed after the null check
			// cannot make the call throw on null.
			var __h = OnBannerClickedHandler;
			if (__h != null)
				__h (sender, new global::Com.Torvilio.Sdk.Android.BannerClickedEventArgs (p0));
		}

		public global::System.EventHandler<global::Com.Torvilio.Sdk.Android.BannerCollapsedEventArgs> OnBannerCollapsedHandler;
		public void OnBannerCollapsed (global::Com.Torvilio.Sdk.Android.TorvilioBanner p0)
		{
			var __h = OnBannerCollapsedHandler;
			if (__h != null)
				__h (sender, new global::Com.Torvilio.Sdk.Android.BannerCollapsedEventArgs (p0));
		}

		public global::System.EventHandler<global::Com.Torvilio.Sdk.Android.BannerExpandedEventArgs> OnBannerExpandedHandler;
		public void OnBannerExpanded (global::Com.Torvilio.Sdk.Android.TorvilioBanner p0)
		{
			var __h = OnBannerExpandedHandler;
			if (__h != null)
				__h (sender, new global::Com.Torvilio.Sdk.Android.BannerExpandedEventArgs (p0));
		}

		public global::System.EventHandler<global::Com.Torvilio.Sdk.Android.BannerLoadFailedEventArgs> OnBannerLoadFailedHandler;
		/// <summary>
		/// Both callback arguments go into one BannerLoadFailedEventArgs, in the same order.
		/// </summary>
		public void OnBannerLoadFailed (global::Com.Torvilio.Sdk.Android.TorvilioBanner p0, global::Com.Torvilio.Sdk.Android.TorvilioAdError p1)
		{
			var __h = OnBannerLoadFailedHandler;
			if (__h != null)
				__h (sender, new global::Com.Torvilio.Sdk.Android.BannerLoadFailedEventArgs (p0, p1));
		}

		public global::System.EventHandler<global::Com.Torvilio.Sdk.Android.BannerLoadedEventArgs> OnBannerLoadedHandler;
		public void OnBannerLoaded (global::Com.Torvilio.Sdk.Android.TorvilioBanner p0)
		{
			var __h = OnBannerLoadedHandler;
			if (__h != null)
				__h (sender, new global::Com.Torvilio.Sdk.Android.BannerLoadedEventArgs (p0));
		}

		/// <summary>
		/// True only when all five handler fields are null. value must not be null, since its
		/// fields are read directly.
		/// </summary>
		internal static bool __IsEmpty (ITorvilioBannerListenerImplementor value)
		{
			return value.OnBannerClickedHandler == null && value.OnBannerCollapsedHandler == null && value.OnBannerExpandedHandler == null && value.OnBannerLoadFailedHandler == null && value.OnBannerLoadedHandler == null;
		}
	}
}
