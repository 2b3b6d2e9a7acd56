/*
 * Shows the settings screen by hosting a SettingsFragment in the container view, themed from the
 * user's colour setting.
 */
using Android.App;
using Android.OS;
using LanteMex.Src.Base;
using LanteMex.Src.Support.Utils;
using LanteMex.Src.UI.Activities.Basic;
using LanteMex.Src.UI.Fragments.Settings;

namespace LanteMex.Src.UI.Activities.Settings
{
    [Activity(Label = "@string/menu_settings", Theme = "@style/AppTheme.Main")]
    public class SettingsActivity : BaseActivity
    {
        private SettingsFragment fragment;

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            SetContentView(Resource.Layout.acitivty_settings);

            // On first creation the fragment is added under the tag SettingsFragment. After
            // recreation the fragment manager has already restored it, so it is looked up by that
            // tag instead of being added a second time.
            if (savedInstanceState == null)
            {
                fragment = new SettingsFragment();
                FragmentManager.BeginTransaction()
                               .Add(Resource.Id.container, fragment, "SettingsFragment")
                               .Commit();
            }
            else
            {
                fragment = (SettingsFragment)FragmentManager.FindFragmentByTag("SettingsFragment");
            }
        }

        protected override int ConfigTheme()
        {
            return ThemeUtils.themeArr[GlobalContext.Instance.AppSettings.PrefThemeColor, 1];
        }
    }
}
