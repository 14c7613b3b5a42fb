// Stand-in for the Xamarin.Android runtime core (Android.Runtime): handles, ownership, Register.
using System;
using System.Collections.Generic;

namespace Android.Runtime
{
    public enum JniHandleOwnership { DoNotTransfer = 0, TransferLocalRef = 1, TransferGlobalRef = 2 }

    public interface IJavaObject : IDisposable
    {
        IntPtr Handle { get; }
    }

    [AttributeUsage(AttributeTargets.All, AllowMultiple = false)]
    public sealed class RegisterAttribute : Attribute
    {
        public RegisterAttribute(string name) { Name = name; }
        public RegisterAttribute(string name, string signature, string connector) { Name = name; Signature = signature; Connector = connector; }
        public string Name { get; }
        public string Signature { get; set; }
        public string Connector { get; set; }
        public bool DoNotGenerateAcw { get; set; }
        public int ApiSince { get; set; }
    }

    /// <summary>
    /// The handle table of the JNI stand-in: each handle names one "Java object" (a Java-side
    /// stand-in instance, a string, an array, or a managed object that is its own Java object)
    /// and, once known, its managed peer.
    /// </summary>
    public static class HandleTable
    {
        class Entry { public object Target; public Java.Lang.Object Peer; }
        static readonly Dictionary<IntPtr, Entry> entries = new Dictionary<IntPtr, Entry>();
        static readonly Dictionary<object, IntPtr> byTarget = new Dictionary<object, IntPtr>(ReferenceEqualityComparer.Instance);
        static long next = 0x1000;

        /// <summary>The handle of a Java object, made on first sight.</summary>
        public static IntPtr Add(object target)
        {
            if (target == null) return IntPtr.Zero;
            lock (entries)
            {
                if (byTarget.TryGetValue(target, out var h)) return h;
                h = new IntPtr(next += 8);
                entries[h] = new Entry { Target = target, Peer = target as Java.Lang.Object };
                byTarget[target] = h;
                return h;
            }
        }

        public static object Target(IntPtr handle)
        {
            lock (entries) return entries.TryGetValue(handle, out var e) ? e.Target : null;
        }

        public static Java.Lang.Object Peer(IntPtr handle)
        {
            lock (entries) return entries.TryGetValue(handle, out var e) ? e.Peer : null;
        }

        public static void SetPeer(IntPtr handle, Java.Lang.Object peer)
        {
            lock (entries) if (entries.TryGetValue(handle, out var e)) e.Peer = peer;
        }
    }
}
