/*
 * Lets the user pick recommended feeds, read from bundled JSON, in two grids: one of categories
 * and one of the feeds in the tapped category. Tapping a feed's checkbox or image flips its
 * IsActive flag and sends a message to a static handler, which adds the feed to or removes it from
 * feedListToAdded. On back, each picked feed whose URL is not yet stored is saved with fixed
 * defaults. The JSON in its Description is then turned into feed-to-digester link rows. The
 * category, feed and pending lists are static, so the adapters, the click listener and the handler
 * all share them.
 */
using Android.App;
using Android.Content;
using Android.OS;
using Android.Views;
using Android.Widget;
using Java.Lang;
using LanteMex.Core.Common;
using LanteMex.Core.Common.Utils;
using LanteMex.Core.Common.ViewInjection;
using LanteMex.Core.Dal.Model;
using LanteMex.Src.Base;
using LanteMex.Src.SystemComponent.Services;
using LanteMex.Src.Support.Database;
using LanteMex.Src.Support.Utils;
using LanteMex.Src.UI.Activities.Basic;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;

namespace LanteMex.Src.UI.Activities
{
    [Activity(Label = "RecommendedFeedActivity", Theme = "@style/AppTheme.Main")]
    public class RecommendedFeedActivity : BaseActivity
    {
        private const int THUMBNAIL_WIDTH_PX = 216;
        private const int THUMBNAIL_HEIGHT_PX = 121;

        /* 已选中列表 */

        private static List<FeedCategory> categoryList = new List<FeedCategory>();
        /// <summary>
        /// feedList[c] holds the feeds of categoryList[c]; RetrieveList replaces both wholesale.
        /// Being static, they outlive a single instance of the activity.
        /// </summary>
        private static List<List<Feed>> feedList = new List<List<Feed>>();
        /// <summary>
        /// Feeds the user has ticked, waiting to be saved when back is pressed; the handler keeps
        /// the list free of duplicates.
        /// </summary>
        private static List<Feed> feedListToAdded = new List<Feed>();
        /// <summary>
        /// The feeds of the selected category. It is the same list object as one entry of feedList,
        /// so IsActive changes made through it show in feedList too.
        /// </summary>
        private static List<Feed> feedListByCategory = new List<Feed>();

        /* handler */

        private static Handler feedChooserHandler;

        /* 适配器 */

        private CategoryAdapter categoryAdapter;
        private FeedAdapter feedAdapter;

        /* 界面元素 */

        [InjectView(Resource.Id.list_view_recommended_feed_categories)]
        private GridView mGridViewCategoryList;

        [InjectView(Resource.Id.list_view_recommended_feeds)]
        private GridView mGridViewFeedList;

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            SetContentView(Resource.Layout.acitivty_recommended_feed);
            // The feed grid stays hidden until a category is tapped.
            mGridViewFeedList.Visibility = ViewStates.Invisible;
            feedChooserHandler = new FeedChooserHandler(this);
            // Loads the lists before the adapters are built. It passes false because feedAdapter
            // does not exist yet.
            RetrieveList(false);
            categoryAdapter = new CategoryAdapter(this);
            this.mGridViewCategoryList.Adapter = categoryAdapter;
            mGridViewCategoryList.ItemClick += OnCategoryItemClick;
            feedAdapter = new FeedAdapter(this);
            mGridViewFeedList.Adapter = feedAdapter;
        }

