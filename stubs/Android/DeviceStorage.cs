// Stand-in for the device (host side): what it keeps under its root folder: shared preferences as XML files,
// granted permissions, installed packages; and the package manager reading the app's manifest.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Android.Content;
using Android.Content.PM;
using Android.OS;

namespace Android.App
{
    public partial class Device
    {
        private readonly Dictionary<string, SharedPreferencesFile> preferences = new Dictionary<string, SharedPreferencesFile>();

        internal ISharedPreferences GetSharedPreferences(string name)
        {
            lock (preferences)
            {
                if (!preferences.TryGetValue(name, out var prefs))
                {
                    prefs = new SharedPreferencesFile(this, Path.Combine(root, "shared_prefs", name + ".xml"));
                    preferences[name] = prefs;
                }
                return prefs;
            }
        }
    }

    // A set of names kept one a line in a file.
    internal sealed class ListFile
    {
        private readonly string file;
        private readonly HashSet<string> names;

        internal ListFile(string file)
        {
            this.file = file;
            names = new HashSet<string>(File.Exists(file) ? File.ReadAllLines(file).Where(l => l.Length > 0) : Enumerable.Empty<string>());
        }

        internal bool Contains(string name)
        {
            lock (names)
            {
                return names.Contains(name);
            }
        }

        internal void Add(string name)
        {
            lock (names)
            {
                if (!string.IsNullOrEmpty(name) && names.Add(name))
                {
                    File.WriteAllLines(file, names.OrderBy(n => n, StringComparer.Ordinal));
                }
            }
        }

        internal void Remove(string name)
        {
            lock (names)
            {
                if (names.Remove(name))
                {
                    File.WriteAllLines(file, names.OrderBy(n => n, StringComparer.Ordinal));
                }
            }
        }
    }

    internal sealed class PermissionStore
    {
        private readonly Device device;
        private readonly ListFile granted;
        private readonly ListFile denied;

        internal PermissionStore(Device device)
        {
            this.device = device;
            granted = new ListFile(Path.Combine(device.RootPath, "permissions_granted.txt"));
            denied = new ListFile(Path.Combine(device.RootPath, "permissions_denied.txt"));
        }

        internal bool IsGranted(string permission)
        {
            return granted.Contains(permission);
        }

        internal bool WasDenied(string permission)
        {
            return denied.Contains(permission);
        }

        // Asks the person through a dialog (allow/deny); the answer is kept and handed to the activity.
        internal void Request(Activity activity, string[] permissions, int requestCode)
        {
            if (permissions.All(IsGranted))
            {
                device.Post(() => activity.OnRequestPermissionsResult(requestCode, permissions,
                    permissions.Select(p => Permission.Granted).ToArray()), 0);
                return;
            }
            var model = new DialogModel(activity)
            {
                Title = "Allow " + device.PackageName + " to use " + string.Join(", ", permissions.Select(p => p.Substring(p.LastIndexOf('.') + 1))) + "?",
                Message = string.Join(", ", permissions),
                Cancelable = false,
                Positive = "Allow",
                Negative = "Deny"
            };
            model.PositiveHandler = (s, e) => Answer(activity, permissions, requestCode, true);
            model.NegativeHandler = (s, e) => Answer(activity, permissions, requestCode, false);
            model.Sender = model;
            device.ShowDialog(model);
        }

        private void Answer(Activity activity, string[] permissions, int requestCode, bool allow)
        {
            foreach (var permission in permissions)
            {
                if (allow)
                {
                    granted.Add(permission);
                    denied.Remove(permission);
                }
                else
                {
                    denied.Add(permission);
                }
            }
            var results = permissions.Select(p => IsGranted(p) ? Permission.Granted : Permission.Denied).ToArray();
            activity.OnRequestPermissionsResult(requestCode, permissions, results);
        }
    }

    internal sealed class DevicePackageManager : PackageManager
    {
        private static readonly XNamespace AndroidNs = "http://schemas.android.com/apk/res/android";
        private readonly Device device;
        private readonly PackageInfo own;

        internal DevicePackageManager(Device device, XElement manifest)
        {
            this.device = device;
            int.TryParse((string)manifest.Attribute(AndroidNs + "versionCode"), out var code);
            own = new PackageInfo
            {
                PackageName = device.PackageName,
                VersionCode = code,
                VersionName = (string)manifest.Attribute(AndroidNs + "versionName")
            };
        }

        public override PackageInfo GetPackageInfo(string packageName, PackageInfoFlags flags)
        {
            if (packageName == own.PackageName)
            {
                return own;
            }
            if (!device.Installed.Contains(packageName))
            {
                throw new NameNotFoundException(packageName);
            }
            // Any other installed package gets a fixed versionCode 1 and versionName "1.0" here,
            // and the flags are ignored, whereas Android reports that package's own version.
            return new PackageInfo { PackageName = packageName, VersionCode = 1, VersionName = "1.0" };
        }
    }

