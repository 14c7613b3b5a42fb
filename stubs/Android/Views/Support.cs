// Stand-in for the support libraries' widgets (Android.Support.V4.View, Android.Support.Design) and
// Play Services' AdView, as Xamarin.Android binds them.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using Android.Content;
using Android.Runtime;
using Android.Support.Design.Internal;
using Android.Support.V7.View.Menu;
using Android.Views;
using Android.Widget;

namespace Android.Support.V4.View
{
    using View = global::Android.Views.View;

    /// <summary>Asks its adapter for the current page and its neighbours, as Android's pager does.</summary>
    [Register("android/support/v4/view/ViewPager", DoNotGenerateAcw = true)]
    public class ViewPager : ViewGroup
    {
        PagerAdapter adapter;
        int current;
        /// <summary>The adapter's key object of each page instantiated, by position.</summary>
        internal readonly SortedDictionary<int, Java.Lang.Object> Pages = new SortedDictionary<int, Java.Lang.Object>();

        public ViewPager(Context context) : base(context) { }
        protected ViewPager(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

        public virtual PagerAdapter Adapter
        {
            get => adapter;
            set
            {
                if (adapter != null)
                {
                    adapter.Pager = null;
                    foreach (var p in Pages.ToList()) adapter.DestroyItem(this, p.Key, p.Value);
                    Pages.Clear();
                }
                adapter = value;
                current = 0;
                if (adapter != null)
                {
                    adapter.Pager = this;
                    // Pages are made at once here, while Android's ViewPager defers populating to
                    // the next layout when it has not yet been laid out.
                    Populate();
                }
            }
        }

        public virtual int CurrentItem
        {
            get => current;
            set => SetCurrentItem(value, false);
        }

        public event EventHandler<PageSelectedEventArgs> PageSelected;

        public virtual void SetCurrentItem(int item, bool smoothScroll)
        {
            if (adapter == null || adapter.Count <= 0) return;
            item = Math.Max(0, Math.Min(item, adapter.Count - 1));
            if (item == current && Pages.Count != 0) return;
            current = item;
            Populate();
            // smoothScroll is ignored and the page changes at once, whereas Android's ViewPager
            // may animate the scroll to the new page.
            PageSelected?.Invoke(this, new PageSelectedEventArgs(item));
        }

        /// <summary>The view of the page on screen.</summary>
        internal View CurrentView =>
            Pages.TryGetValue(current, out var key) ? Children.FirstOrDefault(c => adapter.IsViewFromObject(c, key)) : null;

        /// <summary>
        /// Only InstantiateItem and DestroyItem are called here; Android's ViewPager also wraps
        /// these in startUpdate and finishUpdate and calls setPrimaryItem for the current page.
        /// </summary>
        void Populate()
        {
            var count = adapter.Count;
            int first = Math.Max(0, current - 1), last = Math.Min(count - 1, current + 1);
            foreach (var p in Pages.Where(p => p.Key < first || p.Key > last).ToList())
            {
                Pages.Remove(p.Key);
                adapter.DestroyItem(this, p.Key, p.Value);
            }
            for (int i = first; i <= last; i++)
                if (!Pages.ContainsKey(i))
                    Pages[i] = adapter.InstantiateItem(this, i);
        }

        internal void DataSetChanged()
        {
            foreach (var p in Pages.ToList())
            {
                // Only PositionNone is acted on here: a page whose adapter reports a new index
                // keeps its old key, whereas Android's ViewPager moves such a page, and the
                // current item with it, to the reported position.
                if (adapter.GetItemPosition(p.Value) != PagerAdapter.PositionNone) continue;
                Pages.Remove(p.Key);
                adapter.DestroyItem(this, p.Key, p.Value);
            }
            current = Math.Max(0, Math.Min(current, adapter.Count - 1));
            Populate();
        }

        public class PageSelectedEventArgs : EventArgs
        {
            public PageSelectedEventArgs(int position) { Position = position; }
            public int Position { get; }
        }
    }

