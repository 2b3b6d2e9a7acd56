// Stand-in for the device (host side): the launcher's commands (the person's taps, typing and keys) and the
// screen dump.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using Android.Content;
using Android.Preferences;
using Android.Views;
using Android.Webkit;
using Android.Widget;

namespace Android.App
{
    public partial class Device
    {
        /// <summary>
        /// Runs one launcher command, pumps the main looper and returns what the device printed meanwhile.
        /// </summary>
        public string Run(string commandLine)
        {
            mainThreadId = Thread.CurrentThread.ManagedThreadId;
            var line = (commandLine ?? "").Trim();
            var space = line.IndexOf(' ');
            var command = space < 0 ? line : line.Substring(0, space);
            var rest = space < 0 ? "" : line.Substring(space + 1).Trim();
            var args = rest.Length == 0 ? new string[0] : Regex.Split(rest, @"\s+");
            Pump();
            Safe(() => Execute(command, args, rest));
            Pump();
            return TakeOutput();
        }

        private void Execute(string command, string[] args, string rest)
        {
            switch (command)
            {
                case "":
                case "quit":
                    return;
                case "screen":
                    PrintScreen();
                    return;
                case "tap":
                    Tap(args);
                    return;
                case "type":
                    TypeText(args, rest);
                    return;
                case "pick":
                    WithAdapterView(args, 2, (view, n) =>
                    {
                        var spinner = view as Spinner;
                        if (spinner == null)
                        {
                            Print("[device] " + args[0] + " is not a spinner");
                            return;
                        }
                        spinner.SetSelection(n);
                    });
                    return;
                case "row":
                    WithAdapterView(args, 2, (view, n) => view.RaiseItemClick(n));
                    return;
                case "hold":
                    Hold(args);
                    return;
                case "menu":
                    Menu(args);
                    return;
                case "drag":
                    Drag(args);
                    return;
                case "dialog":
                    AnswerDialog(args);
                    return;
                case "back":
                    Back();
                    return;
                case "js":
                    Js(rest);
                    return;
                case "alarm":
                    DeliverAlarms();
                    return;
                case "offline":
                    Offline = args.Length > 0 && args[0] == "on";
                    Print("[device] offline " + (Offline ? "on" : "off"));
                    return;
                case "wait":
                    Wait(args.Length > 0 ? double.Parse(args[0], CultureInfo.InvariantCulture) : 1);
                    return;
                default:
                    Print("[device] unknown command: " + command);
                    return;
            }
        }

        // ---- finding views ----

        private IEnumerable<View> ScreenRoots()
        {
            var dialog = CurrentDialog;
            if (dialog?.View != null)
            {
                yield return dialog.View;
            }
            if (CurrentActivity?.ContentView != null)
            {
                yield return CurrentActivity.ContentView;
            }
        }

        private View FindView(string name)
        {
            var id = ResourceTable.IdByName(name);
            if (id == -1)
            {
                return null;
            }
            return ScreenRoots().Select(r => r.FindViewById(id)).FirstOrDefault(v => v != null);
        }

        private View RequireView(string name)
        {
            var view = FindView(name);
            if (view == null)
            {
                Print("[device] no view " + name + " on the screen");
            }
            return view;
        }

        private void WithAdapterView(string[] args, int count, Action<AdapterView, int> action)
        {
            if (args.Length < count)
            {
                Print("[device] usage: LIST N");
                return;
            }
            var view = RequireView(args[0]);
            if (view == null)
            {
                return;
            }
            var list = view as AdapterView;
            if (list == null)
            {
                Print("[device] " + args[0] + " is not a list");
                return;
            }
            var n = int.Parse(args[1], CultureInfo.InvariantCulture);
            if (n < 0 || n >= list.RowCount)
            {
                Print("[device] " + args[0] + " has no row " + n);
                return;
            }
            action(list, n);
        }

        private IEnumerable<Preference> ScreenPreferences()
        {
            return CurrentActivity == null ? Enumerable.Empty<Preference>()
                : CurrentActivity.Fragments.OfType<PreferenceFragment>().SelectMany(f => f.Preferences);
        }

        private PreferenceFragment PreferenceOwner(Preference preference)
        {
            return CurrentActivity.Fragments.OfType<PreferenceFragment>().First(f => f.Preferences.Contains(preference));
        }

        // ---- commands ----

