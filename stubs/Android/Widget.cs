// Stand-in for the Android platform: Android.Widget (views that hold their state, adapters, toasts; no drawing).
using System;
using System.Collections.Generic;
using System.Linq;
using Android.App;
using Android.Content;
using Android.Graphics.Drawables;
using Android.Runtime;
using Android.Util;
using Android.Views;

namespace Android.Widget
{
    public class TextView : View
    {
        public TextView(Context context) : base(context)
        {
        }

        public TextView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        private string text = "";

        // As on Android, setting null text leaves the view empty.
        public string Text
        {
            get { return text; }
            set { text = value ?? ""; }
        }

        internal override string Describe()
        {
            return Text;
        }
    }

    public class EditText : TextView
    {
        public EditText(Context context) : base(context)
        {
        }

        public EditText(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        /// <summary>
        /// The body is empty here, unlike Android, where SetSelection moves the cursor to index and
        /// throws when index lies outside the text.
        /// </summary>
        public void SetSelection(int index)
        {
        }
    }

    public class Button : TextView
    {
        public Button(Context context) : base(context)
        {
        }

        public Button(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }
    }

    public class CheckBox : Button
    {
        public CheckBox(Context context) : base(context)
        {
        }

        public CheckBox(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        public bool Checked { get; set; }

        internal override bool PerformClick()
        {
            Checked = !Checked;
            base.PerformClick();
            return true;
        }

        internal override string Describe()
        {
            return Text + (Checked ? " [x]" : " [ ]");
        }
    }

    public class CheckedTextView : TextView
    {
        public CheckedTextView(Context context) : base(context)
        {
        }

        public CheckedTextView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        public bool Checked { get; set; }

        internal override string Describe()
        {
            return Text + (Checked ? " [x]" : " [ ]");
        }
    }

    public class ImageView : View
    {
        public ImageView(Context context) : base(context)
        {
        }

        public ImageView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        internal Drawable Drawable { get; private set; }

        public void SetImageDrawable(Drawable drawable)
        {
            Drawable = drawable;
        }

        internal override string Describe()
        {
            return Drawable == null ? "(no image)" : "(image " + Drawable.Bytes.Length + " bytes)";
        }
    }

    public class ProgressBar : View
    {
        public ProgressBar(Context context) : base(context)
        {
        }

        public ProgressBar(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        public int Max { get; set; } = 100;

        public int Progress { get; set; }

        internal override string Describe()
        {
            return Progress + "/" + Max;
        }
    }

    public class LinearLayout : ViewGroup
    {
        public LinearLayout(Context context) : base(context)
        {
        }

        public LinearLayout(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }
    }

    public class FrameLayout : ViewGroup
    {
        public FrameLayout(Context context) : base(context)
        {
        }

        public FrameLayout(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }
    }

    public class ScrollView : FrameLayout
    {
        public ScrollView(Context context) : base(context)
        {
        }

        public ScrollView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }
    }

    public abstract class AdapterView : ViewGroup
    {
        private List<View> rows;

        protected AdapterView(Context context) : base(context)
        {
        }

        protected AdapterView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        public event EventHandler<ItemClickEventArgs> ItemClick;

        public event EventHandler<ItemSelectedEventArgs> ItemSelected;

        public virtual int SelectedItemPosition
        {
            get { return -1; }
        }

        /// <summary>
        /// This is fixed at 0 here, unlike Android, where it follows scrolling and gives the
        /// position of the first row on screen.
        /// </summary>
        public int FirstVisiblePosition
        {
            get { return 0; }
        }

        internal abstract IAdapter RawAdapter { get; }

        // Until the adapter notifies a change, the list keeps the rows it made.
        internal int RowCount
        {
            get { return rows?.Count ?? RawAdapter?.Count ?? 0; }
        }

        // The row views, made by the adapter when first read after a change.
        internal View Row(int position)
        {
            if (rows == null)
            {
                var count = RawAdapter?.Count ?? 0;
                rows = new List<View>();
                for (var i = 0; i < count; i++)
                {
                    rows.Add(RawAdapter.GetView(i, null, this));
                }
            }
            return position >= 0 && position < rows.Count ? rows[position] : null;
        }

