// Stand-in for Android.Graphics, Android.Content.Res, Android.Text(.Method), Android.Util (units)
// and Android.Webkit of Xamarin.Android.
using System;
using System.Globalization;
using System.IO;
using System.Net;
using System.Text.RegularExpressions;
using Android.Content;
using Android.Runtime;
using Android.Views;

namespace Android.Graphics
{
    [Register("android/graphics/Bitmap", DoNotGenerateAcw = true)]
    public sealed class Bitmap : Java.Lang.Object
    {
        internal Bitmap() { }
    }

    [Register("android/graphics/BitmapFactory", DoNotGenerateAcw = true)]
    public class BitmapFactory : Java.Lang.Object
    {
        static readonly byte[] Png = { 0x89, 0x50, 0x4E, 0x47, 0x0D, 0x0A, 0x1A, 0x0A };
        static readonly byte[] Jpeg = { 0xFF, 0xD8, 0xFF };

        /// <summary>A bitmap for PNG or JPEG bytes; null for anything else, as Android's decoder gives.</summary>
        public static Bitmap DecodeByteArray(byte[] data, int offset, int length)
        {
            // A bad range throws a plain RuntimeException whose message names the Java exception,
            // not an ArrayIndexOutOfBoundsException.
            if (offset < 0 || length < 0 || offset + length > data.Length)
                throw new Java.Lang.RuntimeException("java.lang.ArrayIndexOutOfBoundsException");
            var bytes = new ReadOnlySpan<byte>(data, offset, length);
            // Only the PNG or JPEG signature is checked, so truncated data still gives a bitmap
            // where Android gives null, and GIF, WebP or BMP bytes give null though Android
            // decodes them.
            return bytes.StartsWith(Png) || bytes.StartsWith(Jpeg) ? new Bitmap() : null;
        }
    }

    public struct Color
    {
        readonly int argb;

        public Color(int argb) { this.argb = argb; }

        public static Color Blue => new Color(unchecked((int)0xFF0000FF));

        /// <summary>#RRGGBB or #AARRGGBB.</summary>
        public static Color ParseColor(string colorString)
        {
            // Color names such as red or gray are rejected here, though Android's parseColor
            // accepts them.
            if (colorString == null || colorString.Length < 1 || colorString[0] != '#'
                || (colorString.Length != 7 && colorString.Length != 9)
                || !uint.TryParse(colorString.Substring(1), NumberStyles.HexNumber, CultureInfo.InvariantCulture, out var v))
                throw new Java.Lang.IllegalArgumentException("Unknown color");
            if (colorString.Length == 7) v |= 0xFF000000;
            return new Color(unchecked((int)v));
        }

        public int ToArgb() => argb;

        public static implicit operator int(Color color) => color.argb;
    }

    [Flags]
    public enum PaintFlags
    {
        UnderlineText = 8,
    }
}

namespace Android.Content.Res
{
    [Register("android/content/res/ColorStateList", DoNotGenerateAcw = true)]
    public class ColorStateList : Java.Lang.Object
    {
        internal readonly int[][] States;
        internal readonly int[] Colors;

        public ColorStateList(int[][] states, int[] colors) { States = states; Colors = colors; }
    }
}

namespace Android.Text
{
    [Register("android/text/Html", DoNotGenerateAcw = true)]
    public class Html : Java.Lang.Object
    {
        /// <summary>The text of an HTML fragment (tags dropped, entities decoded).</summary>
        public static Java.Lang.ICharSequence FromHtml(string source)
        {
            // Only <br> becomes a line break. Android's FromHtml also returns styled spans and
            // breaks lines at paragraphs and other block tags.
            var text = Regex.Replace(source ?? "", "<br\\s*/?>", "\n", RegexOptions.IgnoreCase);
            text = Regex.Replace(text, "<[^>]*>", "");
            return new Java.Lang.String(WebUtility.HtmlDecode(text));
        }
    }
}

namespace Android.Text.Method
{
    [Register("android/text/method/MovementMethod", "", "Android.Text.Method.IMovementMethodInvoker")]
    public interface IMovementMethod : IJavaObject
    {
    }

    [Register("android/text/method/LinkMovementMethod", DoNotGenerateAcw = true)]
    public class LinkMovementMethod : Java.Lang.Object, IMovementMethod
    {
        static LinkMovementMethod instance;

        public static IMovementMethod Instance => instance ??= new LinkMovementMethod();
    }
}

namespace Android.Util
{
    public enum ComplexUnitType { Px = 0, Dip = 1, Sp = 2, Pt = 3, In = 4, Mm = 5 }
}

namespace Android.Webkit
{
    /// <summary>Records the URL and scale; an asset URL reads the app's bundled file.</summary>
    [Register("android/webkit/WebView", DoNotGenerateAcw = true)]
    public class WebView : ViewGroup
    {
        const string AssetPrefix = "file:///android_asset/";
        internal int Scale;
        /// <summary>The page text of an asset URL; null when the asset is missing or the URL is not an asset.</summary>
        internal string Page;

        public WebView(Context context) : base(context) { }
        protected WebView(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

        public virtual string Url { get; private set; }

        public virtual void LoadUrl(string url)
        {
            Url = url;
            Page = null;
            if (url != null && url.StartsWith(AssetPrefix))
            {
                var file = Path.Combine(AppResources.Folder, "Assets", url.Substring(AssetPrefix.Length));
                if (File.Exists(file)) Page = File.ReadAllText(file);
            }
        }

        public virtual void SetInitialScale(int scaleInPercent) { Scale = scaleInPercent; }
    }
}
