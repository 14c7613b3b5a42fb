// Stand-in for Xamarin's Android.Runtime.JNIEnv, JValue and JNINativeWrapper, over the JNI
// stand-in (Java.Interop.JavaVM) and its handle table.
using System;
using System.Linq;
using System.Runtime.InteropServices;
using Java.Interop;

namespace Android.Runtime
{
    [StructLayout(LayoutKind.Explicit)]
    public struct JValue
    {
        [FieldOffset(0)] JniArgumentValue v;

        public JValue(bool value) { v = new JniArgumentValue(value); }
        public JValue(int value) { v = new JniArgumentValue(value); }
        public JValue(long value) { v = new JniArgumentValue(value); }
        public JValue(IntPtr value) { v = new JniArgumentValue(value); }
        public JValue(IJavaObject value) { v = new JniArgumentValue(value); }
    }

    public static class JNINativeWrapper
    {
        /// <summary>
        /// The delegate comes back unchanged, whereas Xamarin.Android wraps it in a handler that
        /// catches exceptions thrown by the callback.
        /// </summary>
        public static Delegate CreateDelegate(Delegate dlg) => dlg;
    }

    public static unsafe class JNIEnv
    {
        static object[] Args(string sig, JValue[] args)
        {
            fixed (JValue* p = args) return JavaVM.Args(sig, (JniArgumentValue*)p);
        }

        static object[] Args(IntPtr methodId, JValue* args)
            => JavaVM.Args(((JavaVM.JniMethod)HandleTable.Target(methodId)).Signature, (JniArgumentValue*)args);

        public static string GetString(IntPtr value, JniHandleOwnership transfer) => HandleTable.Target(value) as string;

        public static IntPtr NewString(string text) => HandleTable.Add(text);

        /// <summary>
        /// Deleting a reference does nothing here, and NewGlobalRef hands back the same handle,
        /// unlike JNI, where each global reference is a new reference that must be freed on its
        /// own.
        /// </summary>
        public static void DeleteLocalRef(IntPtr handle) { }
        public static void DeleteGlobalRef(IntPtr handle) { }
        public static IntPtr NewGlobalRef(IntPtr handle) => handle;

        public static IntPtr GetObjectClass(IntPtr handle) => HandleTable.Add(JavaVM.ClassOf(HandleTable.Target(handle)));

        public static bool IsInstanceOf(IntPtr handle, IntPtr klass)
            => ((JavaVM.JniClass)HandleTable.Target(klass)).IsInstance(HandleTable.Target(handle));

        public static string GetClassNameFromInstance(IntPtr handle) => JavaVM.ClassOf(HandleTable.Target(handle)).Name.Replace('/', '.');

        public static IntPtr GetMethodID(IntPtr klass, string name, string signature)
            => HandleTable.Add(new JavaVM.JniMethod { Method = JavaVM.FindMethod((JavaVM.JniClass)HandleTable.Target(klass), name, signature, false), Signature = signature });

        public static void CallVoidMethod(IntPtr self, IntPtr methodId) => JavaVM.CallMethod(self, methodId, Array.Empty<object>());
        public static void CallVoidMethod(IntPtr self, IntPtr methodId, JValue* args) => JavaVM.CallMethod(self, methodId, Args(methodId, args));
        public static bool CallBooleanMethod(IntPtr self, IntPtr methodId) => (bool)JavaVM.CallMethod(self, methodId, Array.Empty<object>());
        public static bool CallBooleanMethod(IntPtr self, IntPtr methodId, JValue* args) => (bool)JavaVM.CallMethod(self, methodId, Args(methodId, args));
        public static int CallIntMethod(IntPtr self, IntPtr methodId) => (int)JavaVM.CallMethod(self, methodId, Array.Empty<object>());
        public static IntPtr CallObjectMethod(IntPtr self, IntPtr methodId) => (IntPtr)JavaVM.CallMethod(self, methodId, Array.Empty<object>());

        /// <summary>A Java array as a managed array of ELEMENTTYPE (objects wrapped in their peers).</summary>
        public static Array GetArray(IntPtr array_ptr, JniHandleOwnership transfer, Type elementType)
        {
            if (HandleTable.Target(array_ptr) is not Array src) return null;
            var a = Array.CreateInstance(elementType, src.Length);
            for (int i = 0; i < src.Length; i++)
            {
                var e = src.GetValue(i);
                a.SetValue(e == null || e.GetType().IsPrimitive || e is string ? e : JavaVM.GetObject(HandleTable.Add(e), elementType), i);
            }
            return a;
        }

        /// <summary>Allocates an object of the Java class JNICLASSNAME; FinishCreateInstance runs its constructor.</summary>
        public static IntPtr StartCreateInstance(string jniClassName, string constructorSignature, params JValue[] constructorParameters)
            => JavaVM.Allocate(JavaVM.FindClass(jniClassName));

        public static void FinishCreateInstance(IntPtr instance, string constructorSignature, params JValue[] constructorParameters)
            => JavaVM.Construct(instance, constructorSignature, Args(constructorSignature, constructorParameters));
    }
}
