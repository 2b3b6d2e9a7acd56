// Stand-in for the Android platform: Android.Views (a plain view tree without drawing, menus, inflaters).
using System;
using System.Collections.Generic;
using System.Linq;
using Android.App;
using Android.Content;
using Android.Runtime;
using Android.Util;

namespace Android.Views
{
    public class View : Java.Lang.Object
    {
        private IOnClickListener clickListener;

        public View(Context context)
        {
            Context = context;
        }

        public View(Context context, IAttributeSet attrs) : this(context)
        {
        }

        public Context Context { get; }

        public int Id { get; set; }

        public Java.Lang.Object Tag { get; set; }

        public ViewGroup.LayoutParams LayoutParameters { get; set; }

        public ViewStates Visibility { get; set; }

        public bool Enabled { get; set; } = true;

        internal ViewGroup ParentGroup { get; set; }

        public event EventHandler Click;

        public event EventHandler<CreateContextMenuEventArgs> ContextMenuCreated;

        public static View Inflate(Context context, int resource, ViewGroup root)
        {
            return Device.Current.Inflater.Inflate(context, resource, root, root != null);
        }

        public View FindViewById(int id)
        {
            return FindViewTraversal(id);
        }

        public T FindViewById<T>(int id) where T : View
        {
            return FindViewTraversal(id) as T;
        }

        public void SetOnClickListener(IOnClickListener l)
        {
            clickListener = l;
        }

        /// <summary>
        /// This always returns false and never fires a click, unlike Android's base View, which
        /// consumes the event when the view is clickable and performs the click when the finger
        /// lifts.
        /// </summary>
        public virtual bool OnTouchEvent(MotionEvent e)
        {
            return false;
        }

        internal virtual View FindViewTraversal(int id)
        {
            return Id == id ? this : null;
        }

        internal virtual IEnumerable<View> Children
        {
            get { return Enumerable.Empty<View>(); }
        }

        // The id the layout gave this view; the app may later set Id to something else (a row position).
        internal int LayoutId { get; set; }

        internal View FindViewByLayoutId(int id)
        {
            return LayoutId == id ? this : Children.Select(c => c.FindViewByLayoutId(id)).FirstOrDefault(v => v != null);
        }

        // The text the device's screen shows for this view.
        internal virtual string Describe()
        {
            return "";
        }

        internal virtual bool PerformClick()
        {
            var handled = Click != null || clickListener != null;
            Click?.Invoke(this, EventArgs.Empty);
            clickListener?.OnClick(this);
            return handled;
        }

        internal bool HasContextMenu
        {
            get { return ContextMenuCreated != null; }
        }

        internal void CreateContextMenu(MenuImpl menu, IContextMenuContextMenuInfo menuInfo)
        {
            ContextMenuCreated?.Invoke(this, new CreateContextMenuEventArgs(menu, this, menuInfo));
        }

        public interface IOnClickListener : IJavaObject
        {
            void OnClick(View v);
        }

        public class CreateContextMenuEventArgs : EventArgs
        {
            public CreateContextMenuEventArgs(IContextMenu menu, View v, IContextMenuContextMenuInfo menuInfo)
            {
                Menu = menu;
                View = v;
                MenuInfo = menuInfo;
            }

            public IContextMenu Menu { get; }

            public View View { get; }

            public IContextMenuContextMenuInfo MenuInfo { get; }
        }
    }

    public class ViewGroup : View
    {
        private readonly List<View> children = new List<View>();

        public ViewGroup(Context context) : base(context)
        {
        }

        public ViewGroup(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        public virtual View GetChildAt(int index)
        {
            return index >= 0 && index < children.Count ? children[index] : null;
        }

        /// <summary>
        /// This stub does not check whether the child already has a parent, unlike Android, which
        /// throws IllegalStateException in that case; here the child just moves its ParentGroup to
        /// this group.
        /// </summary>
        public void AddView(View child)
        {
            child.ParentGroup = this;
            children.Add(child);
        }

        internal override IEnumerable<View> Children
        {
            get { return children; }
        }

        internal override View FindViewTraversal(int id)
        {
            if (Id == id)
            {
                return this;
            }
            foreach (var child in Children.ToList())
            {
                var found = child.FindViewTraversal(id);
                if (found != null)
                {
                    return found;
                }
            }
            return null;
        }

        public class LayoutParams : Java.Lang.Object
        {
            public const int MatchParent = -1;

            public LayoutParams(int width, int height)
            {
                Width = width;
                Height = height;
            }

            public int Width { get; set; }

            public int Height { get; set; }
        }
    }

    public class LayoutInflater : Java.Lang.Object
    {
        internal LayoutInflater(Context context)
        {
            Context = context;
        }

        public Context Context { get; }

        public static LayoutInflater From(Context context)
        {
            return new LayoutInflater(context);
        }

        public View Inflate(int resource, ViewGroup root)
        {
            return Device.Current.Inflater.Inflate(Context, resource, root, root != null);
        }
    }

    public class MenuInflater : Java.Lang.Object
    {
        internal MenuInflater(Context context)
        {
        }

        public void Inflate(int menuRes, IMenu menu)
        {
            Device.Current.ResourceTable.InflateMenu(menuRes, (MenuImpl)menu);
        }
    }

