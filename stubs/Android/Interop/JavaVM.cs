// Stand-in for the Java VM behind Xamarin's JNI layer: Java classes are the Java-side stand-in
// classes marked [JniTypeSignature] (stubs/Torvilio), host classes ([Register]) and generated
// callable wrappers (mono/...); calls are found by JNI name and signature and run by reflection.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using Android.Runtime;

namespace Java.Interop
{
    public static class JavaVM
    {
        internal sealed class JniClass
        {
            public string Name;
            public Type JavaType;                       // Java-side stand-in class, if any
            public Type ManagedType;                    // else: the managed type whose objects are this class
            public Type[] Interfaces = Type.EmptyTypes; // Java-side interfaces of a callable wrapper (mono/...)
            public readonly Dictionary<string, MethodInfo> Methods = new Dictionary<string, MethodInfo>();

            public bool IsInstance(object o) =>
                Name == "java/lang/Object" || (JavaType ?? ManagedType)?.IsInstanceOfType(o) == true;

            public IEnumerable<Type> SearchTypes()
            {
                // java/lang/Object, java/lang/String and any class without a Java-side type or
                // callable-wrapper interfaces expose no methods here, so a required call on them
                // throws NoSuchMethodError, unlike Java.
                if (JavaType == null) return Interfaces;
                var types = new List<Type>();
                for (var t = JavaType; t != null; t = t.BaseType) types.Add(t);
                types.AddRange(JavaType.GetInterfaces());
                return types;
            }
        }

        /// <summary>The Java object of a callable wrapper: forwards each Java call to the managed peer.</summary>
        internal class Forwarder : DispatchProxy
        {
            internal JniClass Class;
            protected override object Invoke(MethodInfo method, object[] args) => Forward(this, method, args);
        }

        internal sealed class JniMethod { public MethodInfo Method; public string Signature; }

        static readonly object gate = new object();
        static readonly HashSet<Assembly> scanned = new HashSet<Assembly>();
        static readonly Dictionary<string, Type> javaTypes = new Dictionary<string, Type>();
        static readonly Dictionary<string, List<Type>> registered = new Dictionary<string, List<Type>>();
        static readonly Dictionary<string, JniClass> classes = new Dictionary<string, JniClass>();

        // ---- for the Java side ----

        /// <summary>The managed type bound to a Java class (as Java code names a class with X.class).</summary>
        public static Type ManagedTypeOf(string jniName)
        {
            FindClass(jniName);
            lock (gate)
                return registered.TryGetValue(jniName, out var l) ? l.FirstOrDefault(t => !t.IsInterface && !t.Name.EndsWith("Invoker")) : null;
        }

        /// <summary>The managed peer of a Java object (made through its binding type if it has none yet).</summary>
        public static T PeerOf<T>(object javaObject) where T : class, IJavaObject
            => (T)(object)GetObject(HandleTable.Add(javaObject), typeof(T));

        // ---- classes ----

        /// <summary>Indexes the Java classes and registered types of assemblies not seen yet.</summary>
        static void Scan()
        {
            bool more = true;
            // Unlike a JVM, classes come only from .NET types in loaded assemblies; a pass repeats
            // while it finds new ones, since loading an embedded Java library adds assemblies.
            while (more)
            {
                more = false;
                foreach (var asm in AppDomain.CurrentDomain.GetAssemblies())
                    more |= Scan(asm);
            }
        }

