// Stand-in for the Android platform: Android.App (application, activities, fragments, services, alarms, dialogs).
// Lifecycles are driven by the host-side Android.App.Device.
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Runtime;
using Android.Views;

namespace Android.App
{
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ActivityAttribute : Attribute
    {
        public string Label { get; set; }

        public bool MainLauncher { get; set; }

        public string Theme { get; set; }

        public string Icon { get; set; }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ApplicationAttribute : Attribute
    {
    }

    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ServiceAttribute : Attribute
    {
    }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public sealed class IntentFilterAttribute : Attribute
    {
        public IntentFilterAttribute(string[] actions)
        {
            Actions = actions;
        }

        public string[] Actions { get; }
    }

    public class Application : ContextWrapper
    {
        protected Application(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        public static Context Context
        {
            get { return Device.Current.Application; }
        }

        public virtual void OnCreate()
        {
        }
    }

    public abstract class Service : ContextWrapper
    {
        public virtual void OnCreate()
        {
        }

        public abstract IBinder OnBind(Intent intent);

        public virtual bool OnUnbind(Intent intent)
        {
            return false;
        }

        public virtual StartCommandResult OnStartCommand(Intent intent, StartCommandFlags flags, int startId)
        {
            return StartCommandResult.Sticky;
        }

        public virtual void OnDestroy()
        {
        }

        public void StopSelf()
        {
            Device.Current.StopSelf(this);
        }
    }

    public enum StartCommandResult
    {
        Sticky = 1
    }

    [Flags]
    public enum StartCommandFlags
    {
        Redelivery = 1
    }

    public enum AlarmType
    {
        Rtc = 1
    }

    [Flags]
    public enum PendingIntentFlags
    {
        UpdateCurrent = 0x8000000
    }

    public class PendingIntent : Java.Lang.Object
    {
        private PendingIntent(Context context, int requestCode, Intent intent)
        {
            Context = context;
            RequestCode = requestCode;
            Intent = intent;
        }

        internal Context Context { get; }

        internal int RequestCode { get; }

        internal Intent Intent { get; }

        /// <summary>
        /// The flags are ignored in this stub. Each call returns a new object, and UpdateCurrent
        /// does not replace the extras of a matching pending intent as it does on Android.
        /// </summary>
        public static PendingIntent GetService(Context context, int requestCode, Intent intent, PendingIntentFlags flags)
        {
            return new PendingIntent(context, requestCode, intent);
        }

        // Two pending intents are the same when request code, action and component match (Intent.filterEquals).
        internal bool SameAs(PendingIntent other)
        {
            return other != null && other.RequestCode == RequestCode && other.Intent.Action == Intent.Action
                && other.Intent.TargetType == Intent.TargetType;
        }
    }

    public class AlarmManager : Java.Lang.Object
    {
        internal readonly List<PendingIntent> Alarms = new List<PendingIntent>();

        internal AlarmManager()
        {
        }

        /// <summary>
        /// The type, trigger time and interval are not kept in this stub. Only the operation is
        /// recorded, replacing a matching one. Android schedules the operation to fire.
        /// </summary>
        public void SetInexactRepeating(AlarmType type, long triggerAtMillis, long intervalMillis, PendingIntent operation)
        {
            lock (Alarms)
            {
                Alarms.RemoveAll(a => a.SameAs(operation));
                Alarms.Add(operation);
            }
        }

        public void Cancel(PendingIntent operation)
        {
            lock (Alarms)
            {
                Alarms.RemoveAll(a => a.SameAs(operation));
            }
        }
    }

    public enum Result
    {
        Canceled = 0,
        Ok = -1
    }

    public class Activity : ContextWrapper
    {
        internal enum State
        {
            New,
            Created,
            Started,
            Resumed,
            Paused,
            Stopped,
            Destroyed
        }

        private FragmentManager fragmentManager;

        public Activity()
        {
        }

        internal State LifeState { get; set; }

        internal Activity Caller { get; set; }

        internal int RequestCode { get; set; } = -1;

        internal Result ResultCode { get; private set; } = Result.Canceled;

        internal Intent ResultData { get; private set; }

        internal View ContentView { get; private set; }

        internal bool Finishing { get; private set; }

        internal MenuImpl OptionsMenu { get; set; }

        public Intent Intent { get; set; }

        public string Title { get; set; }

        public FragmentManager FragmentManager
        {
            get { return fragmentManager ?? (fragmentManager = new FragmentManager(this)); }
        }

        /// <summary>
        /// Returns a new inflater on every read in this stub, whereas Android's Activity returns
        /// the same cached MenuInflater.
        /// </summary>
        public MenuInflater MenuInflater
        {
            get { return new MenuInflater(this); }
        }

        public LayoutInflater LayoutInflater
        {
            get { return new LayoutInflater(this); }
        }

        protected virtual void OnCreate(Bundle savedInstanceState)
        {
        }

        protected virtual void OnPostCreate(Bundle savedInstanceState)
        {
        }

        protected virtual void OnStart()
        {
        }

        protected virtual void OnRestart()
        {
        }

        protected virtual void OnResume()
        {
        }

        protected virtual void OnPause()
        {
        }

        protected virtual void OnStop()
        {
        }

        protected virtual void OnDestroy()
        {
        }

        protected virtual void OnSaveInstanceState(Bundle outState)
        {
        }

        protected virtual void OnActivityResult(int requestCode, Result resultCode, Intent data)
        {
        }

        public virtual void SetContentView(int layoutResID)
        {
            ContentView = View.Inflate(this, layoutResID, null);
        }

        public virtual void SetContentView(View view)
        {
            ContentView = view;
        }

        /// <summary>
        /// The layout params are ignored in this stub, unlike Android, which applies them to the
        /// view.
        /// </summary>
        public virtual void SetContentView(View view, ViewGroup.LayoutParams @params)
        {
            ContentView = view;
        }

        public virtual void OnRequestPermissionsResult(int requestCode, string[] permissions, Permission[] grantResults)
        {
        }

        public virtual bool OnCreateOptionsMenu(IMenu menu)
        {
            return true;
        }

        public virtual bool OnOptionsItemSelected(IMenuItem item)
        {
            return false;
        }

        public virtual bool OnContextItemSelected(IMenuItem item)
        {
            return false;
        }

        public virtual void OnBackPressed()
        {
            Finish();
        }

        public View FindViewById(int id)
        {
            return ContentView?.FindViewById(id);
        }

        /// <summary>
        /// Empty in this stub. Android applies the given enter and exit animations.
        /// </summary>
        public void OverridePendingTransition(int enterAnim, int exitAnim)
        {
        }

        public void Finish()
        {
            if (Finishing)
            {
                return;
            }
            Finishing = true;
            Device.Current.Post(() => Device.Current.FinishActivity(this), 0);
        }

        public void SetTitle(int titleId)
        {
            Title = GetString(titleId);
        }

        public void SetResult(Result resultCode)
        {
            ResultCode = resultCode;
        }

        public void SetResult(Result resultCode, Intent data)
        {
            ResultCode = resultCode;
            ResultData = data;
        }

        public void StartActivityForResult(Intent intent, int requestCode)
        {
            Device.Current.StartActivity(intent, this, requestCode);
        }

        public void RunOnUiThread(Action action)
        {
            Device.Current.RunOnMain(action);
        }

        /// <summary>
        /// Always passes a null bundle to OnCreate, whereas Android passes the saved state when an
        /// activity is re-created. Fragments in this stub likewise always get null.
        /// </summary>
        internal void PerformCreate()
        {
            OnCreate(null);
            LifeState = State.Created;
            fragmentManager?.DispatchActivityCreated();
        }

        internal void PerformStart()
        {
            OnStart();
            LifeState = State.Started;
        }

        internal void PerformRestart()
        {
            OnRestart();
        }

        internal void PerformPostCreate()
        {
            OnPostCreate(null);
        }

        internal void PerformResume()
        {
            OnResume();
            LifeState = State.Resumed;
            fragmentManager?.DispatchResume();
        }

        internal void PerformPause()
        {
            OnPause();
            LifeState = State.Paused;
        }

        internal void PerformStop()
        {
            OnStop();
            LifeState = State.Stopped;
        }

        internal void PerformDestroy()
        {
            fragmentManager?.DispatchDestroy();
            OnDestroy();
            LifeState = State.Destroyed;
        }

        internal void DispatchActivityResult(int requestCode, Result resultCode, Intent data)
        {
            OnActivityResult(requestCode, resultCode, data);
        }

        internal IEnumerable<Fragment> Fragments
        {
            get { return fragmentManager == null ? Enumerable.Empty<Fragment>() : fragmentManager.Added; }
        }
    }

    public class Fragment : Java.Lang.Object
    {
        internal bool ActivityCreatedDone;

        public Activity Activity { get; internal set; }

        public View View { get; internal set; }

        public int Id { get; internal set; }

        public string Tag { get; internal set; }

        public virtual void OnAttach(Context context)
        {
        }

        public virtual void OnDetach()
        {
        }

        public virtual void OnCreate(Bundle savedInstanceState)
        {
        }

        public virtual View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            return null;
        }

        public virtual void OnActivityCreated(Bundle savedInstanceState)
        {
        }

        public virtual void OnResume()
        {
        }

        public virtual void OnDestroy()
        {
        }

        public string GetString(int resId)
        {
            return Device.Current.Resources.GetString(resId);
        }
    }

    public class FragmentManager : Java.Lang.Object
    {
        private readonly Activity host;
        internal readonly List<Fragment> Added = new List<Fragment>();

        internal FragmentManager(Activity host)
        {
            this.host = host;
        }

        public FragmentTransaction BeginTransaction()
        {
            return new FragmentTransaction(this);
        }

        public Fragment FindFragmentByTag(string tag)
        {
            return Added.LastOrDefault(f => f.Tag == tag);
        }

        public Fragment FindFragmentById(int id)
        {
            return Added.LastOrDefault(f => f.Id == id);
        }

        // Attaches a fragment and brings it up to the activity's state; a fragment from a layout places its view
        // itself (the inflater), one added by a transaction goes into its container.
        internal void Attach(Fragment fragment, int id, string tag, ViewGroup container, bool fromLayout)
        {
            fragment.Id = id;
            fragment.Tag = tag;
            fragment.Activity = host;
            Added.Add(fragment);
            fragment.OnAttach(host);
            fragment.OnCreate(null);
            var view = fragment.OnCreateView(new LayoutInflater(host), container, null);
            fragment.View = view;
            if (view != null)
            {
                if (fromLayout)
                {
                    if (id != 0)
                    {
                        view.Id = id;
                    }
                }
                else
                {
                    container?.AddView(view);
                }
            }
            if (host.LifeState >= Activity.State.Created && host.LifeState < Activity.State.Destroyed)
            {
                fragment.ActivityCreatedDone = true;
                fragment.OnActivityCreated(null);
            }
            if (host.LifeState == Activity.State.Resumed)
            {
                fragment.OnResume();
            }
        }

        internal void DispatchActivityCreated()
        {
            foreach (var fragment in Added.ToList())
            {
                if (!fragment.ActivityCreatedDone)
                {
                    fragment.ActivityCreatedDone = true;
                    fragment.OnActivityCreated(null);
                }
            }
        }

        internal void DispatchResume()
        {
            foreach (var fragment in Added.ToList())
            {
                fragment.OnResume();
            }
        }

        internal void DispatchDestroy()
        {
            foreach (var fragment in Added.ToList())
            {
                fragment.OnDestroy();
                fragment.OnDetach();
            }
        }

        internal void Commit(List<Tuple<int, Fragment, string>> adds)
        {
            foreach (var add in adds)
            {
                var container = host.FindViewById(add.Item1) as ViewGroup;
                Attach(add.Item2, add.Item1, add.Item3, container, false);
            }
        }
    }

    public class FragmentTransaction : Java.Lang.Object
    {
        private readonly FragmentManager manager;
        private readonly List<Tuple<int, Fragment, string>> adds = new List<Tuple<int, Fragment, string>>();

        internal FragmentTransaction(FragmentManager manager)
        {
            this.manager = manager;
        }

        public FragmentTransaction Add(int containerViewId, Fragment fragment, string tag)
        {
            adds.Add(Tuple.Create(containerViewId, fragment, tag));
            return this;
        }

        /// <summary>
        /// Adds the fragments at once, while Android only schedules the commit to run on the main
        /// thread. The return value is also 0, while Android returns a negative number when the
        /// transaction was not added to the back stack.
        /// </summary>
        public int Commit()
        {
            manager.Commit(adds);
            return 0;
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

        public class Builder : DialogBuilder<Builder, AlertDialog>
        {
            public Builder(Context context) : base(context, model => new AlertDialog(model), dialog => dialog.Show())
            {
            }
        }
    }

    // Host-side base of both AlertDialog.Builder kinds (android.app and V7), which share every member.
    public abstract class DialogBuilder<TBuilder, TDialog> : Java.Lang.Object where TBuilder : DialogBuilder<TBuilder, TDialog>
    {
        private readonly DialogModel model;
        private readonly Func<DialogModel, TDialog> create;
        private readonly Action<TDialog> show;

        internal DialogBuilder(Context context, Func<DialogModel, TDialog> create, Action<TDialog> show)
        {
            model = new DialogModel(context);
            this.create = create;
            this.show = show;
        }

        public TBuilder SetTitle(string title)
        {
            model.Title = title;
            return (TBuilder)this;
        }

        public TBuilder SetTitle(int titleId)
        {
            model.Title = model.Text(titleId);
            return (TBuilder)this;
        }

        public TBuilder SetMessage(string message)
        {
            model.Message = message;
            return (TBuilder)this;
        }

        public TBuilder SetMessage(int messageId)
        {
            model.Message = model.Text(messageId);
            return (TBuilder)this;
        }

        public TBuilder SetCancelable(bool cancelable)
        {
            model.Cancelable = cancelable;
            return (TBuilder)this;
        }

        public TBuilder SetItems(string[] items, EventHandler<DialogClickEventArgs> handler)
        {
            model.Items = items;
            model.ItemHandler = handler;
            return (TBuilder)this;
        }

        public TBuilder SetView(View view)
        {
            model.View = view;
            return (TBuilder)this;
        }

        public TBuilder SetPositiveButton(int textId, EventHandler<DialogClickEventArgs> handler)
        {
            return SetPositiveButton(model.Text(textId), handler);
        }

        public TBuilder SetPositiveButton(string text, EventHandler<DialogClickEventArgs> handler)
        {
            model.Positive = text;
            model.PositiveHandler = handler;
            return (TBuilder)this;
        }

        public TBuilder SetNegativeButton(int textId, EventHandler<DialogClickEventArgs> handler)
        {
            return SetNegativeButton(model.Text(textId), handler);
        }

        public TBuilder SetNegativeButton(string text, EventHandler<DialogClickEventArgs> handler)
        {
            model.Negative = text;
            model.NegativeHandler = handler;
            return (TBuilder)this;
        }

        public TDialog Create()
        {
            return create(model);
        }

        public TDialog Show()
        {
            var dialog = Create();
            show(dialog);
            return dialog;
        }
    }

    // What an open dialog holds, for both AlertDialog kinds and the device's own permission dialog.
    internal sealed class DialogModel
    {
        internal DialogModel(Context context)
        {
            Context = context;
        }

        internal Context Context { get; }

        internal object Sender { get; set; }

        internal string Title { get; set; }

        internal string Message { get; set; }

        internal bool Cancelable { get; set; } = true;

        internal string[] Items { get; set; }

        internal EventHandler<DialogClickEventArgs> ItemHandler { get; set; }

        internal View View { get; set; }

        internal string Positive { get; set; }

        internal EventHandler<DialogClickEventArgs> PositiveHandler { get; set; }

        internal string Negative { get; set; }

        internal EventHandler<DialogClickEventArgs> NegativeHandler { get; set; }

        internal string Text(int id)
        {
            return Device.Current.Resources.GetString(id);
        }
    }
}