    public interface IMenu : IJavaObject
    {
        IMenuItem FindItem(int id);

        IMenuItem Add(int groupId, int itemId, int order, int titleRes);
    }

    public interface IContextMenu : IMenu
    {
        IContextMenu SetHeaderTitle(string title);
    }

    public interface IContextMenuContextMenuInfo : IJavaObject
    {
    }

    public interface IMenuItem : IJavaObject
    {
        int ItemId { get; }

        IMenuItem SetVisible(bool visible);

        IMenuItem SetTitle(int title);

        IContextMenuContextMenuInfo MenuInfo { get; }
    }

    // The device's menu: options menu or context menu.
    internal sealed class MenuImpl : Java.Lang.Object, IContextMenu
    {
        internal readonly List<MenuItemImpl> Items = new List<MenuItemImpl>();

        internal MenuImpl(bool isContext, IContextMenuContextMenuInfo menuInfo)
        {
            IsContext = isContext;
            Info = menuInfo;
        }

        internal bool IsContext { get; }

        internal IContextMenuContextMenuInfo Info { get; }

        internal string HeaderTitle { get; private set; }

        public IMenuItem FindItem(int id)
        {
            return Items.FirstOrDefault(i => i.ItemId == id);
        }

        /// <summary>
        /// Here groupId and order are ignored and items keep the order they were added in, unlike
        /// Android, which sorts menu items by their order value and uses the group id for
        /// group-wide calls.
        /// </summary>
        public IMenuItem Add(int groupId, int itemId, int order, int titleRes)
        {
            return Add(itemId, Device.Current.Resources.GetString(titleRes));
        }

        internal IMenuItem Add(int itemId, string title)
        {
            var item = new MenuItemImpl(itemId, title, Info);
            Items.Add(item);
            return item;
        }

        public IContextMenu SetHeaderTitle(string title)
        {
            HeaderTitle = title;
            return this;
        }
    }

    internal sealed class MenuItemImpl : Java.Lang.Object, IMenuItem
    {
        internal MenuItemImpl(int itemId, string title, IContextMenuContextMenuInfo menuInfo)
        {
            ItemId = itemId;
            Title = title;
            MenuInfo = menuInfo;
        }

        public int ItemId { get; }

        internal string Title { get; private set; }

        internal bool Visible { get; private set; } = true;

        public IContextMenuContextMenuInfo MenuInfo { get; }

        public IMenuItem SetVisible(bool visible)
        {
            Visible = visible;
            return this;
        }

        public IMenuItem SetTitle(int title)
        {
            Title = Device.Current.Resources.GetString(title);
            return this;
        }
    }

    public class KeyEvent : Java.Lang.Object
    {
    }

    public enum ViewStates
    {
        Visible = 0,
        Invisible = 4,
        Gone = 8
    }

    [Flags]
    public enum GravityFlags
    {
        Top = 48,
        Bottom = 80
    }

    public interface IWindowManager : IJavaObject
    {
        Display DefaultDisplay { get; }
    }

    public class Display : Java.Lang.Object
    {
        internal Display()
        {
        }

        public int Height
        {
            // The height is fixed at 1920 here, unlike Android, where the display reports the
            // device's real height in pixels, which varies between devices and orientations.
            get { return 1920; }
        }
    }

    internal sealed class WindowManager : Java.Lang.Object, IWindowManager
    {
        public Display DefaultDisplay { get; } = new Display();
    }

    public enum MotionEventActions
    {
        Down = 0,
        Up = 1,
        Move = 2,
        Cancel = 3
    }

    public sealed class MotionEvent : Java.Lang.Object
    {
        private readonly float x;
        private readonly float y;

        internal MotionEvent(MotionEventActions action, float x, float y)
        {
            Action = action;
            this.x = x;
            this.y = y;
        }

        public MotionEventActions Action { get; }

        public float GetX()
        {
            return x;
        }

        public float GetY()
        {
            return y;
        }
    }
}

namespace Android.Util
{
    public interface IAttributeSet : IJavaObject
    {
    }

    // The attributes of a layout element, handed to views made from XML.
    internal sealed class AttributeSet : Java.Lang.Object, IAttributeSet
    {
    }

    public static class Log
    {
        /// <summary>
        /// This writes "E/tag: msg" to standard error and always returns 0, unlike Android, where
        /// Log.e goes to logcat and returns the number of bytes written.
        /// </summary>
        public static int Error(string tag, string msg)
        {
            Console.Error.WriteLine("E/" + tag + ": " + msg);
            return 0;
        }
    }

    [Flags]
    public enum Base64Flags
    {
        Default = 0
    }

    public static class Base64
    {
        /// <summary>
        /// Here flags is ignored: '-' and '_' are always read as '+' and '/', and missing padding
        /// is added, unlike Android's Default alphabet, which does not accept the URL-safe letters.
        /// </summary>
        public static byte[] Decode(string str, Base64Flags flags)
        {
            var text = new string((str ?? "").Where(c => !char.IsWhiteSpace(c)).ToArray()).Replace('-', '+').Replace('_', '/');
            text = text.TrimEnd('=');
            text += new string('=', (4 - text.Length % 4) % 4);
            return Convert.FromBase64String(text);
        }
    }
}
