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
            get { return actionBar ?? (actionBar = new ToolbarActionBar()); }
        }

        public void SetSupportActionBar(Android.Support.V7.Widget.Toolbar toolbar)
        {
            actionBar = new ToolbarActionBar();
        }
    }

    public abstract class ActionBar : Java.Lang.Object
    {
        public abstract void SetDisplayHomeAsUpEnabled(bool showHomeAsUp);

        public abstract void SetDisplayShowHomeEnabled(bool showHome);
    }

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

        public class Builder : Java.Lang.Object
        {
            private readonly DialogModel model;

            public Builder(Context context)
            {
                model = new DialogModel(context);
            }

            public Builder SetTitle(string title)
            {
                model.Title = title;
                return this;
            }

            public Builder SetTitle(int titleId)
            {
                model.Title = model.Text(titleId);
                return this;
            }

            public Builder SetMessage(string message)
            {
                model.Message = message;
                return this;
            }

            public Builder SetMessage(int messageId)
            {
                model.Message = model.Text(messageId);
                return this;
            }

            public Builder SetCancelable(bool cancelable)
            {
                model.Cancelable = cancelable;
                return this;
            }

            public Builder SetItems(string[] items, EventHandler<DialogClickEventArgs> handler)
            {
                model.Items = items;
                model.ItemHandler = handler;
                return this;
            }

            public Builder SetView(View view)
            {
                model.View = view;
                return this;
            }

            public Builder SetPositiveButton(int textId, EventHandler<DialogClickEventArgs> handler)
            {
                return SetPositiveButton(model.Text(textId), handler);
            }

            public Builder SetPositiveButton(string text, EventHandler<DialogClickEventArgs> handler)
            {
                model.Positive = text;
                model.PositiveHandler = handler;
                return this;
            }

            public Builder SetNegativeButton(int textId, EventHandler<DialogClickEventArgs> handler)
            {
                return SetNegativeButton(model.Text(textId), handler);
            }

            public Builder SetNegativeButton(string text, EventHandler<DialogClickEventArgs> handler)
            {
                model.Negative = text;
                model.NegativeHandler = handler;
                return this;
            }

            public AlertDialog Create()
            {
                return new AlertDialog(model);
            }

            public AlertDialog Show()
            {
                var dialog = Create();
                dialog.Show();
                return dialog;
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
