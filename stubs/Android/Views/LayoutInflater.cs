// Stand-in for Android.Views.LayoutInflater of Xamarin.Android: builds views from the app's layout
// XML (copied to the app's output folder as Resources/layout/<Name>.xml), and the app's resources.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;
using Android.Content;
using Android.Runtime;
using Android.Support.Design.Widget;
using Android.Widget;

namespace Android.Views
{
    [Register("android/view/LayoutInflater", DoNotGenerateAcw = true)]
    public class LayoutInflater : Java.Lang.Object
    {
        static readonly XNamespace AndroidNs = "http://schemas.android.com/apk/res/android";
        static readonly XNamespace AppNs = "http://schemas.android.com/apk/res-auto";
        static Dictionary<string, Type> viewTypes;
        static int viewTypesAssemblies;

        readonly Context context;

        LayoutInflater(Context context) { this.context = context; }

        public static LayoutInflater From(Context context) => new LayoutInflater(context);

        public virtual View Inflate(int resource, ViewGroup root) => Inflate(resource, root, root != null);

        /// <summary>
        /// A root given with attachToRoot false goes unused, where Android takes the view's layout
        /// parameters from it.
        /// </summary>
        public virtual View Inflate(int resource, ViewGroup root, bool attachToRoot)
        {
            View view;
            if (resource == Resource.Layout.SimpleListItem1)
            {
                view = new TextView(context) { Id = Resource.Id.Text1, Inflated = true };
            }
            else
            {
                var name = AppResources.Name("Layout", resource)
                    ?? throw new Java.Lang.RuntimeException($"Resource ID #0x{resource:x} is not a layout");
                view = Build(XDocument.Load(Path.Combine(AppResources.Folder, "Resources", "layout", name + ".xml")).Root);
            }
            if (root != null && attachToRoot)
            {
                root.AddView(view);
                return root;
            }
            return view;
        }

        View Build(XElement element)
        {
            // Elements such as include, merge and fragment are looked up as ordinary view classes,
            // so they end in InflateException, where Android's inflater handles them itself.
            var view = Create(element.Name.LocalName);
            view.Inflated = true;
            // Only id, text, src, srcCompat, visibility, enabled and menu are read. Sizes,
            // margins, styles and all other attributes are ignored, where Android applies them.
            foreach (var a in element.Attributes())
            {
                if (a.Name == AndroidNs + "id") view.Id = AppResources.IdValue(a.Value);
                else if (a.Name == AndroidNs + "text" && view is TextView text) text.Text = AppResources.Text(a.Value);
                else if ((a.Name == AndroidNs + "src" || a.Name == AppNs + "srcCompat") && view is ImageView image)
                    image.Image = AppResources.Canonical("Drawable", a.Value.Substring(a.Value.IndexOf('/') + 1));
                else if (a.Name == AndroidNs + "visibility")
                    view.Visibility = a.Value == "gone" ? ViewStates.Gone : a.Value == "invisible" ? ViewStates.Invisible : ViewStates.Visible;
                else if (a.Name == AndroidNs + "enabled") view.Enabled = a.Value != "false";
                else if (a.Name == AppNs + "menu" && view is BottomNavigationView nav)
                    nav.InflateMenu(AppResources.Value("Menu", a.Value.Substring(a.Value.IndexOf('/') + 1)));
            }
            if (view is ViewGroup group)
                foreach (var child in element.Elements())
                    group.AddView(Build(child));
            return view;
        }

        /// <summary>The view class whose [Register] names the element (android.widget, android.view, android.webkit for short names).</summary>
        View Create(string element)
        {
            var assemblies = AppDomain.CurrentDomain.GetAssemblies();
            if (viewTypes == null || viewTypesAssemblies != assemblies.Length)
            {
                viewTypesAssemblies = assemblies.Length;
                viewTypes = new Dictionary<string, Type>();
                var mono = typeof(View).Assembly;
                foreach (var asm in assemblies.Where(a => a == mono || a.GetReferencedAssemblies().Any(r => r.Name == mono.GetName().Name)))
                {
                    Type[] types;
                    try { types = asm.GetTypes(); } catch (ReflectionTypeLoadException e) { types = e.Types.Where(t => t != null).ToArray(); }
                    foreach (var t in types.Where(t => typeof(View).IsAssignableFrom(t) && !t.IsAbstract))
                    {
                        var r = t.GetCustomAttribute<RegisterAttribute>(false);
                        if (r != null) viewTypes[r.Name] = t;
                    }
                }
            }
            var names = element.Contains('.')
                ? new[] { element.Replace('.', '/') }
                : new[] { "android/widget/" + element, "android/view/" + element, "android/webkit/" + element };
            foreach (var n in names)
                if (viewTypes.TryGetValue(n, out var type))
                    return (View)Activator.CreateInstance(type, context);
            throw new InflateException($"Binary XML file: Error inflating class {element}");
        }
    }