    [Register("android/support/v4/view/PagerAdapter", DoNotGenerateAcw = true)]
    public abstract class PagerAdapter : Java.Lang.Object
    {
        public const int PositionNone = -2;
        public const int PositionUnchanged = -1;
        internal ViewPager Pager;

        protected PagerAdapter() { }
        protected PagerAdapter(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

        public abstract int Count { get; }

        public virtual Java.Lang.Object InstantiateItem(ViewGroup container, int position) => InstantiateItem((View)container, position);

        /// <summary>
        /// Android's PagerAdapter throws UnsupportedOperationException with this message, while
        /// this stub throws a plain Java.Lang.RuntimeException, so a catch for the narrower type
        /// would not match here.
        /// </summary>
        public virtual Java.Lang.Object InstantiateItem(View container, int position) =>
            throw new Java.Lang.RuntimeException("Required method instantiateItem was not overridden");

        public virtual void DestroyItem(ViewGroup container, int position, Java.Lang.Object @object) => DestroyItem((View)container, position, @object);

        public virtual void DestroyItem(View container, int position, Java.Lang.Object @object) =>
            throw new Java.Lang.RuntimeException("Required method destroyItem was not overridden");

        public abstract bool IsViewFromObject(View view, Java.Lang.Object @object);

        public virtual int GetItemPosition(Java.Lang.Object @object) => PositionUnchanged;

        public virtual Java.Lang.ICharSequence GetPageTitleFormatted(int position) => null;

        public string GetPageTitle(int position) => GetPageTitleFormatted(position)?.ToString();

        public virtual void NotifyDataSetChanged() { Pager?.DataSetChanged(); }
    }
}

namespace Android.Support.Design.Widget
{
    [Register("android/support/design/widget/FloatingActionButton", DoNotGenerateAcw = true)]
    public class FloatingActionButton : ImageButton
    {
        public FloatingActionButton(Context context) : base(context) { }
        protected FloatingActionButton(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
    }

    /// <summary>Its menu comes from the menu XML (app:menu); child 0 is the menu view with an item view per item.</summary>
    [Register("android/support/design/widget/BottomNavigationView", DoNotGenerateAcw = true)]
    public class BottomNavigationView : FrameLayout
    {
        readonly NavigationMenu menu = new NavigationMenu();
        readonly BottomNavigationMenuView menuView;

        public BottomNavigationView(Context context) : base(context)
        {
            menuView = new BottomNavigationMenuView(context);
            AddView(menuView);
        }

        protected BottomNavigationView(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

        public virtual IMenu Menu => menu;

        public event EventHandler<NavigationItemSelectedEventArgs> NavigationItemSelected;

        public virtual int SelectedItemId
        {
            get => menu.Items.FirstOrDefault(i => i.IsChecked)?.ItemId ?? 0;
            set { var item = menu.Items.FirstOrDefault(i => i.ItemId == value); if (item != null) Select(item); }
        }

        public virtual void InflateMenu(int resId)
        {
            var name = AppResources.Name("Menu", resId);
            var doc = XDocument.Load(System.IO.Path.Combine(AppResources.Folder, "Resources", "menu", name + ".xml"));
            XNamespace android = "http://schemas.android.com/apk/res/android";
            foreach (var e in doc.Root.Descendants("item"))
                menu.Items.Add(new MenuItemImpl(menu, AppResources.IdValue((string)e.Attribute(android + "id")),
                    AppResources.Text((string)e.Attribute(android + "title") ?? "")));
            if (menu.Items.Count > 0) menu.Items[0].SetChecked(true);
            menuView.Build(this, menu.Items);
        }

        /// <summary>A tap on an item: the listener, then the item checked unless the listener declined it.</summary>
        internal void Select(MenuItemImpl item)
        {
            var handler = NavigationItemSelected;
            var args = new NavigationItemSelectedEventArgs(true, item);
            handler?.Invoke(this, args);
            if (handler == null || args.Handled) item.SetChecked(true);
            menuView.UpdateMenuView();
        }

        public class NavigationItemSelectedEventArgs : EventArgs
        {
            public NavigationItemSelectedEventArgs(bool handled, IMenuItem item) { Handled = handled; Item = item; }
            public bool Handled { get; set; }
            public IMenuItem Item { get; }
        }
    }

