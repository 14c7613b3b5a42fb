// Stand-in for Android.Widget of Xamarin.Android: text, image, list and layout widgets, adapters.
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using Android.Graphics;
using Android.Runtime;
using Android.Text.Method;
using Android.Util;
using Android.Views;

namespace Android.Widget
{
    [Register("android/widget/TextView", DoNotGenerateAcw = true)]
    public class TextView : View
    {
        string text = "";

        public TextView(Context context) : base(context) { }
        protected TextView(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

        public string Text { get => text; set => text = value ?? ""; }

        public Java.Lang.ICharSequence TextFormatted
        {
            get => new Java.Lang.String(text);
            set => text = value?.ToString() ?? "";
        }

        public virtual PaintFlags PaintFlags { get; set; }
        public virtual IMovementMethod MovementMethod { get; set; }
        internal float TextSize;

        /// <summary>
        /// The unit is ignored and the number is kept as given, whereas Android converts the size
        /// by its unit (such as sp or dip) into pixels.
        /// </summary>
        public virtual void SetTextSize(ComplexUnitType unit, float size) { TextSize = size; }
    }

    [Register("android/widget/EditText", DoNotGenerateAcw = true)]
    public class EditText : TextView
    {
        public EditText(Context context) : base(context) { }
        protected EditText(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
    }

    [Register("android/widget/Button", DoNotGenerateAcw = true)]
    public class Button : TextView
    {
        public Button(Context context) : base(context) { }
        protected Button(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
    }

    [Register("android/widget/ImageView", DoNotGenerateAcw = true)]
    public class ImageView : View
    {
        /// <summary>The drawable's resource name, "bitmap", or null for none.</summary>
        internal string Image;
        internal ScaleType Scale;
        internal int MaxHeight = int.MaxValue;

        public ImageView(Context context) : base(context) { }
        protected ImageView(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

        public virtual void SetImageResource(int resId) { Image = AppResources.Name("Drawable", resId); }

        public virtual void SetImageBitmap(Bitmap bm) { Image = bm == null ? null : "bitmap"; }

        public virtual void SetScaleType(ScaleType scaleType) { Scale = scaleType; }

        public virtual void SetMaxHeight(int maxHeight) { MaxHeight = maxHeight; }

        [Register("android/widget/ImageView$ScaleType", DoNotGenerateAcw = true)]
        public sealed class ScaleType : Java.Lang.Object
        {
            ScaleType() { }
            /// <summary>
            /// This stub has only CenterCrop, whereas Android's ScaleType also has FitCenter,
            /// CenterInside, FitXY and others.
            /// </summary>
            public static ScaleType CenterCrop { get; } = new ScaleType();
        }
    }

    [Register("android/widget/ImageButton", DoNotGenerateAcw = true)]
    public class ImageButton : ImageView
    {
        public ImageButton(Context context) : base(context) { }
        protected ImageButton(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
    }

    [Register("android/widget/FrameLayout", DoNotGenerateAcw = true)]
    public class FrameLayout : ViewGroup
    {
        public FrameLayout(Context context) : base(context) { }
        protected FrameLayout(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
    }

    [Register("android/widget/LinearLayout", DoNotGenerateAcw = true)]
    public class LinearLayout : ViewGroup
    {
        public LinearLayout(Context context) : base(context) { }
        protected LinearLayout(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
    }

    [Register("android/widget/AdapterView", DoNotGenerateAcw = true)]
    public abstract class AdapterView : ViewGroup
    {
        protected AdapterView(Context context) : base(context) { }
        protected AdapterView(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

        public event EventHandler<ItemClickEventArgs> ItemClick;

        /// <summary>A tap on row POSITION: raises ItemClick, as Android calls the item click listener.</summary>
        public virtual bool PerformItemClick(View view, int position, long id)
        {
            var handler = ItemClick;
            if (handler == null) return false;
            handler(this, new ItemClickEventArgs(this, view, position, id));
            return true;
        }

        public class ItemClickEventArgs : EventArgs
        {
            public ItemClickEventArgs(AdapterView parent, View view, int position, long id)
            {
                Parent = parent; View = view; Position = position; Id = id;
            }
            public AdapterView Parent { get; }
            public View View { get; }
            public int Position { get; }
            public long Id { get; }
        }
    }