        static bool Scan(Assembly asm)
        {
            lock (gate) { if (!scanned.Add(asm)) return false; }
            var n = asm.GetName().Name;
            if (asm.IsDynamic || n.StartsWith("System") || n.StartsWith("Microsoft") || n.StartsWith("xunit") || n == "netstandard" || n == "mscorlib") return false;
            // A binding project embeds its Java library: load it from beside the binding.
            foreach (var md in asm.GetCustomAttributes<AssemblyMetadataAttribute>().Where(a => a.Key == "JavaLibrary"))
                if (!AppDomain.CurrentDomain.GetAssemblies().Any(a => a.GetName().Name == md.Value))
                    Assembly.LoadFrom(Path.Combine(Path.GetDirectoryName(asm.Location), md.Value + ".dll"));
            Type[] types;
            try { types = asm.GetTypes(); } catch (ReflectionTypeLoadException e) { types = e.Types.Where(t => t != null).ToArray(); }
            lock (gate)
                foreach (var t in types)
                {
                    var sig = t.GetCustomAttribute<JniTypeSignatureAttribute>(false);
                    if (sig != null) javaTypes[sig.SimpleReference] = t;
                    var reg = t.GetCustomAttribute<RegisterAttribute>(false);
                    if (reg != null)
                    {
                        if (!registered.TryGetValue(reg.Name, out var l)) registered[reg.Name] = l = new List<Type>();
                        l.Add(t);
                    }
                }
            return true;
        }

        /// <summary>The class of that JNI name; an unknown name throws NoClassDefFoundError, as Java does.</summary>
        internal static JniClass FindClass(string name)
        {
            lock (gate) if (classes.TryGetValue(name, out var c)) return c;
            Scan();
            var cls = MakeClass(name);
            if (cls == null) throw new Java.Lang.NoClassDefFoundError(name);
            lock (gate) return classes.TryGetValue(name, out var c) ? c : classes[name] = cls;
        }

        static JniClass MakeClass(string name)
        {
            // Only java/lang/Object and java/lang/String are built in; any other java/... class
            // must come from a marked or registered type, else NoClassDefFoundError.
            if (name == "java/lang/Object") return new JniClass { Name = name, ManagedType = typeof(object) };
            if (name == "java/lang/String") return new JniClass { Name = name, ManagedType = typeof(string) };
            lock (gate)
            {
                if (javaTypes.TryGetValue(name, out var jt)) return new JniClass { Name = name, JavaType = jt };
                if (!registered.TryGetValue(name, out var l)) return null;
                var acw = l.FirstOrDefault(t => !t.GetCustomAttribute<RegisterAttribute>(false).DoNotGenerateAcw);
                var cls = new JniClass { Name = name, ManagedType = acw ?? l[0] };
                if (acw != null)
                    cls.Interfaces = acw.GetInterfaces()
                        .Select(i => i.GetCustomAttribute<RegisterAttribute>(false)?.Name)
                        .Where(n => n != null && javaTypes.ContainsKey(n)).Select(n => javaTypes[n]).ToArray();
                return cls;
            }
        }

        internal static JniClass ClassOf(object target)
        {
            switch (target)
            {
                case string _: return FindClass("java/lang/String");
                case Forwarder f: return f.Class;
            }
            for (var t = target.GetType(); t != null; t = t.BaseType)
            {
                var name = t.GetCustomAttribute<JniTypeSignatureAttribute>(false)?.SimpleReference ?? t.GetCustomAttribute<RegisterAttribute>(false)?.Name;
                if (name != null) return FindClass(name);
            }
            return FindClass("java/lang/Object");
        }

        static bool IsJavaSide(object target)
        {
            if (target is Forwarder) return true;
            for (var t = target.GetType(); t != null; t = t.BaseType)
                if (t.IsDefined(typeof(JniTypeSignatureAttribute), false)) return true;
            return false;
        }

        /// <summary>The class of the Java object made for TYPE: the first [Register] up its bases.</summary>
        internal static JniClass ClassForManaged(Type type, JniClass fallback)
        {
            for (var t = type; t != null; t = t.BaseType)
            {
                var reg = t.GetCustomAttribute<RegisterAttribute>(false);
                if (reg != null) return FindClass(reg.Name);
            }
            return fallback;
        }

        // ---- objects ----

