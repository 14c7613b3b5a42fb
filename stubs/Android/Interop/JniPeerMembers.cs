// Stand-in for Java.Interop's JniPeerMembers (and Xamarin's XAPeerMembers): member calls by
// "name.signature" on the "Java object" behind a peer, resolved by the JNI stand-in (JavaVM).
using System;
using System.Runtime.InteropServices;
using Android.Runtime;

namespace Java.Interop
{
    /// <summary>Marks a Java-side stand-in class (e.g. stubs/Torvilio) with its JNI class name.</summary>
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Interface, AllowMultiple = false, Inherited = false)]
    public sealed class JniTypeSignatureAttribute : Attribute
    {
        public JniTypeSignatureAttribute(string simpleReference) { SimpleReference = simpleReference; }
        public string SimpleReference { get; }
    }

    public struct JniObjectReference
    {
        public JniObjectReference(IntPtr handle) { Handle = handle; }
        public IntPtr Handle { get; }
    }

    /// <summary>One JNI argument slot (jvalue).</summary>
    [StructLayout(LayoutKind.Explicit)]
    public struct JniArgumentValue
    {
        /// <summary>
        /// Bytes, chars and shorts have no slot or constructor here, unlike Java.Interop's struct;
        /// they must go as int, and Args narrows them by the signature.
        /// </summary>
        [FieldOffset(0)] internal bool z;
        [FieldOffset(0)] internal int i;
        [FieldOffset(0)] internal long j;
        [FieldOffset(0)] internal float f;
        [FieldOffset(0)] internal double d;
        [FieldOffset(0)] internal IntPtr l;

        public JniArgumentValue(bool value) : this() { z = value; }
        public JniArgumentValue(int value) : this() { i = value; }
        public JniArgumentValue(long value) : this() { j = value; }
        public JniArgumentValue(float value) : this() { f = value; }
        public JniArgumentValue(double value) : this() { d = value; }
        public JniArgumentValue(IntPtr value) : this() { l = value; }
        public JniArgumentValue(IJavaObject value) : this() { l = value == null ? IntPtr.Zero : value.Handle; }
    }

    public sealed class JniType
    {
        internal JniType(JavaVM.JniClass cls) { Class = cls; PeerReference = new JniObjectReference(HandleTable.Add(cls)); }
        internal JavaVM.JniClass Class { get; }
        public JniObjectReference PeerReference { get; }
    }

    public class JniPeerMembers
    {
        readonly string name;
        JniType type;

        public JniPeerMembers(string jniPeerTypeName, Type managedPeerType)
        {
            name = jniPeerTypeName;
            ManagedPeerType = managedPeerType;
            InstanceMethods = new JniInstanceMethods(this);
            StaticMethods = new JniStaticMethods(this);
            StaticFields = new JniStaticFields(this);
        }

        /// <summary>The Java class, found on first use (unknown name: NoClassDefFoundError).</summary>
        public JniType JniPeerType => type ??= new JniType(JavaVM.FindClass(name));
        public Type ManagedPeerType { get; }
        public JniInstanceMethods InstanceMethods { get; }
        public JniStaticMethods StaticMethods { get; }
        public JniStaticFields StaticFields { get; }

        public sealed unsafe class JniInstanceMethods
        {
            readonly JniPeerMembers members;
            internal JniInstanceMethods(JniPeerMembers members) { this.members = members; }

            /// <summary>Allocates the Java object of the class that TYPE's [Register] names; its constructor runs in FinishCreateInstance.</summary>
            public JniObjectReference StartCreateInstance(string constructorSignature, Type declaringType, JniArgumentValue* parameters)
                => new JniObjectReference(JavaVM.Allocate(JavaVM.ClassForManaged(declaringType, members.JniPeerType.Class)));

            public void FinishCreateInstance(string constructorSignature, IJavaObject self, JniArgumentValue* parameters)
                => JavaVM.Construct(self.Handle, constructorSignature, JavaVM.Args(constructorSignature, parameters));

            object Call(string encodedMember, IJavaObject self, JniArgumentValue* parameters)
            {
                // Abstract and virtual variants behave alike here: the method is looked up on the
                // class of the object behind self, so none becomes a nonvirtual call on the
                // declaring class as Java.Interop makes for a managed subclass.
                int dot = encodedMember.IndexOf('.');
                string sig = encodedMember.Substring(dot + 1);
                return JavaVM.CallInstance(self.Handle, encodedMember.Substring(0, dot), sig, JavaVM.Args(sig, parameters));
            }

            public void InvokeAbstractVoidMethod(string encodedMember, IJavaObject self, JniArgumentValue* parameters) => Call(encodedMember, self, parameters);
            public void InvokeVirtualVoidMethod(string encodedMember, IJavaObject self, JniArgumentValue* parameters) => Call(encodedMember, self, parameters);
            public bool InvokeAbstractBooleanMethod(string encodedMember, IJavaObject self, JniArgumentValue* parameters) => (bool)Call(encodedMember, self, parameters);
            public bool InvokeVirtualBooleanMethod(string encodedMember, IJavaObject self, JniArgumentValue* parameters) => (bool)Call(encodedMember, self, parameters);
            public int InvokeAbstractInt32Method(string encodedMember, IJavaObject self, JniArgumentValue* parameters) => (int)Call(encodedMember, self, parameters);
            public int InvokeVirtualInt32Method(string encodedMember, IJavaObject self, JniArgumentValue* parameters) => (int)Call(encodedMember, self, parameters);
            public JniObjectReference InvokeAbstractObjectMethod(string encodedMember, IJavaObject self, JniArgumentValue* parameters) => new JniObjectReference((IntPtr)Call(encodedMember, self, parameters));
            public JniObjectReference InvokeVirtualObjectMethod(string encodedMember, IJavaObject self, JniArgumentValue* parameters) => new JniObjectReference((IntPtr)Call(encodedMember, self, parameters));
        }

        public sealed unsafe class JniStaticMethods
        {
            readonly JniPeerMembers members;
            internal JniStaticMethods(JniPeerMembers members) { this.members = members; }

            object Call(string encodedMember, JniArgumentValue* parameters)
            {
                int dot = encodedMember.IndexOf('.');
                string sig = encodedMember.Substring(dot + 1);
                return JavaVM.CallStatic(members.JniPeerType.Class, encodedMember.Substring(0, dot), sig, JavaVM.Args(sig, parameters));
            }

            public void InvokeVoidMethod(string encodedMember, JniArgumentValue* parameters) => Call(encodedMember, parameters);
            public bool InvokeBooleanMethod(string encodedMember, JniArgumentValue* parameters) => (bool)Call(encodedMember, parameters);
            public int InvokeInt32Method(string encodedMember, JniArgumentValue* parameters) => (int)Call(encodedMember, parameters);
            public JniObjectReference InvokeObjectMethod(string encodedMember, JniArgumentValue* parameters) => new JniObjectReference((IntPtr)Call(encodedMember, parameters));
        }

        public sealed class JniStaticFields
        {
            readonly JniPeerMembers members;
            internal JniStaticFields(JniPeerMembers members) { this.members = members; }

            /// <summary>
            /// Only the field name before the dot is used; the type after it is ignored here,
            /// unlike Java.Interop, which looks the field up by name and type.
            /// </summary>
            public JniObjectReference GetObjectValue(string encodedMember)
                => new JniObjectReference((IntPtr)JavaVM.GetStaticField(members.JniPeerType.Class, encodedMember.Substring(0, encodedMember.IndexOf('.'))));
        }
    }
}

namespace Android.Runtime
{
    public class XAPeerMembers : Java.Interop.JniPeerMembers
    {
        public XAPeerMembers(string jniPeerTypeName, Type managedPeerType) : base(jniPeerTypeName, managedPeerType) { }
    }
}