        private void Tap(string[] args)
        {
            if (args.Length == 0)
            {
                Print("[device] usage: tap ID | tap LIST ROW ID");
                return;
            }
            View target;
            if (args.Length >= 3)
            {
                View row = null;
                WithAdapterView(args, 2, (list, n) => row = list.Row(n));
                if (row == null)
                {
                    return;
                }
                var id = ResourceTable.IdByName(args[2]);
                target = id == -1 ? null : row.FindViewById(id) ?? row.FindViewByLayoutId(id);
                if (target == null)
                {
                    Print("[device] row " + args[1] + " of " + args[0] + " has no view " + args[2]);
                    return;
                }
            }
            else
            {
                // A preference is matched only when no view carries the same name, and then it is
                // only printed; on Android, tapping an EditTextPreference opens its edit dialog,
                // whereas here the value is changed through the type command.
                var preference = ScreenPreferences().FirstOrDefault(p => p.Key == args[0]);
                if (preference != null && FindView(args[0]) == null)
                {
                    Print("[device] pref " + preference.Key + ": " + preference.Title + " (type " + preference.Key + " TEXT to change it)");
                    return;
                }
                target = RequireView(args[0]);
                if (target == null)
                {
                    return;
                }
            }
            if (!target.Enabled)
            {
                Print("[device] " + args[args.Length - 1] + " is disabled");
                return;
            }
            target.PerformClick();
        }

        private void TypeText(string[] args, string rest)
        {
            if (args.Length == 0)
            {
                Print("[device] usage: type ID TEXT");
                return;
            }
            var name = args[0];
            var text = rest.Length > name.Length ? rest.Substring(name.Length).TrimStart() : "";
            if (name == "dialog")
            {
                var dialog = CurrentDialog;
                var field = dialog?.View as EditText ?? Descendants(dialog?.View).OfType<EditText>().FirstOrDefault();
                if (field == null)
                {
                    Print("[device] no dialog with a text field is open");
                    return;
                }
                field.Text = text;
                return;
            }
            var view = FindView(name);
            if (view == null)
            {
                var preference = ScreenPreferences().FirstOrDefault(p => p.Key == name);
                if (preference != null)
                {
                    ChangePreference(preference, text);
                    return;
                }
                Print("[device] no view " + name + " on the screen");
                return;
            }
            var textView = view as TextView;
            if (textView == null)
            {
                Print("[device] " + name + " does not take text");
                return;
            }
            textView.Text = text;
        }

        // As a preference screen does: the listener may refuse; otherwise the value is stored.
        private void ChangePreference(Preference preference, string text)
        {
            var accepted = preference.OnPreferenceChangeListener == null
                || preference.OnPreferenceChangeListener.OnPreferenceChange(preference, (Java.Lang.Object)text);
            if (!accepted)
            {
                return;
            }
            // Every value is stored with PutString, whatever the preference's Kind, unlike
            // Android, where a CheckBoxPreference, for one, persists a boolean.
            GetSharedPreferences(PreferenceOwner(preference).PreferenceManager.SharedPreferencesName).Edit().PutString(preference.Key, text).Commit();
        }

        private void Hold(string[] args)
        {
            if (args.Length >= 2)
            {
                WithAdapterView(args, 2, (list, n) =>
                    OpenContextMenu(list, new AdapterView.AdapterContextMenuInfo(list.Row(n), n, list.ItemIdAt(n))));
                return;
            }
            var view = args.Length == 1 ? RequireView(args[0]) : null;
            if (view != null)
            {
                OpenContextMenu(view, null);
            }
        }

        private void OpenContextMenu(View view, IContextMenuContextMenuInfo info)
        {
            if (!view.HasContextMenu)
            {
                Print("[device] no context menu");
                return;
            }
            var menu = new MenuImpl(true, info);
            view.CreateContextMenu(menu, info);
            if (menu.Items.Count == 0)
            {
                Print("[device] no context menu");
                return;
            }
            openMenu = menu;
            PrintMenu(menu);
        }

        private void Menu(string[] args)
        {
            var activity = CurrentActivity;
            if (activity == null)
            {
                Print("[device] no activity");
                return;
            }
            if (args.Length == 0)
            {
                var options = EnsureOptionsMenu(activity);
                openMenu = options;
                PrintMenu(options);
                return;
            }
            var menu = openMenu != null && openMenu.IsContext ? openMenu : EnsureOptionsMenu(activity);
            var id = int.TryParse(args[0], out var number) ? number : ResourceTable.IdByName(args[0]);
            var item = menu?.Items.FirstOrDefault(i => i.ItemId == id && i.Visible);
            if (item == null)
            {
                Print("[device] no menu item " + args[0]);
                return;
            }
            openMenu = null;
            // Only the activity's handler is called here, and its result is ignored; on Android a
            // false return passes the item on to the fragments' handlers.
            if (menu.IsContext)
            {
                activity.OnContextItemSelected(item);
            }
            else
            {
                activity.OnOptionsItemSelected(item);
            }
        }

