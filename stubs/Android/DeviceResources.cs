// Stand-in for the device (host side): the app's resources. Ids are named by reflection over the app's
// LanteMex.Resource classes (and Android.Resource for @android: ones); values, layouts, menus and preference
// screens are read from the app's Resources/ XML folder.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Text.RegularExpressions;
using System.Xml.Linq;
using Android.Content;
using Android.Content.Res;
using Android.Preferences;
using Android.Util;
using Android.Views;
using Android.Widget;

namespace Android.App
{
    internal sealed class ResourceTable
    {
        internal static readonly XNamespace AndroidNs = "http://schemas.android.com/apk/res/android";

        private static readonly Dictionary<string, string> FrameworkStrings = new Dictionary<string, string>
        {
            { "ok", "OK" }, { "cancel", "Cancel" }, { "yes", "Yes" }, { "no", "No" }
        };

        private readonly string folder;
        private readonly Dictionary<int, Tuple<string, string>> byId = new Dictionary<int, Tuple<string, string>>();
        private readonly Dictionary<string, int> byName = new Dictionary<string, int>();
        private readonly Dictionary<int, Tuple<string, string>> frameworkById = new Dictionary<int, Tuple<string, string>>();
        private readonly Dictionary<string, int> frameworkByName = new Dictionary<string, int>();
        private readonly Dictionary<string, string> strings = new Dictionary<string, string>();
        private readonly Dictionary<string, string[]> arrays = new Dictionary<string, string[]>();
        private int nextGeneratedId = 0x7f7f0000;

        internal ResourceTable(Assembly app, string folder)
        {
            this.folder = folder;
            var designer = app.GetType("LanteMex.Resource");
            if (designer != null)
            {
                AddIds(designer, byId, byName, false);
            }
            AddIds(typeof(Android.Resource), frameworkById, frameworkByName, true);
            // Only the unqualified values folder is read, so a qualified folder such as values-de
            // is never chosen, unlike Android, which picks resources by the device configuration;
            // Load below does the same for layouts, menus and xml files.
            var values = Path.Combine(folder, "values");
            if (Directory.Exists(values))
            {
                foreach (var file in Directory.GetFiles(values, "*.xml").OrderBy(f => f, StringComparer.Ordinal))
                {
                    ReadValues(XDocument.Load(file).Root);
                }
            }
        }

        private static void AddIds(Type designer, Dictionary<int, Tuple<string, string>> ids, Dictionary<string, int> names, bool framework)
        {
            foreach (var nested in designer.GetNestedTypes())
            {
                var type = TypeName(nested.Name);
                foreach (var field in nested.GetFields(BindingFlags.Public | BindingFlags.Static).Where(f => f.FieldType == typeof(int)))
                {
                    var name = framework ? Snake(field.Name) : field.Name;
                    var value = (int)field.GetValue(null);
                    if (!ids.ContainsKey(value))
                    {
                        ids[value] = Tuple.Create(type, name);
                    }
                    names[type + "/" + name] = value;
                }
            }
        }

        private static string TypeName(string className)
        {
            switch (className)
            {
                case "Dimension":
                    return "dimen";
                case "Attribute":
                    return "attr";
                case "Animation":
                    return "anim";
                case "Boolean":
                    return "bool";
                default:
                    return className.ToLowerInvariant();
            }
        }

        private static string Snake(string name)
        {
            var text = new StringBuilder();
            foreach (var c in name)
            {
                if (char.IsUpper(c) && text.Length > 0)
                {
                    text.Append('_');
                }
                text.Append(char.ToLowerInvariant(c));
            }
            return text.ToString();
        }

        private void ReadValues(XElement resources)
        {
            foreach (var element in resources.Elements())
            {
                var name = (string)element.Attribute("name");
                switch (element.Name.LocalName)
                {
                    case "string":
                        strings[name] = Unescape(element.Value);
                        break;
                    case "string-array":
                    case "array":
                        arrays[name] = element.Elements("item").Select(i => Unescape(i.Value)).ToArray();
                        break;
                }
            }
        }

