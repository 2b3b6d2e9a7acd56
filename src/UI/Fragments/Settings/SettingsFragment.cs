/*
 * Shows the settings screen from the preferences XML resource and keeps the summary line of five
 * preferences in step with their values: Kindle email, SMTP user name, password, host and port.
 * OnCreate points the preference manager at the app's shared preferences file, finds the five
 * preferences and registers the fragment as their change listener. OnResume fills the summaries
 * from AppSettings, and OnPreferenceChange updates a summary when its value is edited. The
 * password's real value is never put into a summary.
 */
using System;

using Android.Graphics;
using Android.Views;
using Android.Widget;

using LanteMex.Src.Base;
using LanteMex.Src.UI.Fragments.Basic;
using Android.Preferences;
using Android.OS;
using Java.Lang;
using LanteMex.Core.Common;

namespace LanteMex.Src.UI.Fragments.Settings
{
    public class SettingsFragment : PreferenceFragment, Preference.IOnPreferenceChangeListener
    {
        private AppSettings settings = GlobalContext.Instance.AppSettings;
        public static string prefChanged = "PrefChanged";

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            // The file name must be set before AddPreferencesFromResource so the loaded
            // preferences read and write that file.
            PreferenceManager.SharedPreferencesName = AppSettings.preferenceName;
            AddPreferencesFromResource(Resource.Xml.preferences);
            // Each key must exist in the XML; a missing one leaves a null field and the listener
            // assignment below throws.
            pKindleEmail = FindPreference(AppSettings.prefKindleEmail);
            pSmtpUserName = FindPreference(AppSettings.prefSmtpUserName);
            pSmtpPassword = FindPreference(AppSettings.prefSmtpPassword);
            pSmtpHost = FindPreference(AppSettings.prefSmtpHost);
            pSmtpPort = FindPreference(AppSettings.prefSmtpPort);


            pKindleEmail.OnPreferenceChangeListener = this;
            pSmtpUserName.OnPreferenceChangeListener = this;
            pSmtpPassword.OnPreferenceChangeListener = this;
            pSmtpHost.OnPreferenceChangeListener = this;
            pSmtpPort.OnPreferenceChangeListener = this;

        }

        public override void OnActivityCreated(Bundle savedInstanceState)
        {
            base.OnActivityCreated(savedInstanceState);
        }

        public override void OnResume()
        {
            base.OnResume();
            RefreshPreferences();
        }

        private void RefreshPreferences()
        {
            // An empty value shows the descriptive default summary, otherwise the value itself,
            // such as the stored address.
            pKindleEmail.Summary = settings.PrefKindleEmail.IsNullOrEmpty() ? GetString(Resource.String.PrefKindleEmailSummary) : settings.PrefKindleEmail;
            pSmtpUserName.Summary = settings.PrefSmtpUserName.IsNullOrEmpty() ? GetString(Resource.String.PrefSmtpUserNameSummary) : settings.PrefSmtpUserName;
            pSmtpPassword.Summary = settings.PrefSmtpPassword.IsNullOrEmpty() ? GetString(Resource.String.PrefSmtpPasswordSummary) : "*********";
            pSmtpHost.Summary = settings.PrefSmtpHost.IsNullOrEmpty() ? GetString(Resource.String.PrefSmtpHostSummary) : settings.PrefSmtpHost;
            // A port of 0 counts as unset; a stored 587 shows as "587".
            pSmtpPort.Summary = settings.PrefSmtpPort == 0 ? GetString(Resource.String.PrefSmtpPortSummary) : settings.PrefSmtpPort.ToString();
        }

        /// <summary>
        /// Preferences are matched by reference against the fields found in OnCreate. Returning
        /// true accepts every new value, so the preference framework stores it.
        /// </summary>
        public bool OnPreferenceChange(Preference preference, Java.Lang.Object newValue)
        {
            if (preference == pKindleEmail) preference.Summary = newValue.ToString();
            if (preference == pSmtpUserName) preference.Summary = newValue.ToString();
            // Masked whatever the new password is.
            if (preference == pSmtpPassword) preference.Summary = "**********";
            if (preference == pSmtpHost) preference.Summary = newValue.ToString();
            if (preference == pSmtpPort) preference.Summary = newValue.ToString();
            return true;
        }

        private Preference pKindleEmail;
        private Preference pSmtpUserName;
        private Preference pSmtpPassword;
        private Preference pSmtpHost;
        private Preference pSmtpPort;
    }
}
