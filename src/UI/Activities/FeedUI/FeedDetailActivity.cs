/*
 * Edits an existing feed or adds a new one. A nonzero item id from the intent loads that Feed;
 * otherwise the form starts with defaults and the digester menu entry is hidden. Categories come
 * from the database, with a single fallback entry when none are read. The download limit and
 * article lifetime spinners show fixed string lists whose first entry means no limit. SaveFeed
 * checks that name, URL and category are present, turns spinner labels into numbers (the first
 * entry becomes -1) and writes the feed with FeedDb.AddOrReplace by category name. It then returns
 * Result.Ok and closes. Templates are offered from the asset root and the user template folder.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Support.V7.App;
using Android.Views;
using Android.Widget;
using LanteMex.Core.Common;
using LanteMex.Core.Common.Utils;
using LanteMex.Core.Common.ViewInjection;
using LanteMex.Core.Dal.Model;
using LanteMex.Src.Base;
using LanteMex.Src.Support.Database;
using LanteMex.Src.Support.Utils;
using LanteMex.Src.SystemComponent.Services;
using LanteMex.Src.UI.Activities.Basic;
using LanteMex.Src.UI.Activities.FeedUI;
using LanteMex.Src.UI.Fragments;

namespace LanteMex.Src.UI.Activities.FeedUI
{
    [Activity(Label = "Feed Detail", Theme = "@style/AppTheme.Main")]	
    public class FeedDetailActivity : BaseActivity
    {

        private int itemId;
        /// <summary>
        /// Null while adding; set when an existing feed is loaded or when SaveFeed creates one.
        /// </summary>
        private Feed feed;
        private List<string> mTemplates;
        /// <summary>
        /// Parallel arrays: a spinner position indexes both, so the name and id at the same index
        /// belong to one category.
        /// </summary>
        private string[] categoryNames;
        private int[] categoryIds;
        private ArrayAdapter<string> categoryAdapter;
        private ArrayAdapter<string> downloadLimitAdapter;
        private ArrayAdapter<string> articleLifeTimeAdapter;
        /// <summary>
        /// Position 0 is a label meaning no limit and is saved as -1; the other entries are numeric
        /// text that is converted when saving and matched when loading.
        /// </summary>
        private string[] downloadLimits = { "Unlimit", "10", "20", "30", "50", "100" };
        private string[] articleLifeTimes = { "Forever", "1", "2", "3", "5", "10", "20", "30", "100" };

        [InjectView(Resource.Id.nameEditText)]
        EditText nameEditText;

        [InjectView(Resource.Id.urlEditText)]
        EditText urlEditText;

        [InjectView(Resource.Id.displayTemplateEditText)]
        EditText displayTemplateEditText;

        [InjectView(Resource.Id.categorySpinner)]
        Spinner categorySpinner;

        [InjectView(Resource.Id.downloadLimitSpinner)]
        Spinner downloadLimitSpinner;

        [InjectView(Resource.Id.articleLifeTimeSpinner)]
        Spinner articleLifeTimeSpinner;

        [InjectView(Resource.Id.listModeSpinner)]
        Spinner listModeSpinner;

        [InjectView(Resource.Id.chkSmartDigest)]
        CheckBox chkSmartDigest;

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SetContentView(Resource.Layout.AddOrEditFeed);
         

            try
            {
                // 0 means add mode: it is the default when the extra is missing, and no lookup is
                // made.
                itemId = Intent.GetIntExtra(ResourceService.ExtraKeys.ItemId.ToString(), 0);
                if (itemId != 0)
                {
                    var connection = DatabaseHelper.OpenConnection();
                    try
                    {
                        // If Get fails, the error is only logged and feed stays null, so the
                        // screen falls back to add mode.
                        feed = connection.Get<Feed>(itemId);
                    }
                    catch (Exception ex)
                    {
                        AppLogger.LogError("OnCreate", ex, "");
                    }
                    finally
                    {
                        DatabaseHelper.CloseConnection();
                    }
                  
                }

                // Must run before bindFeedData, which needs categoryIds to select the feed's
                // category.
                GetFeedCategories();

                this.downloadLimitAdapter = new ArrayAdapter<string>(this, Android.Resource.Layout.SimpleSpinnerItem, this.downloadLimits);
                this.downloadLimitAdapter.SetDropDownViewResource(Android.Resource.Layout.SimpleSpinnerDropDownItem);
                this.downloadLimitSpinner.Adapter = this.downloadLimitAdapter;

                this.articleLifeTimeAdapter = new ArrayAdapter<string>(this, Android.Resource.Layout.SimpleSpinnerItem, this.articleLifeTimes);
                this.articleLifeTimeAdapter.SetDropDownViewResource(Android.Resource.Layout.SimpleSpinnerDropDownItem);
                this.articleLifeTimeSpinner.Adapter = this.articleLifeTimeAdapter;

                if (feed == null)
                {
                    this.SetTitle(Resource.String.AddFeedTitle);
                    // New-feed defaults: position 1 is "10" downloads and position 2 is a lifetime
                    // of "2".
                    this.downloadLimitSpinner.SetSelection(1);
                    this.articleLifeTimeSpinner.SetSelection(2);

                }
                else
                {
                    this.bindFeedData();
                }
  

            }
            catch (Exception ex)
            {
                AppLogger.LogError("Load feed", ex, "");
                MessageBox.ShowWarningMessage(this, AppUtils.GetErrorMessage(ex));
            }




        }

        public override bool OnCreateOptionsMenu(IMenu menu)
        {
            MenuInflater.Inflate(Resource.Menu.saveFeedDetail, menu);
            if (feed == null)
            {
                // Hidden while adding because the digester screen needs feed.Id, which only exists
                // for a loaded feed.
                menu.FindItem(Resource.Id.action_feed_digester).SetVisible(false);
            }
            
            
            return base.OnCreateOptionsMenu(menu);
        }

        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            switch (item.ItemId)
            {

                case Resource.Id.action_save_feed_detail:
                    {
                        SaveFeed();
                        break;
                    }
                case Resource.Id.action_feed_digester:
                    {
                        var intent = new Intent(this, typeof(FeedAndDigestersActivity));
                        intent.PutExtra(ResourceService.ExtraKeys.ItemId.ToString(), feed.Id);
                        StartActivity(intent);
                        break;

                    }
            }
            // Returns true for every item, so no menu item falls through to the base handling.
            return true;
        }

        protected override int ConfigTheme()
        {
            return ThemeUtils.themeArr[GlobalContext.Instance.AppSettings.PrefThemeColor, 1];
        }

        [InjectOnClick(Resource.Id.selectTemplateButton)]
        protected void SelectTemplate(object sender, EventArgs e)
        {
            LoadTemplate();
            // mTemplates is rebuilt on each click, so newly added user templates show up without
            // reopening the screen.
            new Android.Support.V7.App.AlertDialog.Builder(this)
                .SetCancelable(true)
                .SetTitle(GetString(Resource.String.DialogTitle_SelectTemplate))
                .SetItems(mTemplates.ToArray(), AfterTemplateSelected)
                .Show();
        }

        private void AfterTemplateSelected(object sender, DialogClickEventArgs e)
        {
            // e.Which indexes mTemplates because the dialog items were built from
            // mTemplates.ToArray().
            displayTemplateEditText.Text = mTemplates[e.Which];
        }

        [InjectOnClick(Resource.Id.btnAddCategory)]
        private void AddFeedCategory(object sender, EventArgs e)
        {
            var builder = new Android.Support.V7.App.AlertDialog.Builder(this);
            builder.SetTitle(GetText(Resource.String.AddCategory));
            builder.SetNegativeButton(Android.Resource.String.Cancel, (s, a) => { });
            // Text typed here becomes the category name; it is inserted as typed, without a check
            // for empty or duplicate names.
            var txtCategory = new EditText(this);
            builder.SetView(txtCategory);
            builder.SetPositiveButton(Android.Resource.String.Ok, (s, a) =>
            {
                var connection = DatabaseHelper.OpenConnection();
                try
                {
                    var category = new FeedCategory();
                    category.Name = txtCategory.Text;
                    connection.Insert(category);

                    // Rebuilds both category arrays and the adapter, then selects the last
                    // position, where the new category is expected to appear after the reload.
                    GetFeedCategories();
                    this.categorySpinner.SetSelection(this.categoryIds.Length - 1);
                }
                catch (Exception ex)
                {
                    AppLogger.LogError("OnCreate", ex, "");
                    MessageBox.ShowWarningMessage(this, AppUtils.GetErrorMessage(ex));
                }
                finally
                {
                    DatabaseHelper.CloseConnection();
                }
               
            });
            builder.Show();    
        }

        private void LoadTemplate()
        {

            this.mTemplates = new List<string>();
     
            // Only entries at the asset root are listed; asset names are stored as they are.
            foreach (var fileName in Application.Context.Assets.List(""))
            {
                try
                {
                    if (fileName.EndsWith("htm") || fileName.EndsWith("html"))
                    {
                        mTemplates.Add(fileName);
                    }
                }
                catch (Exception ex)
                {
                    AppLogger.LogError("CopyAssetFilesToSD", ex, "");
                }
                
            }

            foreach (var fileName in Directory.GetFiles(GlobalContext.Instance.UserTemplateFolder))
            {
                if (fileName.EndsWith("htm") || fileName.EndsWith("html"))
                {
                    // User templates are stored with the AppFolder prefix removed, so the saved
                    // template is a path relative to the app folder.
                    mTemplates.Add(fileName.Replace(GlobalContext.Instance.AppFolder, ""));
                }
            }
        }

        private void SaveFeed()
        {
            var connection = DatabaseHelper.OpenConnection();
            try
            {
                var url = urlEditText.Text.Trim();
                var name = nameEditText.Text.Trim();
                var category = this.categoryNames[this.categorySpinner.SelectedItemPosition].Trim();
                var templateFile = displayTemplateEditText.Text.Trim();
                // The list mode entry at the selected position is turned into an int with 0 as the
                // fallback argument, so the array's entries are expected to be numeric text.
                var listMode = ExtendUtils.IfNullOrEmpty(this.Resources.GetStringArray(Resource.Array.listmode_items_array)[this.listModeSpinner.SelectedItemPosition], 0);

                int downloadLimitValue = -1;
                // Position 0 ("Unlimit") keeps -1; for example, position 3 converts "30" into 30.
                if (this.downloadLimitSpinner.SelectedItemPosition > 0)
                {
                    downloadLimitValue = ExtendUtils.IfNullOrEmpty(this.downloadLimits[this.downloadLimitSpinner.SelectedItemPosition], 0);
                }

                int lifeTimeValue = -1;
                // Same rule as the download limit: position 0 ("Forever") keeps -1 and position 4
                // gives 5.
                if (this.articleLifeTimeSpinner.SelectedItemPosition > 0)
                {
                    lifeTimeValue = ExtendUtils.IfNullOrEmpty(this.articleLifeTimes[this.articleLifeTimeSpinner.SelectedItemPosition], 0);
                }

                if (ExtendUtils.IsNullOrEmpty(name))
                {
                    MessageBox.ShowWarningMessage(this, Resource.String.FeedNameNull);
                    // The return still runs the finally block, so the connection is closed and the
                    // form stays open for correction.
                    return;
                }
                if (ExtendUtils.IsNullOrEmpty(url))
                {
                    MessageBox.ShowWarningMessage(this, Resource.String.FeedUrlNull);
                    return;
                }
                if (ExtendUtils.IsNullOrEmpty(category))
                {
                    MessageBox.ShowWarningMessage(this, Resource.String.FeedCategoryNull);
                    return;
                }
                if (feed == null)
                {
                    // A loaded feed is reused, so its existing Id is kept and the record is
                    // replaced rather than added again.
                    feed = new Feed();
                }

                feed.Name = name;
                feed.Url = url;
                feed.DownloadLimit = downloadLimitValue;
                feed.ArticleLifeTime = lifeTimeValue;
                feed.ListMode = listMode;
                feed.TemplateFile = templateFile;
                feed.SmartDigest = chkSmartDigest.Checked;
                // The category is passed by name, not by id.
                FeedDb.AddOrReplace(feed, category);

                MessageBox.ShowToastMessage(Resource.String.FeedSaveSuccessfully);
                // Result.Ok lets the caller know that a feed was saved; on a validation or save
                // error the activity stays open and no result is set.
                SetResult(Result.Ok);
                Finish();
                

            }
            catch (Exception ex)
            {
                AppLogger.LogError("Add or Edit Feed", ex, "");
                MessageBox.ShowWarningMessage(this, AppUtils.GetErrorMessage(ex));
            }
            finally
            {
                DatabaseHelper.CloseConnection();
            }
            
        }


        private void bindFeedData()
        {
            this.SetTitle(Resource.String.EditFeedTitle);
            nameEditText.Text = feed.Name;
            displayTemplateEditText.Text = feed.TemplateFile;
            chkSmartDigest.Checked = feed.SmartDigest;
            var index = 0;
            // Selects the category whose id matches the feed; if none matches, the spinner keeps
            // its current position.
            foreach (var id in this.categoryIds)
            {
                if (id == feed.CategoryId) 
                {
                    this.categorySpinner.SetSelection(index);
                    break;
                }
                index++;
            }

            // Only positive stored values are looked up. Index 0 is skipped because its label is
            // not a number; for example, a limit of 50 selects position 4, and a value not in the
            // list, such as 25, leaves the default.
            if (feed.DownloadLimit > 0) 
            {
                index = 0;
                foreach (var limitValue in downloadLimits)
                {
                    if (index > 0 && ExtendUtils.IfNullOrEmpty(limitValue, 0) == this.feed.DownloadLimit)
                    {
                        this.downloadLimitSpinner.SetSelection(index);
                        break;
                    }
                    index++;
                }
            }

            if (feed.ArticleLifeTime > 0)
            {
                index = 0;
                foreach (var ltValue in articleLifeTimes)
                {
                    if (index > 0 && ExtendUtils.IfNullOrEmpty(ltValue, 0) == this.feed.ArticleLifeTime)
                    {
                        this.articleLifeTimeSpinner.SetSelection(index);
                        break;
                    }
                    index++;
                }
            }

            var arrListModes = this.Resources.GetStringArray(Resource.Array.listmode_items_array);

            // Reverse of the conversion in SaveFeed: finds the position whose numeric text equals
            // the stored list mode, skipping position 0.
            if (this.feed.ListMode > 0)
            {
                index = 0;
                foreach (var strMode in arrListModes)
                {
                    if (index > 0 && ExtendUtils.IfNullOrEmpty(strMode, 0) == this.feed.ListMode)
                    {
                        this.listModeSpinner.SetSelection(index);
                        break;
                    }
                    index++;
                }
            }

            // A stored 0 gets the same defaults as a new feed. A stored -1 matches neither branch
            // and keeps position 0, the no-limit entry.
            if (feed.ArticleLifeTime == 0)
            {
                this.articleLifeTimeSpinner.SetSelection(2);
            }

            if (feed.DownloadLimit == 0)
            {
                this.downloadLimitSpinner.SetSelection(1);
            }


            urlEditText.Text = feed.Url;
            var urlLen = feed.Url.Length;
            if (urlLen > 0)
            {
                // Places the cursor at Length - 1, just before the last character; an empty URL
                // skips this.
                urlEditText.SetSelection(urlLen - 1);
            }
        }

        private void GetFeedCategories()
        {

            List<FeedCategory> categories = null;
            var catLen = 0;

            var connection = DatabaseHelper.OpenConnection();
            try
            {
               // On a query failure the error is only logged, catLen stays 0, and the fallback
               // entry below is used.
               categories = connection.Table<FeedCategory>().ToList();
               catLen = categories.Count;
            }
            catch (Exception ex)
            {
                AppLogger.LogError("GetFeedCategories", ex, "");
            }
            finally
            {
                DatabaseHelper.CloseConnection();
            }

            if (catLen > 0)
            {
                categoryNames = new string[catLen];
                categoryIds = new int[catLen];
                for (var i = 0; i < catLen; i++)
                {
                    categoryNames[i] = categories[i].Name;
                    categoryIds[i] = categories[i].Id;
                }
            }
            else
            {
                categoryNames = new string[1];
                categoryIds = new int[1];
                // Fallback pair used when there are no categories or they could not be read;
                // SaveFeed then sends this name to FeedDb.
                categoryNames[0] = "others";
                categoryIds[0] = 999;
            }



            // A new adapter is built on each call, which resets the spinner to its first position.
            this.categoryAdapter = new ArrayAdapter<string>(this, Android.Resource.Layout.SimpleSpinnerItem, this.categoryNames);
            this.categoryAdapter.SetDropDownViewResource(Android.Resource.Layout.SimpleSpinnerDropDownItem);
            this.categorySpinner.Adapter = this.categoryAdapter;
        }



    }
}