        internal void DataChanged()
        {
            rows = null;
            OnDataChanged();
        }

        internal virtual void OnDataChanged()
        {
        }

        internal long ItemIdAt(int position)
        {
            return position >= 0 && position < RowCount ? RawAdapter.GetItemId(position) : -1;
        }

        internal void RaiseItemClick(int position)
        {
            ItemClick?.Invoke(this, new ItemClickEventArgs(this, Row(position), position, ItemIdAt(position)));
        }

        internal bool HasItemSelectedHandlers
        {
            get { return ItemSelected != null; }
        }

        internal void RaiseItemSelected(int position)
        {
            ItemSelected?.Invoke(this, new ItemSelectedEventArgs(this, Row(position), position, ItemIdAt(position)));
        }

        public class ItemClickEventArgs : EventArgs
        {
            public ItemClickEventArgs(AdapterView parent, View view, int position, long id)
            {
                Parent = parent;
                View = view;
                Position = position;
                Id = id;
            }

            public AdapterView Parent { get; }

            public View View { get; }

            public int Position { get; }

            public long Id { get; }
        }

        public class ItemSelectedEventArgs : EventArgs
        {
            public ItemSelectedEventArgs(AdapterView parent, View view, int position, long id)
            {
                Parent = parent;
                View = view;
                Position = position;
                Id = id;
            }

            public AdapterView Parent { get; }

            public View View { get; }

            public int Position { get; }

            public long Id { get; }
        }

        public class AdapterContextMenuInfo : Java.Lang.Object, IContextMenuContextMenuInfo
        {
            public AdapterContextMenuInfo(View targetView, int position, long id)
            {
                TargetView = targetView;
                Position = position;
                Id = id;
            }

            public View TargetView { get; }

            public int Position { get; }

            public long Id { get; }
        }
    }

    public abstract class AbsListView : AdapterView
    {
        private IListAdapter adapter;

        protected AbsListView(Context context) : base(context)
        {
        }

        protected AbsListView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        public IListAdapter Adapter
        {
            get { return adapter; }
            set
            {
                (adapter as BaseAdapter)?.Observers.Remove(this);
                adapter = value;
                (adapter as BaseAdapter)?.Observers.Add(this);
                DataChanged();
            }
        }

        internal override IAdapter RawAdapter
        {
            get { return adapter; }
        }

        // Rows are 100 px tall, all visible.
        public int PointToPosition(int x, int y)
        {
            var position = y / 100 + FirstVisiblePosition;
            return y >= 0 && position < RowCount ? position : -1;
        }

        public override View GetChildAt(int index)
        {
            return Row(FirstVisiblePosition + index);
        }
    }

    public class ListView : AbsListView
    {
        public ListView(Context context) : base(context)
        {
        }

        public ListView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        protected ListView(IntPtr javaReference, JniHandleOwnership transfer) : base((Context)null)
        {
        }
    }

    public class GridView : AbsListView
    {
        public GridView(Context context) : base(context)
        {
        }

        public GridView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }
    }

    public class Spinner : AdapterView
    {
        private ISpinnerAdapter adapter;
        private int selected = -1;
        private int notified = -1;

        public Spinner(Context context) : base(context)
        {
        }

        public Spinner(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        public ISpinnerAdapter Adapter
        {
            get { return adapter; }
            set
            {
                (adapter as BaseAdapter)?.Observers.Remove(this);
                adapter = value;
                (adapter as BaseAdapter)?.Observers.Add(this);
                selected = adapter?.Count > 0 ? 0 : -1;
                notified = -1;
                DataChanged();
            }
        }

        internal override IAdapter RawAdapter
        {
            get { return adapter; }
        }

        public override int SelectedItemPosition
        {
            get { return selected; }
        }

        public void SetSelection(int position)
        {
            selected = position;
            ScheduleSelectionCheck();
        }

        internal override void OnDataChanged()
        {
            if (selected >= RowCount)
            {
                selected = RowCount - 1;
            }
            if (selected < 0 && RowCount > 0)
            {
                selected = 0;
            }
            ScheduleSelectionCheck();
        }

        // As on a phone, the selection listener hears of a changed selection at the next layout pass.
        private void ScheduleSelectionCheck()
        {
            Device.Current.Post(() =>
            {
                if (selected != notified && selected >= 0 && HasItemSelectedHandlers)
                {
                    notified = selected;
                    RaiseItemSelected(selected);
                }
            }, 0);
        }

        internal override string Describe()
        {
            var row = Row(selected);
            var text = row == null ? "" : Device.RowText(row);
            return text + " selection=" + selected;
        }
    }