    sealed class NavigationMenu : Java.Lang.Object, IMenu
    {
        internal readonly List<MenuItemImpl> Items = new List<MenuItemImpl>();

        public IMenuItem FindItem(int id) => Items.FirstOrDefault(i => i.ItemId == id);
        public IMenuItem GetItem(int index) => Items[index];
        public int Size() => Items.Count;
    }
}

namespace Android.Support.Design.Internal
{
    [Register("android/support/design/internal/BottomNavigationMenuView", DoNotGenerateAcw = true)]
    public class BottomNavigationMenuView : ViewGroup
    {
        bool mShiftingMode = true;

        public BottomNavigationMenuView(Context context) : base(context) { }
        protected BottomNavigationMenuView(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

        internal bool ShiftingMode => mShiftingMode;

        internal void Build(Android.Support.Design.Widget.BottomNavigationView owner, List<MenuItemImpl> items)
        {
            RemoveAllViews();
            mShiftingMode = items.Count > 3;
            foreach (var item in items)
            {
                var view = new BottomNavigationItemView(Context) { Id = item.ItemId, ItemData = item };
                view.Click += (s, e) => owner.Select(item);
                AddView(view);
            }
            UpdateMenuView();
        }

        public virtual void UpdateMenuView()
        {
            for (int i = 0; i < ChildCount; i++)
            {
                var item = (BottomNavigationItemView)GetChildAt(i);
                item.SetShiftingMode(mShiftingMode);
                item.SetChecked(item.ItemData.IsChecked);
            }
        }
    }

    [Register("android/support/design/internal/BottomNavigationItemView", DoNotGenerateAcw = true)]
    public class BottomNavigationItemView : FrameLayout
    {
        internal bool Shifting;
        internal bool Checked;

        public BottomNavigationItemView(Context context) : base(context) { }
        protected BottomNavigationItemView(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

        public virtual MenuItemImpl ItemData { get; internal set; }

        public virtual void SetShiftingMode(bool enabled) { Shifting = enabled; }

        public virtual void SetChecked(bool @checked) { Checked = @checked; }
    }
}

namespace Android.Support.V7.View.Menu
{
    /// <summary>An item of a navigation menu; checking one unchecks the others (one checkable group).</summary>
    [Register("android/support/v7/view/menu/MenuItemImpl", DoNotGenerateAcw = true)]
    public sealed class MenuItemImpl : Java.Lang.Object, IMenuItem
    {
        readonly Android.Support.Design.Widget.NavigationMenu menu;
        internal readonly string Title;

        internal MenuItemImpl(Android.Support.Design.Widget.NavigationMenu menu, int id, string title)
        {
            this.menu = menu;
            ItemId = id;
            Title = title;
        }

        public int ItemId { get; }
        public Java.Lang.ICharSequence TitleFormatted => new Java.Lang.String(Title);
        public bool IsChecked { get; private set; }

        public IMenuItem SetChecked(bool @checked)
        {
            if (@checked)
                foreach (var other in menu.Items) other.IsChecked = false;
            IsChecked = @checked;
            return this;
        }
    }
}

namespace Android.Gms.Ads
{
    /// <summary>
    /// Shows and loads nothing, because this stub has no ad size, ad unit id or LoadAd, unlike Play
    /// Services' AdView.
    /// </summary>
    [Register("com/google/android/gms/ads/AdView", DoNotGenerateAcw = true)]
    public class AdView : ViewGroup
    {
        public AdView(Context context) : base(context) { }
        protected AdView(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
    }
}
