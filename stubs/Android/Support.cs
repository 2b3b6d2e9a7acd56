// Stand-in for the Android platform: the support libraries (V4 compat helpers, V7 AppCompat activity, dialog, toolbar).
using System;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Util;
using Android.Views;

namespace Android.Support.V4.App
{
    public class ActivityCompat : Java.Lang.Object
    {
        public static bool ShouldShowRequestPermissionRationale(Activity activity, string permission)
        {
            return Device.Current.Permissions.WasDenied(permission);
        }

        public static void RequestPermissions(Activity activity, string[] permissions, int requestCode)
        {
            Device.Current.Permissions.Request(activity, permissions, requestCode);
        }
    }
}

namespace Android.Support.V4.Content
{
    public class ContextCompat : Java.Lang.Object
    {
        public static Permission CheckSelfPermission(Context context, string permission)
        {
            return Device.Current.Permissions.IsGranted(permission) ? Permission.Granted : Permission.Denied;
        }
    }
}

namespace Android.Support.V7.App
{
    public class AppCompatActivity : Activity
    {
        private ActionBar actionBar;

        public ActionBar SupportActionBar
        {
            // When no toolbar has been set, this getter makes a bar on first read, so it never
            // returns null, unlike Android, where SupportActionBar is null when the activity has
            // no action bar.
            get { return actionBar ?? (actionBar = new ToolbarActionBar()); }
        }

        public void SetSupportActionBar(Android.Support.V7.Widget.Toolbar toolbar)
        {
            // The toolbar argument is ignored.
            actionBar = new ToolbarActionBar();
        }
    }

    public abstract class ActionBar : Java.Lang.Object
    {
        public abstract void SetDisplayHomeAsUpEnabled(bool showHomeAsUp);

        public abstract void SetDisplayShowHomeEnabled(bool showHome);
    }

    /// <summary>
    /// Both setters have empty bodies here, so nothing changes, unlike Android, where they show or
    /// hide the up arrow and the home icon on the bar.
    /// </summary>
    internal sealed class ToolbarActionBar : ActionBar
    {
        public override void SetDisplayHomeAsUpEnabled(bool showHomeAsUp)
        {
        }

        public override void SetDisplayShowHomeEnabled(bool showHome)
        {
        }
    }

    public class AlertDialog : Java.Lang.Object
    {
        internal readonly DialogModel Model;

        internal AlertDialog(DialogModel model)
        {
            Model = model;
            model.Sender = this;
        }

        public void Show()
        {
            Device.Current.ShowDialog(Model);
        }

        public class Builder : Android.App.DialogBuilder<Builder, AlertDialog>
        {
            public Builder(Context context) : base(context, model => new AlertDialog(model), dialog => dialog.Show())
            {
            }
        }
    }
}

namespace Android.Support.V7.Widget
{
    public class Toolbar : ViewGroup
    {
        public Toolbar(Context context) : base(context)
        {
        }

        public Toolbar(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }
    }
}