        private void Drag(string[] args)
        {
            if (args.Length < 3)
            {
                Print("[device] usage: drag LIST FROM TO");
                return;
            }
            var list = RequireView(args[0]);
            if (list == null)
            {
                return;
            }
            var from = int.Parse(args[1], CultureInfo.InvariantCulture) * 100 + 50;
            var to = int.Parse(args[2], CultureInfo.InvariantCulture) * 100 + 50;
            list.OnTouchEvent(new MotionEvent(MotionEventActions.Down, 10, from));
            list.OnTouchEvent(new MotionEvent(MotionEventActions.Move, 10, to));
            list.OnTouchEvent(new MotionEvent(MotionEventActions.Up, 10, to));
        }

        private void AnswerDialog(string[] args)
        {
            var dialog = CurrentDialog;
            if (dialog == null)
            {
                Print("[device] no dialog is open");
                return;
            }
            if (args.Length == 0)
            {
                Print("[device] usage: dialog positive|negative|N");
                return;
            }
            EventHandler<DialogClickEventArgs> handler;
            int which;
            if (args[0] == "positive" && dialog.Positive != null)
            {
                handler = dialog.PositiveHandler;
                which = -1;
            }
            else if (args[0] == "negative" && dialog.Negative != null)
            {
                handler = dialog.NegativeHandler;
                which = -2;
            }
            else if (int.TryParse(args[0], out which) && dialog.Items != null && which >= 0 && which < dialog.Items.Length)
            {
                handler = dialog.ItemHandler;
            }
            else
            {
                Print("[device] the dialog has no " + args[0]);
                return;
            }
            try
            {
                handler?.Invoke(dialog.Sender, new DialogClickEventArgs(which));
            }
            finally
            {
                dialogs.Remove(dialog);
            }
        }

        private void Back()
        {
            var dialog = CurrentDialog;
            if (dialog != null)
            {
                if (dialog.Cancelable)
                {
                    dialogs.Remove(dialog);
                }
                return;
            }
            if (openMenu != null)
            {
                openMenu = null;
                return;
            }
            var activity = CurrentActivity;
            if (activity == null)
            {
                Print("[device] no activity");
                return;
            }
            activity.OnBackPressed();
        }

        // Calls an [Export]ed method of a WebView's JavaScript interface, off the main thread as a page's script would.
        private void Js(string rest)
        {
            var tokens = Regex.Matches(rest, "\"([^\"]*)\"|(\\S+)").Cast<Match>()
                .Select(m => m.Groups[1].Success ? m.Groups[1].Value : m.Groups[2].Value).ToList();
            if (tokens.Count == 0)
            {
                Print("[device] usage: js METHOD ARGS...");
                return;
            }
            var name = tokens[0];
            // Methods are matched by their Export name alone; an Android WebView from API 17 on
            // exposes to script only methods that also carry the JavascriptInterface annotation.
            var candidates = ScreenRoots().SelectMany(r => new[] { r }.Concat(Descendants(r))).OfType<WebView>()
                .SelectMany(w => w.Interfaces.Values)
                .SelectMany(o => o.GetType().GetMethods(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance)
                    .Where(m => m.GetCustomAttribute<Java.Interop.ExportAttribute>()?.Name == name)
                    .Select(m => Tuple.Create(o, m)))
                .ToList();
            if (candidates.Count == 0)
            {
                Print("[device] no JavaScript interface method " + name + " on the screen");
                return;
            }
            var target = candidates[0];
            var parameters = target.Item2.GetParameters();
            var values = new object[parameters.Length];
            var given = tokens.Skip(1).ToList();
            for (var i = 0; i < parameters.Length; i++)
            {
                var text = i < given.Count ? (i == parameters.Length - 1 ? string.Join(" ", given.Skip(i)) : given[i]) : "";
                values[i] = parameters[i].ParameterType == typeof(string) ? text : Convert.ChangeType(text, parameters[i].ParameterType, CultureInfo.InvariantCulture);
            }
            object result = null;
            Exception error = null;
            var worker = new Thread(() =>
            {
                try
                {
                    result = target.Item2.Invoke(target.Item1, values);
                }
                catch (Exception e)
                {
                    error = e;
                }
            });
            worker.Start();
            worker.Join();
            if (error != null)
            {
                PrintError(error);
            }
            else if (target.Item2.ReturnType != typeof(void))
            {
                Print("[js] " + name + " returned " + Convert.ToString(result, CultureInfo.InvariantCulture));
            }
        }

