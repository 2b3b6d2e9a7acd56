// Stand-in for the device (host side, not Android API): boots the app, runs its main looper, activity stack,
// services, alarms, dialogs and toasts, and prints what a person would see.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Xml.Linq;
using Android.Content;
using Android.Content.PM;
using Android.Content.Res;
using Android.OS;
using Android.Runtime;
using Android.Views;

namespace Android.App
{
    public partial class Device
    {
        private static Device current;

        private readonly object queueLock = new object();
        private readonly List<QueuedAction> queue = new List<QueuedAction>();
        private readonly object outputLock = new object();
        private readonly StringBuilder output = new StringBuilder();
        private readonly List<Activity> stack = new List<Activity>();
        private readonly Dictionary<Type, ServiceRecord> services = new Dictionary<Type, ServiceRecord>();
        private readonly List<DialogModel> dialogs = new List<DialogModel>();
        private readonly string root;
        private long sequence;
        private int mainThreadId;
        private MenuImpl openMenu;
        private AlarmManager alarmManager;
        private Android.Net.ConnectivityManager connectivityManager;
        private WindowManager windowManager;

        public Device(string root, IEnumerable<string> installedPackages = null)
        {
            this.root = Path.GetFullPath(root);
            Directory.CreateDirectory(this.root);
            ExternalStoragePath = Path.Combine(this.root, "sdcard");
            Directory.CreateDirectory(ExternalStoragePath);
            Directory.CreateDirectory(Path.Combine(this.root, "shared_prefs"));
            mainThreadId = Thread.CurrentThread.ManagedThreadId;
            Permissions = new PermissionStore(this);
            Installed = new ListFile(Path.Combine(this.root, "installed_packages.txt"));
            foreach (var package in installedPackages ?? Enumerable.Empty<string>())
            {
                Installed.Add(package.Trim());
            }
            current = this;
        }

        public static Device Current
        {
            get { return current; }
        }

        /// <summary>
        /// Where everything the device prints also goes, as it happens.
        /// </summary>
        public static TextWriter Out { get; } = Console.Out;

        public bool Offline { get; set; }

        public Activity CurrentActivity
        {
            get { return stack.LastOrDefault(); }
        }

        internal Assembly App { get; private set; }

        internal Application Application { get; private set; }

        internal string PackageName { get; private set; } = "app";

        internal string ExternalStoragePath { get; }

        internal Resources Resources { get; } = new Resources();

        internal AssetManager Assets { get; private set; }

        internal PackageManager PackageManager { get; private set; }

        internal ResourceTable ResourceTable { get; private set; }

        internal LayoutInflaterEngine Inflater { get; private set; }

        internal PermissionStore Permissions { get; }

        internal ListFile Installed { get; }

        internal string RootPath
        {
            get { return root; }
        }

        internal bool IsMainThread
        {
            get { return Thread.CurrentThread.ManagedThreadId == mainThreadId; }
        }

        internal static Assembly FindAppAssembly()
        {
            var loaded = AppDomain.CurrentDomain.GetAssemblies().FirstOrDefault(a => a.GetName().Name == "LanteMex");
            if (loaded != null)
            {
                return loaded;
            }
            try
            {
                return Assembly.Load("LanteMex");
            }
            catch (FileNotFoundException)
            {
                return null;
            }
        }

        public void Boot()
        {
            mainThreadId = Thread.CurrentThread.ManagedThreadId;
            var baseDir = AppContext.BaseDirectory;
            System.Environment.CurrentDirectory = baseDir;
            App = FindAppAssembly();
            if (App == null)
            {
                throw new InvalidOperationException("The app assembly LanteMex is not in " + baseDir);
            }
            var manifest = ReadManifest(Path.Combine(baseDir, "AndroidManifest.xml"));
            Installed.Add(PackageName);
            PackageManager = new DevicePackageManager(this, manifest);
            Assets = new AssetManager(Path.Combine(baseDir, "assets"));
            ResourceTable = new ResourceTable(App, Path.Combine(baseDir, "Resources"));
            Inflater = new LayoutInflaterEngine(this);

            var appType = AppTypes().FirstOrDefault(t => t.GetCustomAttribute<ApplicationAttribute>() != null);
            if (appType != null)
            {
                Safe(() =>
                {
                    Application = (Application)Activator.CreateInstance(appType, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic,
                        null, new object[] { IntPtr.Zero, JniHandleOwnership.DoNotTransfer }, null);
                });
            }
            if (Application != null)
            {
                Safe(() => Application.OnCreate());
            }
            var launcher = AppTypes().FirstOrDefault(t => t.GetCustomAttribute<ActivityAttribute>()?.MainLauncher == true);
            if (launcher == null)
            {
                Print("[device] the app has no main launcher activity");
                return;
            }
            StartActivity(new Intent(Application, launcher), null, -1);
            Pump();
        }

