// Part of the Android host stand-in (not Xamarin): the device's screen lines for a view tree, and
// finding a view by its id name.
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Android.Support.Design.Widget;
using Android.Support.V4.View;
using Android.Webkit;
using Android.Widget;

namespace Android.Views
{
    public static class ViewDump
    {
        /// <summary>
        /// A line for each view with an id (or made in code with no id, named by class), indented by
        /// depth: TYPE #ID [invisible|gone] [disabled] "TEXT", image=…, page N/COUNT "TITLE", url=… scale=…;
        /// then "[N] TEXTS" per list row and item #ID "TITLE" [checked] per navigation item.
        /// </summary>
        public static void Write(View root, TextWriter w, int depth)
        {
            if (root == null) return;
            var line = Line(root);
            if (line != null)
            {
                w.WriteLine(Indent(depth) + line);
                depth++;
            }
            switch (root)
            {
                case ListView list:
                    var rows = list.Rows;
                    for (int i = 0; i < rows.Length; i++)
                        w.WriteLine(Indent(depth) + $"[{i}] " + RowText(rows[i]));
                    return;
                case BottomNavigationView nav:
                    var menu = nav.Menu;
                    for (int i = 0; i < menu.Size(); i++)
                    {
                        var item = menu.GetItem(i);
                        w.WriteLine(Indent(depth) + $"item #{AppResources.IdName(item.ItemId)} \"{item.TitleFormatted}\"" + (item.IsChecked ? " [checked]" : ""));
                    }
                    return;
                case ViewPager pager:
                    Write(pager.CurrentView, w, depth);
                    return;
            }
            foreach (var child in root.Children)
                Write(child, w, depth);
        }

        /// <summary>The view with id name ID (or, for views with no id, class name ID), fragments' views included.</summary>
        public static View Find(View root, string idName)
        {
            if (root == null) return null;
            if (root.Id != View.NoId ? AppResources.IdName(root.Id) == idName : root.GetType().Name == idName) return root;
            IEnumerable<View> children = root.Children;
            if (root is ViewPager pager && pager.CurrentView != null)
                children = new[] { pager.CurrentView }.Concat(children.Where(c => c != pager.CurrentView));
            foreach (var child in children)
            {
                var found = Find(child, idName);
                if (found != null) return found;
            }
            return null;
        }

        static string Indent(int depth) => new string(' ', 2 * depth);

        static string Line(View v)
        {
            string s;
            if (v.Id != View.NoId) s = v.GetType().Name + " #" + AppResources.IdName(v.Id);
            else if (!v.Inflated) s = v.GetType().Name;
            else return null;
            if (v.Visibility == ViewStates.Invisible) s += " invisible";
            if (v.Visibility == ViewStates.Gone) s += " gone";
            if (!v.Enabled) s += " disabled";
            if (v is TextView t) s += " \"" + OneLine(t.Text) + "\"";
            if (v is ImageView image) s += " image=" + (image.Image ?? "none");
            if (v is ViewPager pager && pager.Adapter != null)
                s += $" page {pager.CurrentItem}/{pager.Adapter.Count} \"{OneLine(pager.Adapter.GetPageTitle(pager.CurrentItem))}\"";
            if (v is WebView web)
                s += $" url={web.Url} scale={web.Scale}" + (web.Url != null && web.Url.StartsWith("file:///android_asset/") && web.Page == null ? " (not found)" : "");
            return s;
        }

        /// <summary>A row's texts joined, then its images.</summary>
        static string RowText(View row)
        {
            var texts = new List<string>();
            var images = new List<string>();
            void Walk(View v)
            {
                if (v is TextView t) texts.Add(OneLine(t.Text));
                if (v is ImageView i) images.Add("image=" + (i.Image ?? "none"));
                foreach (var c in v.Children) Walk(c);
            }
            if (row != null) Walk(row);
            return string.Join(" | ", texts) + (images.Count > 0 ? " " + string.Join(" ", images) : "");
        }

        static string OneLine(string s) => (s ?? "").Replace("\r", "").Replace("\n", "\\n");
    }
}
