// Stand-in for Java.Lang types of Xamarin.Android: String, Class, Enum, JavaSystem, exceptions.
using System;
using System.Reflection;
using Android.Runtime;

namespace Java.Lang
{
    [Register("java/lang/CharSequence")]
    public interface ICharSequence : IJavaObject
    {
    }

    [Register("java/lang/String", DoNotGenerateAcw = true)]
    public sealed class String : Object, ICharSequence
    {
        readonly string value;

        public String(string value) : base(HandleTable.Add(value ?? ""), JniHandleOwnership.DoNotTransfer)
        {
            this.value = value ?? "";
        }

        public String(IntPtr handle, JniHandleOwnership transfer) : base(handle, transfer)
        {
            value = HandleTable.Target(handle) as string;
        }

        public override string ToString() => value;
    }

    [Register("java/lang/Class", DoNotGenerateAcw = true)]
    public sealed class Class : Object
    {
        readonly Type type;

        Class(Type type) { this.type = type; }

        public static Class FromType(Type type) => new Class(type);

        /// <summary>The Java class name: the [Register] name, else the managed full name.</summary>
        public string Name
        {
            get
            {
                var r = type.GetCustomAttribute<RegisterAttribute>(false);
                return r != null ? r.Name.Replace('/', '.') : type.FullName;
            }
        }

        public Reflect.Field GetDeclaredField(string name)
        {
            // This walks up the base types, so an inherited field is found too, unlike Java's
            // getDeclaredField, which looks only at the class itself and throws
            // NoSuchFieldException for a field declared in a superclass.
            for (var t = type; t != null; t = t.BaseType)
            {
                var f = t.GetField(name, BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly);
                if (f != null) return new Reflect.Field(f);
            }
            throw new NoSuchFieldException(name);
        }

        public override string ToString() => (type.IsInterface ? "interface " : "class ") + Name;
    }

    [Register("java/lang/Enum", DoNotGenerateAcw = true)]
    public abstract class Enum : Object
    {
        protected Enum(IntPtr handle, JniHandleOwnership transfer) : base(handle, transfer) { }
    }

    public static class JavaSystem
    {
        public static long CurrentTimeMillis() => DateTimeOffset.UtcNow.ToUnixTimeMilliseconds();
    }

    [Register("java/lang/Throwable", DoNotGenerateAcw = true)]
    public class Throwable : System.Exception, IJavaObject
    {
        public Throwable() { }
        public Throwable(string message) : base(message) { }
        public IntPtr Handle => HandleTable.Add(this);
        public void Dispose() { }
    }

    [Register("java/lang/Exception", DoNotGenerateAcw = true)]
    public class Exception : Throwable
    {
        public Exception() { }
        public Exception(string message) : base(message) { }
    }

    [Register("java/lang/RuntimeException", DoNotGenerateAcw = true)]
    public class RuntimeException : Exception
    {
        public RuntimeException(string message) : base(message) { }
    }

    [Register("java/lang/IllegalArgumentException", DoNotGenerateAcw = true)]
    public class IllegalArgumentException : RuntimeException
    {
        public IllegalArgumentException(string message) : base(message) { }
    }

    [Register("java/lang/IllegalStateException", DoNotGenerateAcw = true)]
    public class IllegalStateException : RuntimeException
    {
        public IllegalStateException(string message) : base(message) { }
    }

    [Register("java/lang/InstantiationException", DoNotGenerateAcw = true)]
    public class InstantiationException : Exception
    {
        public InstantiationException(string message) : base(message) { }
    }

    [Register("java/lang/ClassCastException", DoNotGenerateAcw = true)]
    public class ClassCastException : RuntimeException
    {
        public ClassCastException(string message) : base(message) { }
    }

    [Register("java/lang/NullPointerException", DoNotGenerateAcw = true)]
    public class NullPointerException : RuntimeException
    {
        public NullPointerException() : base(null) { }
        public NullPointerException(string message) : base(message) { }
    }

    [Register("java/lang/NoSuchFieldError", DoNotGenerateAcw = true)]
    public class NoSuchFieldError : Throwable
    {
        public NoSuchFieldError(string message) : base(message) { }
    }

    [Register("java/lang/AbstractMethodError", DoNotGenerateAcw = true)]
    public class AbstractMethodError : Throwable
    {
        public AbstractMethodError(string message) : base(message) { }
    }

    [Register("java/lang/NoSuchFieldException", DoNotGenerateAcw = true)]
    public class NoSuchFieldException : Exception
    {
        public NoSuchFieldException(string message) : base(message) { }
    }

    [Register("java/lang/NoSuchMethodError", DoNotGenerateAcw = true)]
    public class NoSuchMethodError : Throwable
    {
        public NoSuchMethodError(string message) : base(message) { }
    }

    [Register("java/lang/NoClassDefFoundError", DoNotGenerateAcw = true)]
    public class NoClassDefFoundError : Throwable
    {
        public NoClassDefFoundError(string message) : base(message) { }
    }
}

namespace Java.Lang.Reflect
{
    [Register("java/lang/reflect/Field", DoNotGenerateAcw = true)]
    public sealed class Field : Java.Lang.Object
    {
        readonly FieldInfo field;

        internal Field(FieldInfo field) { this.field = field; }

        public bool Accessible { get; set; }

        /// <summary>
        /// The value is set whatever Accessible holds, unlike Java, where setBoolean on a private
        /// field throws IllegalAccessException until setAccessible(true) has been called.
        /// </summary>
        public void SetBoolean(Java.Lang.Object obj, bool value)
        {
            field.SetValue(obj, value);
        }
    }
}