        private XElement ReadManifest(string file)
        {
            if (!File.Exists(file))
            {
                return new XElement("manifest");
            }
            var manifest = XDocument.Load(file).Root;
            PackageName = (string)manifest.Attribute("package") ?? PackageName;
            return manifest;
        }

        internal IEnumerable<Type> AppTypes()
        {
            Type[] types;
            try
            {
                types = App.GetTypes();
            }
            catch (ReflectionTypeLoadException e)
            {
                types = e.Types.Where(t => t != null).ToArray();
            }
            return types;
        }

        // ---- output ----

        internal void Print(string line)
        {
            lock (outputLock)
            {
                Out.WriteLine(line);
                output.AppendLine(line);
            }
        }

        private string TakeOutput()
        {
            lock (outputLock)
            {
                var text = output.ToString();
                output.Clear();
                return text;
            }
        }

        internal void PrintError(Exception e)
        {
            while ((e is TargetInvocationException || e is AggregateException) && e.InnerException != null)
            {
                e = e.InnerException;
            }
            var line = "[error] " + e.GetType().FullName + ": " + e.Message;
            var frame = new StackTrace(e, true).GetFrames()
                .FirstOrDefault(f => f.GetMethod()?.DeclaringType?.Assembly.GetName().Name.StartsWith("LanteMex") == true);
            if (frame != null)
            {
                var method = frame.GetMethod();
                line += " (at " + method.DeclaringType.FullName + "." + method.Name
                    + (frame.GetFileLineNumber() > 0 ? " line " + frame.GetFileLineNumber() : "") + ")";
            }
            Print(line);
        }

        // Runs an app callback; an uncaught exception is printed and the app keeps running.
        internal bool Safe(Action action)
        {
            // Android ends the process when an app callback throws an uncaught exception, but here
            // only the error line is printed.
            try
            {
                action();
                return true;
            }
            catch (Exception e)
            {
                PrintError(e);
                return false;
            }
        }

        // ---- main looper ----

        private sealed class QueuedAction
        {
            internal long Due;
            internal long Sequence;
            internal Action Action;
        }

        private static long Now
        {
            get { return Stopwatch.GetTimestamp() * 1000 / Stopwatch.Frequency; }
        }

        internal void Post(Action action, long delayMillis)
        {
            lock (queueLock)
            {
                queue.Add(new QueuedAction { Due = Now + Math.Max(0, delayMillis), Sequence = sequence++, Action = action });
            }
        }

        internal void RunOnMain(Action action)
        {
            if (IsMainThread)
            {
                action();
            }
            else
            {
                Post(action, 0);
            }
        }

        // Runs every message that is due, including ones posted meanwhile.
        internal void Pump()
        {
            while (true)
            {
                QueuedAction next;
                lock (queueLock)
                {
                    var now = Now;
                    next = queue.Where(q => q.Due <= now).OrderBy(q => q.Due).ThenBy(q => q.Sequence).FirstOrDefault();
                    if (next == null)
                    {
                        return;
                    }
                    queue.Remove(next);
                }
                Safe(next.Action);
            }
        }

        private void Wait(double seconds)
        {
            var deadline = Now + (long)(seconds * 1000);
            do
            {
                Pump();
                var left = deadline - Now;
                if (left > 0)
                {
                    Thread.Sleep((int)Math.Min(left, 10));
                }
            }
            while (Now < deadline);
            Pump();
        }

        // ---- activities ----