        // Android string rules: quoted text kept as is, otherwise white space collapsed; backslash escapes.
        private static string Unescape(string value)
        {
            var text = value.Trim();
            if (text.Length >= 2 && text[0] == '"' && text[text.Length - 1] == '"')
            {
                text = text.Substring(1, text.Length - 2);
            }
            else
            {
                text = Regex.Replace(text, @"\s+", " ");
            }
            return Regex.Replace(text, @"\\(.)", m => m.Groups[1].Value == "n" ? "\n" : m.Groups[1].Value == "t" ? "\t" : m.Groups[1].Value);
        }

        private Tuple<string, string> Find(int id)
        {
            if (byId.TryGetValue(id, out var entry))
            {
                return entry;
            }
            return frameworkById.TryGetValue(id, out var framework) ? Tuple.Create(framework.Item1, "android:" + framework.Item2) : null;
        }

        internal string NameOf(int id, string type)
        {
            var entry = Find(id);
            if (entry == null || entry.Item1 != type)
            {
                throw new Resources.NotFoundException("Resource ID #0x" + id.ToString("x") + (entry == null ? "" : " is a " + entry.Item1 + ", not a " + type));
            }
            return entry.Item2;
        }

        internal string IdName(int id)
        {
            var entry = Find(id);
            return entry != null ? entry.Item2 : id.ToString();
        }

        // A name as the launcher takes it: "feedList" or "android:list"; -1 when unknown.
        internal int IdByName(string name)
        {
            if (name.StartsWith("android:"))
            {
                return frameworkByName.TryGetValue("id/" + name.Substring(8), out var framework) ? framework : -1;
            }
            return byName.TryGetValue("id/" + name, out var id) ? id : -1;
        }

        internal int ResolveReference(string value)
        {
            var match = Regex.Match(value, @"^@(\+)?(android:)?([a-z]+)/(.+)$");
            if (!match.Success)
            {
                throw new InvalidOperationException("Not a resource reference: " + value);
            }
            var key = match.Groups[3].Value + "/" + match.Groups[4].Value;
            if (match.Groups[2].Success)
            {
                if (frameworkByName.TryGetValue(key, out var framework))
                {
                    return framework;
                }
                throw new Resources.NotFoundException("@android:" + key);
            }
            if (byName.TryGetValue(key, out var id))
            {
                return id;
            }
            if (match.Groups[3].Value == "id")
            {
                // An id the designer lacks gets a new value, as aapt would give it.
                id = nextGeneratedId++;
                byName[key] = id;
                byId[id] = Tuple.Create("id", match.Groups[4].Value);
                return id;
            }
            throw new Resources.NotFoundException("@" + key + " is not in the app's Resource class");
        }

        internal string GetString(int id)
        {
            var name = NameOf(id, "string");
            if (name.StartsWith("android:"))
            {
                // Only the four entries of FrameworkStrings are known; any other @android:string
                // id throws a KeyNotFoundException here, where Android would return the framework
                // text.
                return FrameworkStrings[name.Substring(8)];
            }
            if (!strings.TryGetValue(name, out var value))
            {
                throw new Resources.NotFoundException("String resource " + name + " is not in Resources/values");
            }
            return value.StartsWith("@string/") ? ResolveText(value) : value;
        }

        internal string[] GetStringArray(int id)
        {
            var name = NameOf(id, "array");
            if (!arrays.TryGetValue(name, out var value))
            {
                throw new Resources.NotFoundException("Array resource " + name + " is not in Resources/values");
            }
            return value.Select(ResolveText).ToArray();
        }

        // An attribute's text: a literal, or a @string reference.
        internal string ResolveText(string value)
        {
            if (value != null && (value.StartsWith("@string/") || value.StartsWith("@android:string/")))
            {
                return GetString(ResolveReference(value));
            }
            return value;
        }