        internal static IntPtr Allocate(JniClass cls)
        {
            if (cls.JavaType != null)
            {
                if (cls.JavaType.IsAbstract) throw new Java.Lang.InstantiationException(cls.Name);
                return HandleTable.Add(RuntimeHelpers.GetUninitializedObject(cls.JavaType));
            }
            // A class with neither a Java-side type nor a Java-side interface cannot be
            // instantiated here, even when concrete, unlike Java.
            if (cls.Interfaces.Length == 0) throw new Java.Lang.InstantiationException(cls.Name);
            var f = (Forwarder)DispatchProxy.Create(cls.Interfaces[0], typeof(Forwarder));
            f.Class = cls;
            return HandleTable.Add(f);
        }

        /// <summary>Runs the Java constructor of SIGNATURE on an allocated object.</summary>
        internal static void Construct(IntPtr handle, string signature, object[] args)
        {
            var target = HandleTable.Target(handle);
            // A callable wrapper's object runs no constructor here.
            if (target is Forwarder) return;
            var ctor = target.GetType().GetConstructors().FirstOrDefault(c => Matches(signature, c))
                ?? throw new Java.Lang.NoSuchMethodError("<init>" + signature);
            Invoke(ctor, target, args);
        }

        internal static object GetObject(IntPtr handle, Type type)
        {
            if (handle == IntPtr.Zero) return null;
            var peer = HandleTable.Peer(handle);
            // Unlike Xamarin's GetObject, a Java object already of the requested type is returned
            // itself, not wrapped in a peer; a string request gives the Java string or null.
            if (peer != null && type.IsInstanceOfType(peer)) return peer;
            var target = HandleTable.Target(handle) ?? throw new ArgumentException("Not a Java object handle: " + handle);
            if (type == typeof(string)) return target as string;
            if (type.IsInstanceOfType(target)) return target;
            var make = PeerType(target, type);
            try
            {
                return Activator.CreateInstance(make, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null,
                    new object[] { handle, JniHandleOwnership.DoNotTransfer }, null);
            }
            catch (TargetInvocationException e) { ExceptionDispatchInfo.Capture(e.InnerException).Throw(); throw; }
        }

        /// <summary>The managed type to wrap TARGET as TYPE: an interface's Invoker (named by its
        /// [Register]); else the binding of TARGET's Java class, else TYPE (its Invoker if abstract).</summary>
        static Type PeerType(object target, Type type)
        {
            if (type.IsInterface)
                return type.Assembly.GetType(type.GetCustomAttribute<RegisterAttribute>(false)?.Connector ?? "")
                    ?? throw new Java.Lang.ClassCastException(type.FullName);
            for (var t = target.GetType(); t != null; t = t.BaseType)
            {
                var name = t.GetCustomAttribute<JniTypeSignatureAttribute>(false)?.SimpleReference;
                List<Type> l = null;
                lock (gate) if (name == null || !registered.TryGetValue(name, out l)) continue;
                var m = l.Where(c => c.IsClass && !c.IsAbstract && type.IsAssignableFrom(c)).OrderBy(c => c.Name.EndsWith("Invoker")).FirstOrDefault();
                if (m != null) return m;
            }
            return type.IsAbstract ? type.Assembly.GetType(type.FullName + "Invoker") : type;
        }

        // ---- calls ----

        internal static string Descriptor(Type t)
        {
            if (t == typeof(void)) return "V";
            if (t == typeof(bool)) return "Z";
            if (t == typeof(sbyte) || t == typeof(byte)) return "B";
            if (t == typeof(char)) return "C";
            if (t == typeof(short)) return "S";
            if (t == typeof(int)) return "I";
            if (t == typeof(long)) return "J";
            if (t == typeof(float)) return "F";
            if (t == typeof(double)) return "D";
            if (t == typeof(string)) return "Ljava/lang/String;";
            if (t.IsArray) { var e = Descriptor(t.GetElementType()); return e == null ? null : "[" + e; }
            var name = t.GetCustomAttribute<JniTypeSignatureAttribute>(false)?.SimpleReference ?? t.GetCustomAttribute<RegisterAttribute>(false)?.Name;
            return name == null ? null : "L" + name + ";";
        }