    /// <summary>Rows come from the adapter's GetView when the list is laid out (here: when first looked at).</summary>
    [Register("android/widget/ListView", DoNotGenerateAcw = true)]
    public class ListView : AdapterView
    {
        IListAdapter adapter;
        View[] rows;

        public ListView(Context context) : base(context) { }
        protected ListView(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

        public IListAdapter Adapter
        {
            get => adapter;
            set
            {
                if (adapter is BaseAdapter old) old.Changed -= Invalidate;
                adapter = value;
                if (value is BaseAdapter b) b.Changed += Invalidate;
                Invalidate();
            }
        }

        void Invalidate() { rows = null; }

        /// <summary>Row views by position (null where GetView gave none).</summary>
        internal View[] Rows
        {
            get
            {
                if (rows == null)
                {
                    var count = adapter?.Count ?? 0;
                    rows = new View[count];
                    for (int i = 0; i < count; i++)
                    {
                        // Every row is made at once with a null convertView, so no row view is
                        // ever reused; Android's ListView makes only the rows on screen and passes
                        // recycled row views back as convertView while scrolling.
                        rows[i] = adapter.GetView(i, null, this);
                        if (rows[i] != null) rows[i].ParentGroup = this;
                    }
                }
                return rows;
            }
        }

        internal override IReadOnlyList<View> Children => Rows.Where(r => r != null).ToList();
    }

    [Register("android/widget/Adapter", "", "Android.Widget.IAdapterInvoker")]
    public interface IAdapter : IJavaObject
    {
        int Count { get; }
        Java.Lang.Object GetItem(int position);
        long GetItemId(int position);
        View GetView(int position, View convertView, ViewGroup parent);
    }

    [Register("android/widget/ListAdapter", "", "Android.Widget.IListAdapterInvoker")]
    public interface IListAdapter : IAdapter
    {
    }

    [Register("android/widget/BaseAdapter", DoNotGenerateAcw = true)]
    public abstract class BaseAdapter : Java.Lang.Object, IListAdapter
    {
        internal event Action Changed;

        protected BaseAdapter() { }
        protected BaseAdapter(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

        public abstract int Count { get; }
        public abstract Java.Lang.Object GetItem(int position);
        public abstract long GetItemId(int position);
        public abstract View GetView(int position, View convertView, ViewGroup parent);

        public virtual void NotifyDataSetChanged() { Changed?.Invoke(); }
    }

    public abstract class BaseAdapter<T> : BaseAdapter
    {
        protected BaseAdapter() { }
        protected BaseAdapter(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

        public abstract T this[int position] { get; }

        public override Java.Lang.Object GetItem(int position) => this[position] as Java.Lang.Object;
    }

    /// <summary>Each row is the layout RESOURCE with the item's text in its TextView.</summary>
    [Register("android/widget/ArrayAdapter", DoNotGenerateAcw = true)]
    public class ArrayAdapter<T> : BaseAdapter<T>
    {
        readonly Context context;
        readonly int resource;
        readonly IList<T> objects;

        public ArrayAdapter(Context context, int textViewResourceId, IList<T> objects)
        {
            this.context = context;
            resource = textViewResourceId;
            this.objects = objects;
        }

        public override int Count => objects.Count;
        public override T this[int position] => objects[position];
        public override long GetItemId(int position) => position;

        public override View GetView(int position, View convertView, ViewGroup parent)
        {
            var view = convertView ?? LayoutInflater.From(context).Inflate(resource, parent, false);
            var text = view as TextView
                ?? throw new Java.Lang.IllegalStateException("ArrayAdapter requires the resource ID to be a TextView");
            text.Text = objects[position]?.ToString();
            return view;
        }
    }
}

namespace Android
{
    /// <summary>The framework's resource ids (android.R) that the app names.</summary>
    public sealed partial class Resource
    {
        public sealed partial class Id
        {
            public const int Text1 = 16908308;
        }

        public sealed partial class Layout
        {
            public const int SimpleListItem1 = 17367043;
        }
    }
}