        public override void OnBackPressed()
        {
            // Saving happens only if something was ticked; otherwise the screen simply closes.
            if (feedListToAdded.Count > 0)
            {
                for (var i = 0; i < feedListToAdded.Count; i++)
                {
                    var feed = feedListToAdded[i];

                    // Feeds whose URL is already stored are skipped, so coming back to this screen
                    // does not add copies.
                    if (!FeedExists(feed.Url))
                    {
                        /* 解析digester.*/
                        var digesters = feed.Description;
                        // A recommended feed's Description carries its digester links as JSON. The
                        // JSON is kept aside and the Description is blanked before saving.
                        feed.Description = "";
                        // Fixed defaults are applied to each added feed. The stored id is taken
                        // from the result of AddOrReplace, not from feed.Id.
                        feed.IsActive = true;
                        feed.LastUpdate = DateTime.Now;
                        feed.ArticleLifeTime = 2;
                        feed.DownloadLimit = 10;
                        feed.ListMode = (int)ArticleListStatus.Excerpt;
                        feed.Id = -1;
                        // CategoryId is used as an index into categoryList to get the category
                        // name passed with the feed.
                        var result = FeedDb.AddOrReplace(feed, categoryList[feed.CategoryId].Name);
                        var feedId = 0;
                        if (result.Success)
                        {
                            feedId = result.Result.IfNull(0);
                        }
                        else
                        {
                            // On a failed save the screen closes at once. Later feeds are not
                            // processed, the pending list is not cleared and no OK result is set.
                            MessageBox.ShowToastMessage(result.Errormessage);
                            base.OnBackPressed();
                            return;
                        }

                        // Expected JSON is an array of objects with id and sequence. For example,
                        // [{"id":4,"sequence":1}] gives one link with FeedId set to the new feed's
                        // id, WebPageDigesterId 4 and Sequence 1.
                        if (!digesters.IsNullOrEmpty())
                        {
                            try
                            {
                                var arr = JArray.Parse(digesters);
                                var links = new List<FeedAndDigester>();

                                for (var j = 0; j < arr.Count; j++)
                                {
                                    var s = arr[j];
                                    var fd = new FeedAndDigester
                                       {
                                           FeedId = feedId,
                                           WebPageDigesterId = s["id"].Value<int>(),
                                           Sequence = s["sequence"].Value<int>()
                                       };
                                    links.Add(fd);
                                }

                                var database = DatabaseHelper.OpenConnection();

                                try
                                {
                                    // Existing links for this feed are deleted first, so the
                                    // inserted list fully replaces them.
                                    database.Execute("DELETE FROM FeedAndDigesters WHERE FeedId=?", feedId);
                                    database.InsertAll(links, true);
                                }
                                catch (System.Exception ex)
                                {
                                    AppLogger.LogError("OnBackPressed", ex);
                                    MessageBox.ShowToastMessage(ex.GetErrorMessage());
                                }
                                finally
                                {
                                    DatabaseHelper.CloseConnection();
                                }
                            }
                            catch (System.Exception ex)
                            {
                                // Malformed digester JSON is reported and skipped; the feed itself
                                // is already saved.
                                AppLogger.LogError("Add feed digesters", ex);
                                MessageBox.ShowToastMessage(ex.GetErrorMessage());
                            }
                        }
                    }
                }
                // Cleared before the OK result is set, so a later back press does not save the
                // same feeds again.
                feedListToAdded.Clear();
                ReturnResult();
            }
            base.OnBackPressed();
        }

        private void OnCategoryItemClick(object sender, AdapterView.ItemClickEventArgs e)
        {
            ShowFeedListByCategoryPosition(e.Position);
        }

        private void ShowFeedListByCategoryPosition(int position)
        {
            mGridViewFeedList.Visibility = ViewStates.Visible;
            // The tapped category's grid position indexes feedList directly, so feedList must stay
            // in the same order as categoryList.
            feedListByCategory = feedList[position];
            // The grid is told at once, so it never shows or hands out rows of the old category.
            feedAdapter.NotifyDataSetChanged();
        }

        #region 相关操作

        public void ReturnResult()
        {
            SetResult(Result.Ok, new Intent());
        }

        /// <summary>
        /// Clears the static lists and refills them from the bundled feed JSON through FeedUtils.
        /// On failure a warning is shown and no refresh is posted.
        /// </summary>
        public void RetrieveList(bool notifyChanged)
        {
            feedListToAdded.Clear();
            categoryList.Clear();
            feedList.Clear();

            var rs = FeedUtils.ReadAssetFeedJson(out categoryList, out feedList);

            if (!rs.Success)
            {
                MessageBox.ShowWarningMessage(this, rs.Errormessage);
                return;
            }

            if (notifyChanged)
            {
                // The refresh is posted 100 ms later, on a handler bound to the calling thread's
                // looper.
                new Handler().PostDelayed(() => { feedAdapter.NotifyDataSetChanged(); }, 100);
            }
        }

