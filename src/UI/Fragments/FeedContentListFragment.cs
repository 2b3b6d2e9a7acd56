/*
 * Shows the articles of one feed from the local database in a list, newest first, and passes the
 * id of a tapped article to the hosting activity. LoadFeed replaces the shared list field under
 * one database connection and then notifies the adapter. The inner FeedContentAdapter reads that
 * same field on every Count, indexer and GetView call, so a new list only appears after
 * NotifyDataSetChanged. OnCreateView has to run before the first LoadFeed, because LoadFeed uses
 * listAdapter. Each row shows the title, the publish date and, depending on the loaded feed's list
 * mode, an excerpt built by GetSubtitle.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Text.RegularExpressions;
using Android.OS;
using Android.Views;
using Android.Widget;
using LanteMex.Core.Common;
using LanteMex.Core.Common.Utils;
using LanteMex.Core.Common.ViewInjection;
using LanteMex.Core.Dal.Model;
using LanteMex.Src.Support.Database;
using LanteMex.Src.Support.Utils;
using LanteMex.Src.UI.Activities.Basic;
using LanteMex.Src.UI.Fragments.Basic;

namespace LanteMex.Src.UI.Fragments
{
    /// <summary>
    /// The articles of one feed, newest first. A tap hands the article id to the hosting
    /// MainActivityHandler.
    /// </summary>
    public class FeedContentListFragment : BaseFragment
    {
        /// <summary>
        /// Maximum length handed to MediaUtils.ToEllipsis for a row's excerpt.
        /// </summary>
        private const int EXCERPT_LENGTH = 120;

        /// <summary>
        /// Stays -1 until the first LoadFeed, so a Reload before that looks up feed id -1.
        /// </summary>
        private int feedId = -1;
        /// <summary>
        /// Stays null when the lookup finds nothing or throws, and GetSubtitle then returns an
        /// empty excerpt for every row.
        /// </summary>
        private Feed feed;
        /// <summary>
        /// Shared with the adapter and swapped as a whole by LoadFeed, never changed in place. Its
        /// indexes match the list view positions, which ListView_ItemClick relies on.
        /// </summary>
        private List<FeedContent> list = new List<FeedContent>();
        private FeedContentAdapter listAdapter;

        /// <summary>
        /// The list view is used straight after base.OnCreateView, so the injection has to be
        /// finished by then.
        /// </summary>
        [InjectView(Resource.Id.list)]
        private ListView listView;

        protected override int InflateContentView
        {
            get { return Resource.Layout.fm_ui_feed_content_list; }
        }

        public int FeedId
        {
            get { return feedId; }
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            var view = base.OnCreateView(inflater, container, savedInstanceState);

            // A new adapter is made for each new view, and the handler is attached to the list
            // view just injected for that view.
            listAdapter = new FeedContentAdapter(this, inflater);
            listView.Adapter = listAdapter;
            listView.ItemClick += new EventHandler<AdapterView.ItemClickEventArgs>(ListView_ItemClick);

            return view;
        }

        /// <summary>
        /// Shows the articles of the given feed and returns the feed, or null when no such feed
        /// exists (the list is then empty).
        /// </summary>
        public Feed LoadFeed(int feedId)
        {
            // Resetting first means a missing feed or a failed query shows an empty list instead
            // of the previous feed's articles.
            this.feedId = feedId;
            feed = null;
            list = new List<FeedContent>();

            var conn = DatabaseHelper.OpenConnection();
            try
            {
                feed = conn.Find<Feed>(feedId);
                if (feed != null)
                {
                    // ToList reads the rows while the connection is still open, before the finally
                    // block closes it.
                    list = conn.Table<FeedContent>().Where(x => x.FeedId == feedId)
                        .OrderByDescending(x => x.PublishDate).ToList();
                }
            }
            catch (Exception ex)
            {
                // If the article query throws after the feed was found, feed stays set while the
                // list stays empty.
                AppLogger.LogError("LoadFeed", ex, "");
                MessageBox.ShowToastMessage(AppUtils.GetErrorMessage(ex));
            }
            finally
            {
                // Runs on success and on failure, so the connection opened above is always closed.
                DatabaseHelper.CloseConnection();
            }

            // Also reached after an error, so the view redraws from the reset list.
            listAdapter.NotifyDataSetChanged();
            return feed;
        }

        public void Reload()
        {
            // Reads the last id given to LoadFeed again, picking up articles stored since then.
            LoadFeed(feedId);
        }

        /// <summary>
        /// Indexes the current list by row position and casts the host. An activity that is not a
        /// MainActivityHandler makes the cast throw.
        /// </summary>
        void ListView_ItemClick(object sender, AdapterView.ItemClickEventArgs e)
        {
            ((MainActivityHandler)Activity).OnFeedItemListClick(list[e.Position].Id);
        }

        /// <summary>
        /// The feed's list mode decides whether a row shows an excerpt of the description: tags
        /// removed, entities decoded, white space collapsed and cut at EXCERPT_LENGTH.
        /// </summary>
        private string GetSubtitle(FeedContent item)
        {
            // For example, a feed whose ListMode is any value other than Excerpt gives every row
            // an empty subtitle.
            if (feed == null || feed.ListMode != (int)ArticleListStatus.Excerpt)
            {
                return "";
            }
            // Tags are removed before entities are decoded, so encoded angle brackets such as
            // &lt;b&gt; stay in the excerpt as text instead of being removed as a tag.
            var text = WebUtility.HtmlDecode(MediaUtils.RemoveHtmlTags(item.Description.IfNullTrim()));
            // Runs of white space become one space, for example "a \n\t b" gives "a b". Trimming
            // before the cut keeps leading spaces from using up the EXCERPT_LENGTH budget.
            return MediaUtils.ToEllipsis(Regex.Replace(text, @"\s+", " ").Trim(), EXCERPT_LENGTH);
        }

        #region Inner Class

        /// <summary>
        /// Keeps no copy of the data. Every member reads fragment.list, so it always reflects the
        /// fragment's current list.
        /// </summary>
        class FeedContentAdapter : BaseAdapter<FeedContent>
        {
            private LayoutInflater mInflater;
            private FeedContentListFragment fragment;

            public FeedContentAdapter(FeedContentListFragment fragment, LayoutInflater inflater)
            {
                this.fragment = fragment;
                mInflater = inflater;
            }

            public override int Count
            {
                get { return fragment.list.Count; }
            }

            public override long GetItemId(int position)
            {
                // The row id is the position, not the article id. ListView_ItemClick gets the
                // article id from the list instead.
                return position;
            }

            public override FeedContent this[int position]
            {
                get { return fragment.list[position]; }
            }

            public override View GetView(int position, View convertView, ViewGroup parent)
            {
                FeedContent item = fragment.list[position];
                ViewHolder holder = null;

                // Row views are recycled. A row is inflated and its text views are looked up once,
                // then cached on its Tag and reused for later positions.
                if (convertView == null)
                {
                    holder = new ViewHolder();
                    convertView = mInflater.Inflate(Resource.Layout.item_feed_content, null);
                    holder.title = (TextView)convertView.FindViewById(Resource.Id.article_title);
                    holder.publishDate = (TextView)convertView.FindViewById(Resource.Id.article_publish_date);
                    holder.subtitle = (TextView)convertView.FindViewById(Resource.Id.article_subtitle);
                    convertView.Tag = holder;
                }
                else
                {
                    holder = (ViewHolder)convertView.Tag;
                }

                holder.title.Text = item.Title;
                // Four-digit year, month and day, then the hour on a 24-hour clock and the
                // minutes.
                holder.publishDate.Text = item.PublishDate.ToString("yyyy-MM-dd HH:mm");
                holder.subtitle.Text = fragment.GetSubtitle(item);

                return convertView;
            }
        }

        /// <summary>
        /// Derives from Java.Lang.Object because View.Tag only holds Java objects.
        /// </summary>
        class ViewHolder : Java.Lang.Object
        {
            public TextView title;
            public TextView publishDate;
            public TextView subtitle;
        }

        #endregion
    }
}
