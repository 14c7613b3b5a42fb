// Stand-in for Android.Views of Xamarin.Android: View, ViewGroup, ViewStates, menus.
using System;
using System.Collections.Generic;
using Android.Content;
using Android.Content.Res;
using Android.Runtime;

namespace Android.Views
{
    public enum ViewStates { Visible = 0, Invisible = 4, Gone = 8 }

    /// <summary>A view keeps its state; the device acts on it through PerformClick.</summary>
    [Register("android/view/View", DoNotGenerateAcw = true)]
    public class View : Java.Lang.Object
    {
        public const int NoId = -1;

        readonly Context context;
        internal ViewGroup ParentGroup;
        /// <summary>Made by the layout inflater (views made in code with no id are named by class).</summary>
        internal bool Inflated;

        public View(Context context) { this.context = context; }
        protected View(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

        public Context Context => context;
        public virtual int Id { get; set; } = NoId;
        public virtual ViewStates Visibility { get; set; }
        public virtual bool Enabled { get; set; } = true;
        public virtual bool Focusable { get; set; } = true;
        public Java.Lang.Object Tag { get; set; }
        public virtual ColorStateList BackgroundTintList { get; set; }
        public int PaddingLeft { get; private set; }
        public int PaddingTop { get; private set; }
        public int PaddingRight { get; private set; }
        public int PaddingBottom { get; private set; }

        /// <summary>
        /// Empty in this stub, whereas Android's View.clearFocus makes the view give up focus.
        /// </summary>
        public virtual void ClearFocus() { }

        public virtual void SetPadding(int left, int top, int right, int bottom)
        {
            PaddingLeft = left; PaddingTop = top; PaddingRight = right; PaddingBottom = bottom;
        }

        public event EventHandler Click;

        /// <summary>The Java-side view's performClick (a stand-in SDK view) first, then the Click handlers.</summary>
        public virtual bool PerformClick()
        {
            var handled = JavaPeerBridge.TryInvoke(this, "performClick", "()Z");
            var click = Click;
            if (click == null) return handled;
            click(this, EventArgs.Empty);
            return true;
        }

        /// <summary>The views under this one as Android lays them out (none for a plain view).</summary>
        internal virtual IReadOnlyList<View> Children => Array.Empty<View>();

        public View FindViewById(int id)
        {
            if (id == NoId) return null;
            if (Id == id) return this;
            foreach (var child in Children)
            {
                var found = child.FindViewById(id);
                if (found != null) return found;
            }
            return null;
        }

        public T FindViewById<T>(int id) where T : View => (T)FindViewById(id);
    }

    [Register("android/view/ViewGroup", DoNotGenerateAcw = true)]
    public abstract class ViewGroup : View
    {
        readonly List<View> children = new List<View>();

        protected ViewGroup(Context context) : base(context) { }
        protected ViewGroup(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

        internal override IReadOnlyList<View> Children => children;

        public virtual int ChildCount => Children.Count;

        public virtual View GetChildAt(int index) => index >= 0 && index < Children.Count ? Children[index] : null;

        public virtual void AddView(View child)
        {
            if (child.ParentGroup != null)
                throw new Java.Lang.IllegalStateException("The specified child already has a parent. You must call removeView() on the child's parent first.");
            child.ParentGroup = this;
            children.Add(child);
        }

        public virtual void RemoveView(View view)
        {
            if (view != null && children.Remove(view)) view.ParentGroup = null;
        }

        public virtual void RemoveAllViews()
        {
            foreach (var c in children) c.ParentGroup = null;
            children.Clear();
        }
    }

    [Register("android/view/MenuItem", "", "Android.Views.IMenuItemInvoker")]
    public interface IMenuItem : IJavaObject
    {
        int ItemId { get; }
        Java.Lang.ICharSequence TitleFormatted { get; }
        bool IsChecked { get; }
        IMenuItem SetChecked(bool @checked);
    }

    [Register("android/view/Menu", "", "Android.Views.IMenuInvoker")]
    public interface IMenu : IJavaObject
    {
        IMenuItem FindItem(int id);
        IMenuItem GetItem(int index);
        int Size();
    }
}
