// Part of the JNI stand-in: lets the host's base lifecycle calls reach the Java-side class that
// an activity's [Register] names (as Android runs the Java super method).
using System;

namespace Android.Runtime
{
    internal static class JavaPeerBridge
    {
        /// <summary>
        /// Calls method NAME with JNI signature SIGNATURE on the Java-side object behind SELF when
        /// that object is an instance of a Java-side stand-in class; false when there is none.
        /// </summary>
        internal static bool TryInvoke(Java.Lang.Object self, string name, string signature, params object[] args)
            => Java.Interop.JavaVM.TryInvoke(self, name, signature, args);
    }
}
