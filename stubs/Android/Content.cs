// Stand-in for the Android platform: Android.Content (contexts, intents, receivers, shared preferences).
// The work behind these members is done by the host-side Android.App.Device.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Android.App;
using Android.Content.PM;
using Android.Content.Res;
using Android.OS;
using Android.Runtime;

namespace Android.Content
{
    public abstract class Context : Java.Lang.Object
    {
        public const string AlarmService = "alarm";
        public const string ConnectivityService = "connectivity";
        public const string WindowService = "window";

        protected Context()
        {
        }

        protected Context(IntPtr handle, JniHandleOwnership transfer)
        {
        }

        public Resources Resources
        {
            get { return Device.Current.Resources; }
        }

        public AssetManager Assets
        {
            get { return Device.Current.Assets; }
        }

        public Context ApplicationContext
        {
            // Unlike Android, where the application context is always set, this gives null when
            // the app has no class marked with ApplicationAttribute, because the device then never
            // creates an Application.
            get { return Device.Current.Application; }
        }

        public PackageManager PackageManager
        {
            get { return Device.Current.PackageManager; }
        }

        public string PackageName
        {
            get { return Device.Current.PackageName; }
        }

        public ISharedPreferences GetSharedPreferences(string name, FileCreationMode mode)
        {
            return Device.Current.GetSharedPreferences(name);
        }

        public string GetString(int resId)
        {
            return Resources.GetString(resId);
        }

        public string GetText(int resId)
        {
            return Resources.GetString(resId);
        }

        public virtual void StartActivity(Intent intent)
        {
            // Unlike Android, which throws ActivityNotFoundException when no activity matches the
            // intent, this stub never throws: the device prints an intent that no app activity
            // resolves and returns.
            Device.Current.StartActivity(intent, null, -1);
        }

        public ComponentName StartService(Intent service)
        {
            return Device.Current.StartService(service);
        }

        public bool BindService(Intent service, IServiceConnection conn, Bind flags)
        {
            return Device.Current.BindService(service, conn, flags);
        }

        public void UnbindService(IServiceConnection conn)
        {
            Device.Current.UnbindService(conn);
        }

        // Nothing on the device sends broadcasts, so a registration is not kept.
        public Intent RegisterReceiver(BroadcastReceiver receiver, IntentFilter filter)
        {
            return null;
        }

        /// <summary>
        /// Unlike Android, which throws IllegalArgumentException for a receiver that is not
        /// registered, this stub does nothing.
        /// </summary>
        public void UnregisterReceiver(BroadcastReceiver receiver)
        {
        }

        public Java.Lang.Object GetSystemService(string name)
        {
            return Device.Current.GetSystemService(name);
        }

        /// <summary>
        /// This does nothing in the stub, while Android applies the given theme to the context.
        /// </summary>
        public virtual void SetTheme(int resid)
        {
        }
    }

    public class ContextWrapper : Context
    {
        protected ContextWrapper()
        {
        }

        protected ContextWrapper(IntPtr handle, JniHandleOwnership transfer)
        {
        }
    }

    public class ComponentName : Java.Lang.Object
    {
        public ComponentName(string pkg, string cls)
        {
            PackageName = pkg;
            ClassName = cls;
        }

        public string PackageName { get; }

        public string ClassName { get; }
    }

    public class Intent : Java.Lang.Object
    {
        public const string ActionView = "android.intent.action.VIEW";

        // Extras in the order they were put, for printing.
        internal readonly List<KeyValuePair<string, object>> Extras = new List<KeyValuePair<string, object>>();

        public Intent()
        {
        }

        public Intent(string action, Android.Net.Uri uri)
        {
            Action = action;
            Data = uri;
        }

        public Intent(Context packageContext, Type type)
        {
            TargetType = type;
        }

        // The component of an explicit intent.
        internal Type TargetType { get; set; }

        public string Action { get; set; }

        public Android.Net.Uri Data { get; set; }

        public string Type { get; set; }

        public ActivityFlags Flags { get; set; }

        public Intent SetAction(string action)
        {
            Action = action;
            return this;
        }

        public Intent SetDataAndType(Android.Net.Uri data, string type)
        {
            Data = data;
            Type = type;
            return this;
        }

        public Intent SetFlags(ActivityFlags flags)
        {
            Flags = flags;
            return this;
        }

        public Intent AddFlags(ActivityFlags flags)
        {
            Flags |= flags;
            return this;
        }

        public Intent PutExtra(string name, string value)
        {
            return Put(name, value);
        }

        public Intent PutExtra(string name, bool value)
        {
            return Put(name, value);
        }

        public Intent PutExtra(string name, int value)
        {
            return Put(name, value);
        }

        public int GetIntExtra(string name, int defaultValue)
        {
            return Get(name) is int value ? value : defaultValue;
        }