        internal void StartActivity(Intent intent, Activity caller, int requestCode)
        {
            Post(() => StartActivityNow(intent, caller, requestCode), 0);
        }

        private Type ResolveComponent(Intent intent, Type baseType)
        {
            if (intent.TargetType != null)
            {
                return intent.TargetType;
            }
            if (intent.Action == null || App == null)
            {
                return null;
            }
            return AppTypes().FirstOrDefault(t => baseType.IsAssignableFrom(t) && !t.IsAbstract
                && t.GetCustomAttributes<IntentFilterAttribute>().Any(f => f.Actions != null && f.Actions.Contains(intent.Action)));
        }

        private void StartActivityNow(Intent intent, Activity caller, int requestCode)
        {
            var type = ResolveComponent(intent, typeof(Activity));
            if (type == null)
            {
                Print("[intent] " + intent.Describe());
                return;
            }
            var previous = CurrentActivity;
            if (previous != null && previous.LifeState == Activity.State.Resumed)
            {
                Safe(previous.PerformPause);
            }
            Activity activity = null;
            if (!Safe(() => activity = (Activity)Activator.CreateInstance(type)))
            {
                return;
            }
            activity.Intent = intent;
            activity.Caller = caller;
            activity.RequestCode = requestCode;
            var label = type.GetCustomAttribute<ActivityAttribute>()?.Label;
            activity.Title = label == null ? "" : ResourceTable.ResolveText(label);
            openMenu = null;
            stack.Add(activity);
            var steps = new Action[] { activity.PerformCreate, activity.PerformStart, activity.PerformPostCreate, activity.PerformResume };
            foreach (var step in steps)
            {
                if (activity.Finishing)
                {
                    break;
                }
                Safe(step);
            }
            Post(() => EnsureOptionsMenu(activity), 0);
            if (previous != null && stack.Contains(previous) && previous.LifeState == Activity.State.Paused)
            {
                Safe(previous.PerformStop);
            }
        }

        private MenuImpl EnsureOptionsMenu(Activity activity)
        {
            if (activity.OptionsMenu == null && stack.Contains(activity) && !activity.Finishing)
            {
                var menu = new MenuImpl(false, null);
                activity.OptionsMenu = menu;
                Safe(() => activity.OnCreateOptionsMenu(menu));
            }
            return activity.OptionsMenu;
        }

        internal void FinishActivity(Activity activity)
        {
            if (!stack.Contains(activity))
            {
                return;
            }
            var wasTop = activity == CurrentActivity;
            stack.Remove(activity);
            if (openMenu != null && wasTop)
            {
                openMenu = null;
            }
            if (activity.LifeState == Activity.State.Resumed)
            {
                Safe(activity.PerformPause);
            }
            var caller = activity.Caller;
            if (caller != null && activity.RequestCode >= 0 && stack.Contains(caller))
            {
                Safe(() => caller.DispatchActivityResult(activity.RequestCode, activity.ResultCode, activity.ResultData));
            }
            var top = CurrentActivity;
            if (wasTop && top != null && !top.Finishing && top.LifeState != Activity.State.Resumed)
            {
                if (top.LifeState == Activity.State.Stopped)
                {
                    Safe(top.PerformRestart);
                    Safe(top.PerformStart);
                }
                Safe(top.PerformResume);
            }
            if (activity.LifeState != Activity.State.Stopped)
            {
                Safe(activity.PerformStop);
            }
            Safe(activity.PerformDestroy);
            dialogs.RemoveAll(d => d.Context == activity);
            if (stack.Count == 0)
            {
                Print("[device] the app has no screen open");
            }
        }

        // ---- services ----

        private sealed class ServiceRecord
        {
            internal Service Instance;
            internal bool Started;
            internal int StartId;
            internal IBinder Binder;
            internal bool BinderMade;
            internal Intent BindIntent;
            internal readonly List<IServiceConnection> Connections = new List<IServiceConnection>();
        }

        private ServiceRecord EnsureService(Type type)
        {
            if (services.TryGetValue(type, out var record))
            {
                return record;
            }
            Service instance = null;
            if (!Safe(() => instance = (Service)Activator.CreateInstance(type)))
            {
                return null;
            }
            record = new ServiceRecord { Instance = instance };
            services[type] = record;
            Safe(instance.OnCreate);
            return record;
        }