        public bool FeedExists(string url)
        {
            var conn = DatabaseHelper.OpenConnection();
            try
            {
                // Any feed row with exactly this URL counts as existing.
                return conn.Table<Feed>().Count(x => x.Url == url) > 0;
            }
            catch (System.Exception ex)
            {
                AppLogger.LogError("Check feed exists", ex);
                // A failed check reports the feed as missing, so OnBackPressed goes on to add it.
                return false;
            }
            finally
            {
                DatabaseHelper.CloseConnection();
            }
        }
        #endregion

        #region 一些Handler,ViewHolder,Adapter
        /// <summary>
        /// Receives selection changes from ListViewClickListener. What 1 adds the feed to
        /// feedListToAdded unless it is already there, and What 2 removes it. Arg1 and Arg2 index
        /// feedList by category and then by feed. Afterwards the feed grid is redrawn on the UI
        /// thread.
        /// </summary>
        private class FeedChooserHandler : Handler
        {
            private RecommendedFeedActivity activity;

            public FeedChooserHandler(RecommendedFeedActivity activity)
            {
                this.activity = activity;
            }

            public override void HandleMessage(Message msg)
            {
                try
                {
                    switch (msg.What)
                    {
                        case 1:
                            var feed = feedList[msg.Arg1][msg.Arg2];

                            if (!feedListToAdded.Contains(feed))
                            {
                                feedListToAdded.Add(feed);
                            }
                            break;

                        case 2:
                            feedListToAdded.Remove(feedList[msg.Arg1][msg.Arg2]);
                            break;
                    }

                    activity.RunOnUiThread(() => { activity.feedAdapter.NotifyDataSetChanged(); });
                }
                catch (System.Exception ex)
                {
                    AppLogger.LogError("Handler feed message", ex);
                    MessageBox.ShowToastMessage(ex.GetErrorMessage());
                }

                base.HandleMessage(msg);
            }
        }

        /// <summary>
        /// Shows categoryList as grid cells with a name and an optional icon. It reads the static
        /// list directly, so it reflects whatever RetrieveList last loaded.
        /// </summary>
        public class CategoryAdapter : BaseAdapter<FeedCategory>
        {
            private LayoutInflater mInflater;
            private Activity context;

            public CategoryAdapter(Activity context)
            {
                this.context = context;
                this.mInflater = context.LayoutInflater;
            }

            public override int Count => categoryList.Count;

            public override FeedCategory this[int position] => categoryList[position];

            public override long GetItemId(int position)
            {
                return position;
            }

            public override View GetView(int position, View convertView, ViewGroup parent)
            {
                CategoryViewHolder holder;
                // Cells are reused: only a new cell is inflated, and its views are cached in a
                // holder stored on Tag.
                if (convertView == null)
                {
                    holder = new CategoryViewHolder();
                    convertView = mInflater.Inflate(Resource.Layout.view_recommended_feed_categories_cell, null);
                    holder.TextView = convertView.FindViewById<TextView>(Resource.Id.text_view_recommended_feed_title);
                    holder.Imageview = convertView.FindViewById<ImageView>(Resource.Id.list_view_image_feed_thumb);

                    convertView.Tag = holder;
                }
                else
                {
                    holder = (CategoryViewHolder)convertView.Tag;
                }

                holder.Imageview.Id = position;
                holder.TextView.Text = categoryList[position].Name;

                if (!categoryList[position].Icon.IsNullOrEmpty())
                {
                    try
                    {
                        // Icons are read by file name from the feed_icons asset folder. Any
                        // failure leaves the image the cell already had, which for a reused cell
                        // is another category's icon.
                        using (var icon = Application.Context.Assets.Open("feed_icons/" + categoryList[position].Icon))
                        {
                            holder.Imageview.SetImageDrawable(Android.Graphics.Drawables.Drawable.CreateFromStream(icon, null));
                        }
                    }
                    catch (System.Exception)
                    {
                    }
                }

                holder.Id = position;

                return convertView;
            }
        }

