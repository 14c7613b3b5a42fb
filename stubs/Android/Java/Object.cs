// Stand-in for Java.Lang.Object of Xamarin.Android: a managed peer of a "Java object" in the
// JNI stand-in's handle table.
using System;
using Android.Runtime;

namespace Java.Lang
{
    [Register("java/lang/Object", DoNotGenerateAcw = true)]
    public partial class Object : IJavaObject, IDisposable
    {
        IntPtr handle;

        /// <summary>A managed object made with no Java class behind it is its own Java object.</summary>
        public Object()
        {
            handle = HandleTable.Add(this);
        }

        public Object(IntPtr handle, JniHandleOwnership transfer)
        {
            if (handle != IntPtr.Zero)
                SetHandle(handle, transfer);
        }

        public IntPtr Handle => handle;

        protected void SetHandle(IntPtr value, JniHandleOwnership transfer)
        {
            handle = value;
            if (value != IntPtr.Zero)
                HandleTable.SetPeer(value, this);
        }

        static readonly Java.Interop.JniPeerMembers _members = new XAPeerMembers("java/lang/Object", typeof(Object));

        public virtual Java.Interop.JniPeerMembers JniPeerMembers => _members;
        protected virtual IntPtr ThresholdClass => JniPeerMembers.JniPeerType.PeerReference.Handle;
        protected virtual Type ThresholdType => JniPeerMembers.ManagedPeerType;

        /// <summary>The managed peer of a Java object: the existing one, else one made through the
        /// (IntPtr, JniHandleOwnership) constructor of its binding (an interface's Invoker).</summary>
        public static T GetObject<T>(IntPtr handle, JniHandleOwnership transfer) where T : class, IJavaObject
            => (T)Java.Interop.JavaVM.GetObject(handle, typeof(T));

        public static T GetObject<T>(IntPtr jnienv, IntPtr handle, JniHandleOwnership transfer) where T : class, IJavaObject
            => GetObject<T>(handle, transfer);

        public static Object GetObject(IntPtr handle, JniHandleOwnership transfer, Type type)
            => (Object)Java.Interop.JavaVM.GetObject(handle, type);

        public Class Class => Class.FromType(GetType());

        /// <summary>Java's toString: the Java-side object's own text, else CLASS@HASH.</summary>
        public override string ToString()
        {
            var target = HandleTable.Target(handle);
            if (target != null && target != (object)this) return target.ToString();
            return Class.Name + "@" + GetHashCode().ToString("x");
        }

        public void Dispose()
        {
            Dispose(true);
        }

        protected virtual void Dispose(bool disposing) { }
    }
}

namespace Android.Runtime
{
    public static class Extensions
    {
        /// <summary>Casts a peer to another managed type, as Xamarin's JavaCast does.</summary>
        public static TResult JavaCast<TResult>(this IJavaObject instance) where TResult : class, IJavaObject
        {
            return instance == null ? null : (TResult)instance;
        }
    }
}