    [Register("android/view/InflateException", DoNotGenerateAcw = true)]
    public class InflateException : Java.Lang.RuntimeException
    {
        public InflateException(string message) : base(message) { }
    }

    /// <summary>
    /// The app's resources: the Resource class that [assembly: ResourceDesigner] names in the app
    /// assembly (DeviceHost.App), and the files copied beside it.
    /// </summary>
    internal static class AppResources
    {
        static Assembly app;
        static Type designer;
        static Dictionary<string, string> strings;

        static void Refresh()
        {
            var current = Android.App.DeviceHost.App;
            if (current == app) return;
            app = current;
            strings = null;
            var attr = app?.GetCustomAttribute<ResourceDesignerAttribute>();
            designer = attr == null ? null : app.GetType(attr.FullName);
        }

        internal static string Folder
        {
            get { Refresh(); return Path.GetDirectoryName(app.Location); }
        }

        static IEnumerable<FieldInfo> Fields(string kind)
        {
            Refresh();
            return designer?.GetNestedType(kind)?.GetFields(BindingFlags.Public | BindingFlags.Static).Where(f => f.FieldType == typeof(int))
                ?? Enumerable.Empty<FieldInfo>();
        }

        /// <summary>The resource name of VALUE in Resource.KIND (Layout, Id, Menu, Drawable), or null.</summary>
        internal static string Name(string kind, int value) => Fields(kind).FirstOrDefault(f => (int)f.GetValue(null) == value)?.Name;

        internal static int Value(string kind, string name)
        {
            var f = Fields(kind).FirstOrDefault(x => string.Equals(x.Name, name, StringComparison.OrdinalIgnoreCase));
            return f == null ? 0 : (int)f.GetValue(null);
        }

        /// <summary>NAME as the Resource class spells it (resource files are matched without case).</summary>
        internal static string Canonical(string kind, string name) =>
            Fields(kind).FirstOrDefault(x => string.Equals(x.Name, name, StringComparison.OrdinalIgnoreCase))?.Name ?? name;

        /// <summary>The name of a view id: the app's Resource.Id, else the framework's (android.R.id).</summary>
        internal static string IdName(int id)
        {
            return Name("Id", id)
                ?? typeof(Resource.Id).GetFields().FirstOrDefault(f => (int)f.GetValue(null) == id)?.Name.ToLowerInvariant()
                ?? id.ToString();
        }

        /// <summary>@+id/name, @id/name or @android:id/name as an id value.</summary>
        internal static int IdValue(string reference)
        {
            var name = reference.Substring(reference.IndexOf('/') + 1);
            if (reference.StartsWith("@android:"))
                return (int)(typeof(Resource.Id).GetFields().FirstOrDefault(f => string.Equals(f.Name, name, StringComparison.OrdinalIgnoreCase))?.GetValue(null) ?? View.NoId);
            return Value("Id", name);
        }

        /// <summary>A literal, or @string/name from Resources/values/strings.xml.</summary>
        internal static string Text(string value)
        {
            if (!value.StartsWith("@string/")) return value;
            if (strings == null)
            {
                var file = Path.Combine(Folder, "Resources", "values", "strings.xml");
                strings = File.Exists(file)
                    ? XDocument.Load(file).Root.Elements("string").ToDictionary(e => (string)e.Attribute("name"), e => e.Value)
                    : new Dictionary<string, string>();
            }
            return strings.TryGetValue(value.Substring(8), out var s) ? s : value;
        }
    }
}