        internal static List<string> ParseSignature(string sig, out string ret)
        {
            var list = new List<string>();
            int i = 1;
            while (sig[i] != ')')
            {
                int start = i;
                while (sig[i] == '[') i++;
                i = sig[i] == 'L' ? sig.IndexOf(';', i) + 1 : i + 1;
                list.Add(sig.Substring(start, i - start));
            }
            ret = sig.Substring(i + 1);
            return list;
        }

        static bool Same(string jni, Type t)
        {
            var d = Descriptor(t);
            return d == null ? jni[0] == 'L' || jni[0] == '[' : d == jni;
        }

        /// <summary>Whether METHOD has the JNI signature SIG (a type without a Java name takes any object).</summary>
        internal static bool Matches(string sig, MethodBase method)
        {
            var ps = ParseSignature(sig, out var ret);
            var mp = method.GetParameters();
            if (mp.Length != ps.Count) return false;
            for (int i = 0; i < mp.Length; i++) if (!Same(ps[i], mp[i].ParameterType)) return false;
            return method is ConstructorInfo || Same(ret, ((MethodInfo)method).ReturnType);
        }

        internal static MethodInfo FindMethod(JniClass cls, string name, string sig, bool isStatic, bool required = true)
        {
            string key = (isStatic ? "static " : "") + name + sig;
            lock (cls.Methods) if (cls.Methods.TryGetValue(key, out var m)) return m;
            var flags = BindingFlags.Public | BindingFlags.DeclaredOnly | (isStatic ? BindingFlags.Static : BindingFlags.Instance);
            // Only public methods are found, on the most derived type first; JNI also finds
            // non-public ones.
            var found = cls.SearchTypes().SelectMany(t => t.GetMethods(flags)).FirstOrDefault(mi => mi.Name == name && Matches(sig, mi));
            if (found == null)
                return required ? throw new Java.Lang.NoSuchMethodError(cls.Name.Replace('/', '.') + "." + name + sig) : null;
            lock (cls.Methods) cls.Methods[key] = found;
            return found;
        }

        internal static unsafe object[] Args(string sig, JniArgumentValue* p)
        {
            var ps = ParseSignature(sig, out _);
            var args = new object[ps.Count];
            for (int i = 0; i < args.Length; i++)
                args[i] = ps[i][0] switch
                {
                    'Z' => p[i].z,
                    'B' => (sbyte)p[i].i,
                    'C' => (char)p[i].i,
                    'S' => (short)p[i].i,
                    'I' => p[i].i,
                    'J' => p[i].j,
                    'F' => p[i].f,
                    'D' => p[i].d,
                    _ => HandleTable.Target(p[i].l),
                };
            return args;
        }

        static object Invoke(MethodBase m, object target, object[] args)
        {
            try { return m.Invoke(target, args); }
            catch (TargetInvocationException e) { ExceptionDispatchInfo.Capture(e.InnerException).Throw(); throw; }
        }

        /// <summary>A Java result as JNI gives it: a primitive, or the handle of an object.</summary>
        static object ToJni(object result, Type type)
        {
            if (type == typeof(void)) return null;
            if (type.IsPrimitive) return result;
            return HandleTable.Add(result);
        }

        internal static object CallInstance(IntPtr self, string name, string sig, object[] args)
        {
            var target = HandleTable.Target(self) ?? throw new Java.Lang.NullPointerException(name);
            var m = FindMethod(ClassOf(target), name, sig, false);
            return ToJni(Invoke(m, target, args), m.ReturnType);
        }