    // Shared preferences kept as an XML file like a phone's shared_prefs/<name>.xml; Commit writes it.
    internal sealed class SharedPreferencesFile : Java.Lang.Object, ISharedPreferences
    {
        private readonly Device device;
        private readonly string file;
        private readonly Dictionary<string, object> values = new Dictionary<string, object>();
        private readonly List<ISharedPreferencesOnSharedPreferenceChangeListener> listeners = new List<ISharedPreferencesOnSharedPreferenceChangeListener>();

        internal SharedPreferencesFile(Device device, string file)
        {
            this.device = device;
            this.file = file;
            if (File.Exists(file))
            {
                foreach (var element in XDocument.Load(file).Root.Elements())
                {
                    var name = (string)element.Attribute("name");
                    var value = (string)element.Attribute("value");
                    // Only string and boolean entries are read; the int, long, float and
                    // string-set entries that Android also stores are skipped here, so the next
                    // Save drops them from the file.
                    switch (element.Name.LocalName)
                    {
                        case "string":
                            values[name] = element.Value;
                            break;
                        case "boolean":
                            values[name] = value == "true";
                            break;
                    }
                }
            }
        }

        public bool GetBoolean(string key, bool defValue)
        {
            lock (values)
            {
                return values.TryGetValue(key, out var value) && value is bool b ? b : defValue;
            }
        }

        public string GetString(string key, string defValue)
        {
            lock (values)
            {
                return values.TryGetValue(key, out var value) && value is string s ? s : defValue;
            }
        }

        public ISharedPreferencesEditor Edit()
        {
            return new Editor(this);
        }

        public void RegisterOnSharedPreferenceChangeListener(ISharedPreferencesOnSharedPreferenceChangeListener listener)
        {
            lock (listeners)
            {
                if (!listeners.Contains(listener))
                {
                    listeners.Add(listener);
                }
            }
        }

        public void UnregisterOnSharedPreferenceChangeListener(ISharedPreferencesOnSharedPreferenceChangeListener listener)
        {
            lock (listeners)
            {
                listeners.Remove(listener);
            }
        }

        private void Apply(Dictionary<string, object> changes)
        {
            var changed = new List<string>();
            lock (values)
            {
                foreach (var change in changes)
                {
                    if (change.Value == null)
                    {
                        if (values.Remove(change.Key))
                        {
                            changed.Add(change.Key);
                        }
                        continue;
                    }
                    if (!values.TryGetValue(change.Key, out var old) || !Equals(old, change.Value))
                    {
                        values[change.Key] = change.Value;
                        changed.Add(change.Key);
                    }
                }
                Save();
            }
            List<ISharedPreferencesOnSharedPreferenceChangeListener> targets;
            lock (listeners)
            {
                targets = listeners.ToList();
            }
            if (changed.Count > 0 && targets.Count > 0)
            {
                device.RunOnMain(() =>
                {
                    foreach (var key in changed)
                    {
                        foreach (var listener in targets)
                        {
                            device.Safe(() => listener.OnSharedPreferenceChanged(this, key));
                        }
                    }
                });
            }
        }

        private void Save()
        {
            var map = new XElement("map");
            foreach (var pair in values.OrderBy(p => p.Key, StringComparer.Ordinal))
            {
                switch (pair.Value)
                {
                    case string s:
                        map.Add(new XElement("string", new XAttribute("name", pair.Key), s));
                        break;
                    case bool b:
                        map.Add(new XElement("boolean", new XAttribute("name", pair.Key), new XAttribute("value", b ? "true" : "false")));
                        break;
                }
            }
            using (var writer = System.Xml.XmlWriter.Create(file, new System.Xml.XmlWriterSettings { Encoding = new System.Text.UTF8Encoding(false), Indent = true }))
            {
                new XDocument(new XDeclaration("1.0", "utf-8", "yes"), map).Save(writer);
            }
        }

        private sealed class Editor : Java.Lang.Object, ISharedPreferencesEditor
        {
            private readonly SharedPreferencesFile owner;
            private readonly Dictionary<string, object> changes = new Dictionary<string, object>();

            internal Editor(SharedPreferencesFile owner)
            {
                this.owner = owner;
            }

            public ISharedPreferencesEditor PutBoolean(string key, bool value)
            {
                changes[key] = value;
                return this;
            }

            public ISharedPreferencesEditor PutString(string key, string value)
            {
                changes[key] = value;
                return this;
            }

            /// <summary>
            /// Always returns true here: Android's commit returns false when the write fails, but a
            /// failed write in this stub throws out of Save instead.
            /// </summary>
            public bool Commit()
            {
                owner.Apply(changes);
                changes.Clear();
                return true;
            }
        }
    }
}