        // ---- screen ----

        private static IEnumerable<View> Descendants(View view)
        {
            if (view == null)
            {
                yield break;
            }
            foreach (var child in view.Children)
            {
                yield return child;
                foreach (var below in Descendants(child))
                {
                    yield return below;
                }
            }
        }

        internal static string RowText(View row)
        {
            var views = new[] { row }.Concat(Descendants(row)).Where(v => v.Visibility == ViewStates.Visible).OfType<TextView>();
            return string.Join(" | ", views.Select(v => v.Describe()).Where(t => !string.IsNullOrWhiteSpace(t)));
        }

        private void PrintScreen()
        {
            var activity = CurrentActivity;
            if (activity == null)
            {
                Print("== (no activity)");
                return;
            }
            var text = new StringBuilder();
            text.Append("== " + activity.GetType().Name + ": " + activity.Title + "\n");
            if (activity.ContentView != null)
            {
                DumpView(activity.ContentView, text);
            }
            Print(text.ToString().TrimEnd('\n'));
            var dialog = CurrentDialog;
            if (dialog != null)
            {
                PrintDialog(dialog);
            }
            if (openMenu != null)
            {
                PrintMenu(openMenu);
            }
        }

        private void DumpView(View view, StringBuilder text)
        {
            if (view is PreferenceListView preferences)
            {
                foreach (var preference in preferences.Fragment.Preferences.Where(p => p.Kind != "PreferenceScreen"))
                {
                    text.Append("pref " + preference.Key + ": " + preference.Title + " — " + preference.Summary + "\n");
                }
                return;
            }
            var state = view.Visibility == ViewStates.Gone ? " (gone)" : view.Visibility == ViewStates.Invisible ? " (invisible)" : "";
            if (!view.Enabled)
            {
                state += " (disabled)";
            }
            var list = view as AdapterView;
            if (list != null && !(list is Spinner))
            {
                text.Append((view.Id != 0 ? ResourceTable.IdName(view.Id) : "(list)") + " (" + view.GetType().Name + "): " + list.RowCount + " rows" + state + "\n");
                if (view.Visibility == ViewStates.Visible)
                {
                    for (var i = 0; i < list.RowCount; i++)
                    {
                        text.Append("  [" + i + "] " + RowText(list.Row(i)) + "\n");
                    }
                }
                return;
            }
            var plainContainer = view.GetType() == typeof(LinearLayout) || view.GetType() == typeof(FrameLayout)
                || view.GetType() == typeof(ScrollView) || view.GetType() == typeof(ViewGroup);
            if (view.Id != 0 && !(plainContainer && state.Length == 0))
            {
                text.Append(ResourceTable.IdName(view.Id) + " (" + view.GetType().Name + "): " + view.Describe() + state + "\n");
            }
            if (view.Visibility == ViewStates.Visible)
            {
                foreach (var child in view.Children.ToList())
                {
                    DumpView(child, text);
                }
            }
        }

        private void PrintDialog(DialogModel dialog)
        {
            var text = new StringBuilder("dialog: " + dialog.Title + " / " + dialog.Message);
            if (dialog.Items != null)
            {
                for (var i = 0; i < dialog.Items.Length; i++)
                {
                    text.Append("\n  [" + i + "] " + dialog.Items[i]);
                }
            }
            if (dialog.View != null)
            {
                foreach (var field in new[] { dialog.View }.Concat(Descendants(dialog.View)).OfType<TextView>())
                {
                    text.Append("\n  field: " + field.Text);
                }
            }
            var buttons = new List<string>();
            if (dialog.Positive != null)
            {
                buttons.Add("positive=" + dialog.Positive);
            }
            if (dialog.Negative != null)
            {
                buttons.Add("negative=" + dialog.Negative);
            }
            if (buttons.Count > 0)
            {
                text.Append("\n  buttons: " + string.Join(" ", buttons));
            }
            Print(text.ToString());
        }

        private void PrintMenu(MenuImpl menu)
        {
            var text = new StringBuilder(menu.IsContext ? "context menu: " + menu.HeaderTitle : "menu:");
            foreach (var item in menu.Items.Where(i => i.Visible))
            {
                text.Append("\n  " + ResourceTable.IdName(item.ItemId) + ": " + item.Title);
            }
            Print(text.ToString());
        }
    }
}