        internal static object CallStatic(JniClass cls, string name, string sig, object[] args)
        {
            var m = FindMethod(cls, name, sig, true);
            return ToJni(Invoke(m, null, args), m.ReturnType);
        }

        internal static object CallMethod(IntPtr self, IntPtr methodId, object[] args)
        {
            var target = HandleTable.Target(self) ?? throw new Java.Lang.NullPointerException();
            var m = ((JniMethod)HandleTable.Target(methodId)).Method;
            return ToJni(Invoke(m, target, args), m.ReturnType);
        }

        internal static object GetStaticField(JniClass cls, string name)
        {
            // Static fields exist only as public static fields of a Java-side type; any other
            // class throws NoSuchFieldError for every field.
            var f = cls.JavaType?.GetField(name, BindingFlags.Public | BindingFlags.Static)
                ?? throw new Java.Lang.NoSuchFieldError(cls.Name.Replace('/', '.') + "." + name);
            return ToJni(f.GetValue(null), f.FieldType);
        }

        /// <summary>
        /// A Java call on a callable wrapper's object: the managed interface method with that
        /// [Register(name, signature, connector)] is reached through the connector's handler, as
        /// Xamarin's registered natives are.
        /// </summary>
        static object Forward(Forwarder self, MethodInfo javaMethod, object[] args)
        {
            var handle = HandleTable.Add(self);
            var peer = HandleTable.Peer(handle) ?? throw new Java.Lang.RuntimeException("No managed peer for " + self.Class.Name);
            var reg = peer.GetType().GetInterfaces().SelectMany(i => i.GetMethods())
                .Select(m => m.GetCustomAttribute<RegisterAttribute>(false))
                .FirstOrDefault(r => r != null && r.Name == javaMethod.Name && r.Signature != null && Matches(r.Signature, javaMethod))
                ?? throw new Java.Lang.AbstractMethodError(self.Class.Name + "." + javaMethod.Name);
            var parts = reg.Connector.Split(':');
            var tn = parts[1].Split(',');
            // The connector's assembly must already be loaded; otherwise First throws
            // InvalidOperationException.
            var asm = AppDomain.CurrentDomain.GetAssemblies().First(a => a.GetName().Name == tn[1].Trim());
            var handler = (Delegate)asm.GetType(tn[0].Trim(), true)
                .GetMethod(parts[0], BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic).Invoke(null, null);
            var jargs = new object[args.Length + 2];
            // The JNIEnv argument is zero here, unlike a registered native call, which gets the
            // thread's JNIEnv.
            jargs[0] = IntPtr.Zero;
            jargs[1] = handle;
            for (int i = 0; i < args.Length; i++)
                jargs[i + 2] = args[i] == null || !args[i].GetType().IsPrimitive ? HandleTable.Add(args[i]) : args[i];
            object r;
            try { r = handler.DynamicInvoke(jargs); }
            catch (TargetInvocationException e) { ExceptionDispatchInfo.Capture(e.InnerException).Throw(); throw; }
            return javaMethod.ReturnType == typeof(void) || javaMethod.ReturnType.IsPrimitive ? r : HandleTable.Target((IntPtr)r);
        }

        /// <summary>Android.Runtime.JavaPeerBridge: the Java-side method of an activity or view, if it has one.</summary>
        internal static bool TryInvoke(Java.Lang.Object self, string name, string sig, object[] args)
        {
            var target = HandleTable.Target(self.Handle);
            if (target == null || target == (object)self || !IsJavaSide(target)) return false;
            var m = FindMethod(ClassOf(target), name, sig, false, required: false);
            if (m == null) return false;
            var ps = m.GetParameters();
            var a = new object[ps.Length];
            for (int i = 0; i < a.Length; i++)
                a[i] = args[i] is IJavaObject jo && !ps[i].ParameterType.IsInstanceOfType(jo) ? HandleTable.Target(jo.Handle) : args[i];
            Invoke(m, target, a);
            return true;
        }
    }
}