        internal ComponentName StartService(Intent intent)
        {
            var type = ResolveComponent(intent, typeof(Service));
            if (type == null)
            {
                return null;
            }
            Post(() =>
            {
                var record = EnsureService(type);
                if (record != null)
                {
                    record.Started = true;
                    record.StartId++;
                    record.Instance.OnStartCommand(intent, 0, record.StartId);
                }
            }, 0);
            return new ComponentName(PackageName, type.FullName);
        }

        internal bool BindService(Intent intent, IServiceConnection connection, Bind flags)
        {
            var type = ResolveComponent(intent, typeof(Service));
            if (type == null)
            {
                return false;
            }
            // The flags are ignored, so the service is always created here, while Android creates
            // it on bind only when AutoCreate is given.
            Post(() =>
            {
                var record = EnsureService(type);
                if (record == null)
                {
                    return;
                }
                record.Connections.Add(connection);
                if (!record.BinderMade)
                {
                    record.BinderMade = true;
                    record.BindIntent = intent;
                    record.Binder = record.Instance.OnBind(intent);
                }
                if (record.Binder != null)
                {
                    connection.OnServiceConnected(new ComponentName(PackageName, type.FullName), record.Binder);
                }
            }, 0);
            return true;
        }

        internal void UnbindService(IServiceConnection connection)
        {
            Post(() =>
            {
                var entry = services.FirstOrDefault(s => s.Value.Connections.Contains(connection));
                // Unlike Android, which throws IllegalArgumentException when unbinding a
                // connection that is not bound, an unknown connection is ignored here.
                if (entry.Value == null)
                {
                    return;
                }
                var record = entry.Value;
                record.Connections.Remove(connection);
                if (record.Connections.Count == 0)
                {
                    Safe(() => record.Instance.OnUnbind(record.BindIntent));
                    if (!record.Started)
                    {
                        DestroyService(entry.Key);
                    }
                }
            }, 0);
        }

        internal void StopSelf(Service service)
        {
            Post(() =>
            {
                var entry = services.FirstOrDefault(s => s.Value.Instance == service);
                if (entry.Value == null)
                {
                    return;
                }
                entry.Value.Started = false;
                if (entry.Value.Connections.Count == 0)
                {
                    DestroyService(entry.Key);
                }
            }, 0);
        }

        private void DestroyService(Type type)
        {
            if (services.TryGetValue(type, out var record))
            {
                services.Remove(type);
                Safe(record.Instance.OnDestroy);
            }
        }

        // ---- system services, alarms ----

        internal Java.Lang.Object GetSystemService(string name)
        {
            switch (name)
            {
                case Context.AlarmService:
                    return alarmManager ?? (alarmManager = new AlarmManager());
                case Context.ConnectivityService:
                    return connectivityManager ?? (connectivityManager = new Android.Net.ConnectivityManager());
                case Context.WindowService:
                    return windowManager ?? (windowManager = new WindowManager());
                default:
                    return null;
            }
        }

        private void DeliverAlarms()
        {
            List<PendingIntent> alarms;
            if (alarmManager == null)
            {
                alarms = new List<PendingIntent>();
            }
            else
            {
                lock (alarmManager.Alarms)
                {
                    alarms = alarmManager.Alarms.ToList();
                }
            }
            Print("[alarm] " + alarms.Count + " alarm(s) delivered");
            foreach (var alarm in alarms)
            {
                StartService(alarm.Intent);
            }
        }

        // ---- toasts and dialogs ----

        internal void ShowToast(string text)
        {
            RunOnMain(() => Print("[toast] " + text));
        }

        internal void ShowDialog(DialogModel model)
        {
            RunOnMain(() =>
            {
                dialogs.Remove(model);
                dialogs.Add(model);
                Print("[dialog] " + model.Title + " / " + model.Message);
            });
        }

        internal DialogModel CurrentDialog
        {
            get { return dialogs.LastOrDefault(d => d.Context == CurrentActivity || !(d.Context is Activity)); }
        }
    }
}
