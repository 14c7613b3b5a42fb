// Stand-in for Android.OS of Xamarin.Android: Bundle, PersistableBundle, IBinder, Handler.
using Android.Runtime;

namespace Android.OS
{
    [Register("android/os/BaseBundle", DoNotGenerateAcw = true)]
    public class BaseBundle : Java.Lang.Object
    {
    }

    /// <summary>
    /// Bundle has no members here; Android's stores typed values by key.
    /// </summary>
    [Register("android/os/Bundle", DoNotGenerateAcw = true)]
    public sealed class Bundle : BaseBundle
    {
    }

    [Register("android/os/PersistableBundle", DoNotGenerateAcw = true)]
    public sealed class PersistableBundle : BaseBundle
    {
    }

    [Register("android/os/IBinder", "", "Android.OS.IBinderInvoker")]
    public interface IBinder : IJavaObject
    {
    }

    [Register("android/os/Handler", DoNotGenerateAcw = true)]
    public class Handler : Java.Lang.Object
    {
    }
}