        /// <summary>
        /// Shows the selected category's feeds, each with a checkbox that mirrors the feed's
        /// IsActive flag.
        /// </summary>
        private class FeedAdapter : BaseAdapter<Feed>
        {
            private LayoutInflater mInflater;
            private Activity context;

            public FeedAdapter(Activity context)
            {
                this.context = context;
                this.mInflater = context.LayoutInflater;
            }

            public override int Count => feedListByCategory.Count;

            public override Feed this[int position] => feedListByCategory[position];

            public override long GetItemId(int position)
            {
                return position;
            }

            public override View GetView(int position, View convertView, ViewGroup parent)
            {
                ViewHolder holder;
                if (convertView == null)
                {
                    holder = new ViewHolder();
                    convertView = mInflater.Inflate(Resource.Layout.view_recommended_feed_cell, null);
                    holder.TextView = convertView.FindViewById<TextView>(Resource.Id.text_view_recommended_feed_title);
                    holder.Imageview = convertView.FindViewById<ImageView>(Resource.Id.list_view_image_feed_thumb);
                    holder.Checkbox = convertView.FindViewById<CheckBox>(Resource.Id.checkbox_recommended_feed);

                    convertView.Tag = holder;
                }
                else
                {
                    holder = (ViewHolder)convertView.Tag;
                }

                var item = feedListByCategory[position];

                // A snapshot of the feed's state at bind time, put on both the checkbox and the
                // image so a tap on either finds its row.
                var info = new FeedInfo
                {
                    FeedId = item.Id,
                    IsActive = item.IsActive,
                    Position = position
                };

                holder.Checkbox.Id = position;
                holder.Checkbox.Tag = info;
                holder.Imageview.Tag = info;
                holder.Checkbox.Checked = item.IsActive;
                // A new listener is attached on every bind, and both views toggle the same feed.
                holder.Imageview.SetOnClickListener(new ListViewClickListener(this));
                holder.Checkbox.SetOnClickListener(new ListViewClickListener(this));
                holder.TextView.Text = feedListByCategory[position].Name;
                holder.id = position;

                return convertView;
            }
        }

        private class CategoryViewHolder : Java.Lang.Object
        {
            public TextView TextView;
            public ImageView Imageview;
            public int Id;
        }

        private class ViewHolder : Java.Lang.Object
        {
            public TextView TextView;
            public ImageView Imageview;
            public CheckBox Checkbox;
            public int id;
        }

        private class ListViewClickListener : Java.Lang.Object, View.IOnClickListener
        {
            private FeedAdapter feedAdapter;

            public ListViewClickListener(FeedAdapter feedAdapter)
            {
                this.feedAdapter = feedAdapter;
            }

            /// <summary>
            /// Flips IsActive from the bound snapshot and asks the handler to add (1) or remove (2)
            /// the feed. For example, tapping an unticked feed sets IsActive to true and sends What
            /// 1 with its CategoryId and Id. The handler uses that Id as the feed's index within
            /// the category.
            /// </summary>
            public void OnClick(View v)
            {
                var info = (FeedInfo)v.Tag;

                var feed = feedListByCategory[info.Position];

                feed.IsActive = !info.IsActive;

                var msg = new Message();

                msg.What = feed.IsActive ? 1 : 2;
                msg.Arg1 = feed.CategoryId;
                msg.Arg2 = feed.Id;
                feedChooserHandler.SendMessage(msg);
            }
        }

        /// <summary>
        /// Per-row data carried on view tags; deriving from Java.Lang.Object lets it be stored as a
        /// View Tag.
        /// </summary>
        private class FeedInfo : Java.Lang.Object
        {
            public int FeedId { get; set; }

            public int Position { get; set; }

            public bool IsActive { get; set; }
        }

        #endregion

        /// <summary>
        /// Picks the theme from column 1 of themeArr, using the user's theme colour setting as the
        /// row.
        /// </summary>
        protected override int ConfigTheme()
        {
            return ThemeUtils.themeArr[GlobalContext.Instance.AppSettings.PrefThemeColor, 1];
        }
    }
}
