// Stand-in for the Android platform: Android.Preferences (preference screens built from Resources/xml, no drawing).
using System.Collections.Generic;
using System.Linq;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Util;
using Android.Views;

namespace Android.Preferences
{
    public abstract class PreferenceFragment : Fragment
    {
        internal readonly List<Preference> Preferences = new List<Preference>();

        public PreferenceManager PreferenceManager { get; } = new PreferenceManager();

        public void AddPreferencesFromResource(int preferencesResId)
        {
            Preferences.AddRange(Device.Current.ResourceTable.InflatePreferences(preferencesResId));
        }

        public Preference FindPreference(string key)
        {
            return Preferences.FirstOrDefault(p => p.Key == key);
        }

        /// <summary>
        /// This ignores the inflater, container and saved state and returns a bare
        /// PreferenceListView, unlike Android, whose PreferenceFragment inflates a layout that
        /// holds a ListView.
        /// </summary>
        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            return new PreferenceListView(Activity, this);
        }
    }

    // The view a preference fragment shows: the device's screen prints its preferences.
    internal sealed class PreferenceListView : ViewGroup
    {
        internal PreferenceListView(Context context, PreferenceFragment fragment) : base(context)
        {
            Fragment = fragment;
        }

        internal PreferenceFragment Fragment { get; }
    }

    public class PreferenceManager : Java.Lang.Object
    {
        private string name;

        internal PreferenceManager()
        {
        }

        public string SharedPreferencesName
        {
            get { return name ?? Device.Current.PackageName + "_preferences"; }
            set { name = value; }
        }
    }

    public class Preference : Java.Lang.Object
    {
        internal Preference(string kind, string key, string title, string summary)
        {
            Kind = kind;
            Key = key;
            Title = title;
            Summary = summary;
        }

        // The XML element it came from: PreferenceScreen or EditTextPreference.
        internal string Kind { get; }

        public string Key { get; }

        public string Title { get; set; }

        public string Summary { get; set; }

        public IOnPreferenceChangeListener OnPreferenceChangeListener { get; set; }

        public interface IOnPreferenceChangeListener : IJavaObject
        {
            bool OnPreferenceChange(Preference preference, Java.Lang.Object newValue);
        }
    }
}