        private Intent Put(string name, object value)
        {
            Extras.RemoveAll(e => e.Key == name);
            Extras.Add(new KeyValuePair<string, object>(name, value));
            return this;
        }

        private object Get(string name)
        {
            return Extras.Where(e => e.Key == name).Select(e => e.Value).FirstOrDefault();
        }

        internal string Describe()
        {
            var parts = new List<string> { Action ?? "(no action)" };
            if (Data != null)
            {
                parts.Add(Data.ToString());
            }
            if (Type != null)
            {
                parts.Add("type=" + Type);
            }
            if (Extras.Count > 0)
            {
                parts.Add("extras(" + string.Join(",", Extras.Select(e => e.Key + "=" + Format(e.Value))) + ")");
            }
            return string.Join(" ", parts);
        }

        private static string Format(object value)
        {
            if (value is bool b)
            {
                return b ? "true" : "false";
            }
            return Convert.ToString(value, CultureInfo.InvariantCulture);
        }
    }

    public class IntentFilter : Java.Lang.Object
    {
        /// <summary>
        /// The action is dropped in this stub, while Android's IntentFilter stores it as the
        /// filter's first action.
        /// </summary>
        public IntentFilter(string action)
        {
        }
    }

    public abstract class BroadcastReceiver : Java.Lang.Object
    {
        public abstract void OnReceive(Context context, Intent intent);
    }

    public interface IServiceConnection : IJavaObject
    {
        void OnServiceConnected(ComponentName name, IBinder service);

        void OnServiceDisconnected(ComponentName name);
    }

    public interface ISharedPreferences : IJavaObject
    {
        bool GetBoolean(string key, bool defValue);

        string GetString(string key, string defValue);

        ISharedPreferencesEditor Edit();

        void RegisterOnSharedPreferenceChangeListener(ISharedPreferencesOnSharedPreferenceChangeListener listener);

        void UnregisterOnSharedPreferenceChangeListener(ISharedPreferencesOnSharedPreferenceChangeListener listener);
    }

    public interface ISharedPreferencesEditor : IJavaObject
    {
        ISharedPreferencesEditor PutBoolean(string key, bool value);

        ISharedPreferencesEditor PutString(string key, string value);

        bool Commit();
    }

    public interface ISharedPreferencesOnSharedPreferenceChangeListener : IJavaObject
    {
        void OnSharedPreferenceChanged(ISharedPreferences sharedPreferences, string key);
    }

    public enum FileCreationMode
    {
        Private = 0
    }

    [Flags]
    public enum ActivityFlags
    {
        NoAnimation = 0x10000
    }

    [Flags]
    public enum Bind
    {
        AutoCreate = 1
    }

    public class DialogClickEventArgs : EventArgs
    {
        public DialogClickEventArgs(int which)
        {
            Which = which;
        }

        public int Which { get; }
    }

    public class ActivityNotFoundException : Exception
    {
        public ActivityNotFoundException(string message) : base(message)
        {
        }
    }
}

namespace Android.Content.PM
{
    public abstract class PackageManager : Java.Lang.Object
    {
        public abstract PackageInfo GetPackageInfo(string packageName, PackageInfoFlags flags);

        public class NameNotFoundException : Exception
        {
            public NameNotFoundException(string name) : base(name)
            {
            }
        }
    }

    public class PackageInfo : Java.Lang.Object
    {
        public string PackageName { get; internal set; }

        public string VersionName { get; internal set; }

        public int VersionCode { get; internal set; }
    }

    [Flags]
    public enum PackageInfoFlags
    {
        Activities = 1
    }

    public enum Permission
    {
        Denied = -1,
        Granted = 0
    }
}

namespace Android.Content.Res
{
    public class Resources : Java.Lang.Object
    {
        internal Resources()
        {
        }

        public string GetString(int id)
        {
            return Device.Current.ResourceTable.GetString(id);
        }

        public string[] GetStringArray(int id)
        {
            return Device.Current.ResourceTable.GetStringArray(id);
        }

        public class NotFoundException : Exception
        {
            public NotFoundException(string message) : base(message)
            {
            }
        }
    }

    public class AssetManager : Java.Lang.Object
    {
        private readonly string root;

        internal AssetManager(string root)
        {
            this.root = root;
        }

        public string[] List(string path)
        {
            var dir = System.IO.Path.Combine(root, path ?? "");
            if (!System.IO.Directory.Exists(dir))
            {
                return new string[0];
            }
            return System.IO.Directory.GetFileSystemEntries(dir).Select(System.IO.Path.GetFileName).OrderBy(n => n, StringComparer.Ordinal).ToArray();
        }

        public System.IO.Stream Open(string fileName)
        {
            var file = System.IO.Path.Combine(root, fileName);
            if (!System.IO.File.Exists(file))
            {
                throw new System.IO.FileNotFoundException(fileName);
            }
            return System.IO.File.OpenRead(file);
        }
    }
}
