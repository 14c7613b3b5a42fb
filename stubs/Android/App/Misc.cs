// Stand-in for Android.Util.Log, Android.Net connectivity, Android.Runtime.ResourceDesignerAttribute
// and the namespaces the app names without using (Android.Media, Android.Database.Sqlite).
using System;
using Android.Runtime;

namespace Android.Util
{
    /// <summary>Writes to standard error, as logcat would keep it apart from the screen.</summary>
    public static class Log
    {
        public static int Error(string tag, string msg) => Write("E", tag, msg);
        public static int Info(string tag, string msg) => Write("I", tag, msg);

        static int Write(string level, string tag, string msg)
        {
            Console.Error.WriteLine(level + "/" + tag + ": " + msg);
            return 0;
        }
    }
}

namespace Android.Net
{
    [Register("android/net/ConnectivityManager", DoNotGenerateAcw = true)]
    public class ConnectivityManager : Java.Lang.Object
    {
        internal ConnectivityManager() { }

        /// <summary>The network in use, or null when the device is offline.</summary>
        public virtual NetworkInfo ActiveNetworkInfo => Android.App.DeviceHost.Online ? new NetworkInfo() : null;
    }

    [Register("android/net/NetworkInfo", DoNotGenerateAcw = true)]
    public class NetworkInfo : Java.Lang.Object
    {
        internal NetworkInfo() { }

        public virtual bool IsConnected => true;
    }
}

namespace Android.Runtime
{
    /// <summary>Names the app's Resource class.</summary>
    [AttributeUsage(AttributeTargets.Assembly, AllowMultiple = true)]
    public sealed class ResourceDesignerAttribute : Attribute
    {
        public ResourceDesignerAttribute(string fullName) { FullName = fullName; }
        public string FullName { get; }
        public bool IsApplication { get; set; }
    }
}

namespace Android.Media
{
    /// <summary>Placeholder: the app names this namespace but uses none of it.</summary>
    public sealed class MediaPlayer : Java.Lang.Object { }
}

namespace Android.Database.Sqlite
{
    /// <summary>Placeholder: the app names this namespace but uses none of it.</summary>
    public sealed class SQLiteDatabase : Java.Lang.Object { }
}