        internal string[] ResolveArray(string value)
        {
            return GetStringArray(ResolveReference(value));
        }

        internal XElement Load(string type, int id)
        {
            var name = NameOf(id, type);
            var dir = Path.Combine(folder, type);
            var file = Path.Combine(dir, name + ".xml");
            if (!File.Exists(file))
            {
                throw new Resources.NotFoundException("Resources/" + type + "/" + name + ".xml is missing");
            }
            return XDocument.Load(file).Root;
        }

        internal static string Attr(XElement element, string name)
        {
            return (string)element.Attribute(AndroidNs + name) ?? (string)element.Attribute(name);
        }

        internal void InflateMenu(int menuRes, MenuImpl menu)
        {
            // Every item element, those inside a submenu included, is added flat to this one menu,
            // and only id, title and visible are read; Android nests submenus and also applies
            // attributes such as icon and showAsAction.
            foreach (var item in Load("menu", menuRes).Descendants().Where(e => e.Name.LocalName == "item"))
            {
                var id = Attr(item, "id");
                var added = menu.Add(id == null ? 0 : ResolveReference(id), ResolveText(Attr(item, "title")) ?? "");
                if (Attr(item, "visible") == "false")
                {
                    added.SetVisible(false);
                }
            }
        }

        internal List<Preference> InflatePreferences(int xmlRes)
        {
            // Every element of the file, the root screen and categories included, becomes one
            // Preference in a flat list, unlike Android's nested preference hierarchy.
            return Load("xml", xmlRes).Descendants()
                .Select(e => new Preference(e.Name.LocalName, Attr(e, "key"), ResolveText(Attr(e, "title")), ResolveText(Attr(e, "summary"))))
                .ToList();
        }
    }

    // Makes views from Resources/layout XML.
    internal sealed class LayoutInflaterEngine
    {
        private static readonly string[] ViewNamespaces = { "Android.Widget", "Android.Views", "Android.Webkit", "Android.Support.V7.Widget" };
        private readonly Device device;

        internal LayoutInflaterEngine(Device device)
        {
            this.device = device;
        }

        internal View Inflate(Context context, int layoutId, ViewGroup root, bool attachToRoot)
        {
            View view;
            if (layoutId == Android.Resource.Layout.SimpleSpinnerItem || layoutId == Android.Resource.Layout.SimpleSpinnerDropDownItem)
            {
                // Both framework spinner layouts become a plain TextView with id text1; on Android
                // the drop-down one is a CheckedTextView.
                view = new TextView(context) { Id = Android.Resource.Id.Text1 };
            }
            else
            {
                view = Build(context, device.ResourceTable.Load("layout", layoutId), root);
            }
            if (root != null && attachToRoot)
            {
                root.AddView(view);
                return root;
            }
            return view;
        }

        private View Build(Context context, XElement element, ViewGroup parent)
        {
            var table = device.ResourceTable;
            var name = element.Name.LocalName;
            var id = ResourceTable.Attr(element, "id");
            if (name == "fragment")
            {
                return BuildFragment(context, element, parent);
            }
            var type = ViewType(name, element.HasElements);
            var view = (View)Activator.CreateInstance(type, context, new AttributeSet());
            if (id != null)
            {
                view.Id = table.ResolveReference(id);
                view.LayoutId = view.Id;
            }
            Apply(context, view, element);
            if (view is ViewGroup group && !(view is AdapterView))
            {
                foreach (var child in element.Elements())
                {
                    var childView = Build(context, child, group);
                    if (childView != null)
                    {
                        group.AddView(childView);
                    }
                }
            }
            return view;
        }