    public interface IAdapter : IJavaObject
    {
        int Count { get; }

        Java.Lang.Object GetItem(int position);

        long GetItemId(int position);

        View GetView(int position, View convertView, ViewGroup parent);
    }

    public interface IListAdapter : IAdapter
    {
    }

    public interface ISpinnerAdapter : IAdapter
    {
    }

    public abstract class BaseAdapter : Java.Lang.Object, IListAdapter, ISpinnerAdapter
    {
        internal readonly List<AdapterView> Observers = new List<AdapterView>();

        public abstract int Count { get; }

        public virtual Java.Lang.Object GetItem(int position)
        {
            return null;
        }

        public abstract long GetItemId(int position);

        public abstract View GetView(int position, View convertView, ViewGroup parent);

        public void NotifyDataSetChanged()
        {
            // Here the refresh of each observing view goes through Device.Current.RunOnMain,
            // unlike Android, which tells its registered observers at once on the calling thread.
            Device.Current.RunOnMain(() =>
            {
                foreach (var view in Observers.ToList())
                {
                    view.DataChanged();
                }
            });
        }
    }

    public abstract class BaseAdapter<T> : BaseAdapter
    {
        public abstract T this[int position] { get; }

        public override Java.Lang.Object GetItem(int position)
        {
            return this[position] as Java.Lang.Object;
        }
    }

    public class ArrayAdapter<T> : BaseAdapter
    {
        private readonly Context context;
        private readonly int resource;
        private readonly List<T> objects;

        public ArrayAdapter(Context context, int textViewResourceId, T[] objects)
            : this(context, textViewResourceId, (IList<T>)objects)
        {
        }

        public ArrayAdapter(Context context, int textViewResourceId, IList<T> objects)
        {
            this.context = context;
            resource = textViewResourceId;
            this.objects = objects == null ? new List<T>() : objects.ToList();
        }

        public override int Count
        {
            get { return objects.Count; }
        }

        public override long GetItemId(int position)
        {
            return position;
        }

        public override View GetView(int position, View convertView, ViewGroup parent)
        {
            var view = convertView ?? Device.Current.Inflater.Inflate(context, resource, parent, false);
            // This stub falls back to the Text1 child, and when neither view is a TextView it
            // leaves the row untouched, unlike Android, whose three-argument ArrayAdapter requires
            // the inflated root to be a TextView and throws IllegalStateException otherwise.
            var text = view as TextView ?? view.FindViewById(Android.Resource.Id.Text1) as TextView;
            if (text != null)
            {
                // A null item gives empty text here, unlike Android, which calls toString on the
                // item and throws for null.
                text.Text = objects[position]?.ToString();
            }
            return view;
        }

        /// <summary>
        /// The body is empty here, so drop-down rows use the same resource as the closed spinner,
        /// unlike Android, which inflates this layout for rows in the open drop-down.
        /// </summary>
        public void SetDropDownViewResource(int resource)
        {
        }
    }

    public enum ToastLength
    {
        Short = 0,
        Long = 1
    }

    public class Toast : Java.Lang.Object
    {
        private readonly string text;

        private Toast(string text)
        {
            this.text = text;
        }

        /// <summary>
        /// The duration is ignored here, and only the text reaches Device.Current.ShowToast, unlike
        /// Android, where it sets how long the toast stays on screen.
        /// </summary>
        public static Toast MakeText(Context context, string text, ToastLength duration)
        {
            return new Toast(text);
        }

        public static Toast MakeText(Context context, int resId, ToastLength duration)
        {
            return new Toast(Device.Current.Resources.GetString(resId));
        }

        public void Show()
        {
            Device.Current.ShowToast(text);
        }
    }
}
