/*
 * Shows one feed article. It chooses the layout by the virtual navigation bar setting and reads
 * the item id from the intent. It hands the id to the FeedContentFragment declared in the layout.
 * Any failure is logged and shown as a warning, and the activity closes.
 */
using System;
using Android.App;
using Android.Content;
using Android.OS;
using LanteMex.Core.Common;
using LanteMex.Core.Common.Utils;
using LanteMex.Src.Base;
using LanteMex.Src.Support.Utils;
using LanteMex.Src.SystemComponent.Services;
using LanteMex.Src.UI.Activities;
using LanteMex.Src.UI.Activities.FeedUI;
using LanteMex.Src.UI.Activities.Basic;
using LanteMex.Src.UI.Fragments;

namespace  LanteMex.Src.UI.Activities.FeedUI
{
	[Activity(Label = "FeedContentActivity", Theme = "@style/AppTheme.Main")]
	public class FeedContentActivity : BaseActivity
	{

		public FeedContentActivity()
		{
		}

        private int itemId;
        private FeedContentFragment fragment;

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SetContentView(GlobalContext.Instance.AppSettings.PrefHasVirtualNavigationBar ? Resource.Layout.ArticleContent : Resource.Layout.ArticleContentNo);

            try
            {
                // The second argument is what GetIntExtra returns when the intent has no item id
                // extra.
                itemId = Intent.GetIntExtra(ResourceService.ExtraKeys.ItemId.ToString(), -6);
                // The fragment is declared in the layout, so it exists once SetContentView
                // returns; a missing id or wrong type ends in the catch, which closes the screen.
                fragment = (FeedContentFragment)FragmentManager.FindFragmentById(Resource.Id.ArticleFragment);
                fragment.DisplayFeedContent(itemId);
            }
            catch (Exception ex)
            {
                AppLogger.LogError("Load article", ex, "");
                MessageBox.ShowWarningMessage(this, AppUtils.GetErrorMessage(ex));
                Finish();
            }


        }

        protected override int ConfigTheme()
        {
           // Uses column 1 of the theme table instead of the base column 0.
           return ThemeUtils.themeArr[GlobalContext.Instance.AppSettings.PrefThemeColor, 1];
        }



	}
}