        private void Apply(Context context, View view, XElement element)
        {
            var table = device.ResourceTable;
            // Only text, checked, visibility, enabled, entries, max and progress are applied;
            // every other attribute in the layout, such as hint or inputType, is ignored here.
            var text = ResourceTable.Attr(element, "text");
            if (text != null && view is TextView textView)
            {
                textView.Text = table.ResolveText(text);
            }
            var isChecked = ResourceTable.Attr(element, "checked") == "true";
            if (view is CheckBox box)
            {
                box.Checked = isChecked;
            }
            if (view is CheckedTextView checkedText)
            {
                checkedText.Checked = isChecked;
            }
            switch (ResourceTable.Attr(element, "visibility"))
            {
                case "gone":
                    view.Visibility = ViewStates.Gone;
                    break;
                case "invisible":
                    view.Visibility = ViewStates.Invisible;
                    break;
            }
            if (ResourceTable.Attr(element, "enabled") == "false")
            {
                view.Enabled = false;
            }
            var entries = ResourceTable.Attr(element, "entries");
            if (entries != null)
            {
                // Entries always use the spinner item layout, also for a ListView, where Android
                // uses simple_list_item_1.
                var adapter = new ArrayAdapter<string>(context, Android.Resource.Layout.SimpleSpinnerItem, table.ResolveArray(entries));
                if (view is Spinner spinner)
                {
                    spinner.Adapter = adapter;
                }
                else if (view is AbsListView list)
                {
                    list.Adapter = adapter;
                }
            }
            if (view is ProgressBar progress)
            {
                if (int.TryParse(ResourceTable.Attr(element, "max"), out var max))
                {
                    progress.Max = max;
                }
                if (int.TryParse(ResourceTable.Attr(element, "progress"), out var value))
                {
                    progress.Progress = value;
                }
            }
        }

        private View BuildFragment(Context context, XElement element, ViewGroup parent)
        {
            var className = ResourceTable.Attr(element, "name") ?? (string)element.Attribute("class");
            var type = FindAppType(className);
            if (type == null)
            {
                throw new InvalidOperationException("<fragment> class " + className + " is not in the app");
            }
            var activity = context as Activity;
            if (activity == null)
            {
                throw new InvalidOperationException("<fragment> " + className + " needs an activity to inflate into");
            }
            var fragment = (Fragment)Activator.CreateInstance(type);
            var id = ResourceTable.Attr(element, "id");
            activity.FragmentManager.Attach(fragment, id == null ? 0 : device.ResourceTable.ResolveReference(id), ResourceTable.Attr(element, "tag"), parent, true);
            return fragment.View;
        }

        private Type FindAppType(string name)
        {
            return AppAssemblies().SelectMany(Types).FirstOrDefault(t => string.Equals(t.FullName, name, StringComparison.OrdinalIgnoreCase));
        }

        private IEnumerable<Assembly> AppAssemblies()
        {
            return AppDomain.CurrentDomain.GetAssemblies().Where(a => a.GetName().Name.StartsWith("LanteMex"));
        }

        private static IEnumerable<Type> Types(Assembly assembly)
        {
            try
            {
                return assembly.GetTypes();
            }
            catch (ReflectionTypeLoadException e)
            {
                return e.Types.Where(t => t != null);
            }
        }

        private readonly HashSet<string> warned = new HashSet<string>();

        private Type ViewType(string name, bool hasChildren)
        {
            var stubs = typeof(View).Assembly;
            Type type = null;
            if (name.Contains('.'))
            {
                type = FindAppType(name);
            }
            if (type == null && !name.Contains('.'))
            {
                type = ViewNamespaces.Select(ns => stubs.GetType(ns + "." + name)).FirstOrDefault(t => t != null && t.IsPublic && typeof(View).IsAssignableFrom(t));
            }
            // An unknown or abstract element falls back to LinearLayout or View, with one warning
            // per name, where Android's LayoutInflater throws an InflateException.
            if (type == null || type.IsAbstract)
            {
                if (warned.Add(name))
                {
                    Console.Error.WriteLine("[device] layout element <" + name + "> has no stand-in view; using " + (hasChildren ? "LinearLayout" : "View"));
                }
                type = hasChildren ? typeof(LinearLayout) : typeof(View);
            }
            return type;
        }
    }
}
