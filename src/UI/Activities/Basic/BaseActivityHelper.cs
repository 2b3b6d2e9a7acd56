/*
 * Holds the lifecycle hooks that BaseActivity creates and calls. Most hooks are empty or return
 * false. ConfigTheme supplies the default theme resource from the shared theme table.
 */
using Java.Lang;

using Android.App;
using Android.Content;
using Android.OS;
using Android.Views;
using Android.Graphics;
using Android.Support.V7.Widget;
using Android.Widget;

using LanteMex.Src.Base;
using LanteMex.Src.UI.Fragments.Basic;
using LanteMex.Src.Support.Utils;
namespace LanteMex.Src.UI.Activities.Basic
{
	public class BaseActivityHelper
	{

        private BaseActivity mActivity;

        /// <summary>
        /// findViewById needs this to have been called first; until then mActivity is null.
        /// </summary>
        protected void BindActivity(BaseActivity activity)
        {
            mActivity = activity;
        }


        protected BaseActivity GetActivity()
        {
            return mActivity;
        }


        public void OnCreate(Bundle savedInstanceState)
        {

        }

        public void OnPostCreate(Bundle savedInstanceState)
        {
          
        }

        public View findViewById(int id)
        {
            return mActivity.FindViewById(id);
        }

        public void OnStart()
        {
            
        }

        public void OnRestart()
        {
     
        }

        protected void OnResume()
        {
  
        }

        protected void OnPause()
        {
        }

        protected void OnStop()
        {

        }

        public void OnDestroy()
        {
            
        }

        public void Finish()
        {
            
        }

        protected void OnActivityResult(int requestCode, int resultCode, Intent data)
        {
        }

        public void OnSaveInstanceState(Bundle outState)
        {
           
        }

        protected bool OnHomeClick()
        {
            return false;
        }

        public bool OnBackClick()
        {
            return false;
        }

        public int ConfigTheme()
        {
            // The row is chosen by the theme colour setting. Column 0 is the base variant, while
            // FeedContentActivity and FeedDetailActivity read column 1 in their own overrides. A
            // result of 0 or below makes BaseActivity keep its manifest theme.
            return ThemeUtils.themeArr[GlobalContext.Instance.AppSettings.PrefThemeColor, 0];
        }

        public bool OnKeyDown(int keyCode, KeyEvent keyEvent)
        {
            return false;
        }


        public bool OnOptionsItemSelected(IMenuItem item)
        {
            return false;
        }
	}
}
