/*
 * Lists the active feeds from the local database in a list, grouped by category, with each row
 * showing the category name and the feed name. LoadFeeds fills two fields, the feed list and a
 * category-id-to-name map, which the inner FeedAdapter reads on every call. A tap sends the feed
 * id to the host's OnFeedListClick. A long press adds an edit entry with CONTEXTMENU_EDIT_ID to
 * the context menu. HasFeed and GetFeedId let the host ask about the current list by id or by row
 * position. OnCreateView has to run before LoadFeeds, which uses listAdapter.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Android.OS;
using Android.Views;
using Android.Widget;
using LanteMex.Core.Common;
using LanteMex.Core.Common.Utils;
using LanteMex.Core.Common.ViewInjection;
using LanteMex.Core.Dal.Model;
using LanteMex.Src.Support.Database;
using LanteMex.Src.UI.Activities.Basic;
using LanteMex.Src.UI.Fragments.Basic;

namespace LanteMex.Src.UI.Fragments
{
    /// <summary>
    /// The active feeds, category by category. A tap hands the feed id to the hosting
    /// MainActivityHandler; a long press offers edit, which the hosting activity handles in its
    /// OnContextItemSelected.
    /// </summary>
    public class FeedListFragment : BaseFragment
    {
        /// <summary>
        /// Item id of the edit entry. The host compares the id of the selected menu item against
        /// it.
        /// </summary>
        public const int CONTEXTMENU_EDIT_ID = 20;

        /// <summary>
        /// Indexes match the list view rows, as GetFeedId and ListView_ItemClick assume.
        /// </summary>
        private List<Feed> list = new List<Feed>();
        /// <summary>
        /// Used by GetView. A feed whose category id is missing here shows an empty category.
        /// </summary>
        private Dictionary<int, string> categoryNames = new Dictionary<int, string>();
        private FeedAdapter listAdapter;

        [InjectView(Resource.Id.feedList)]
        private ListView listView;

        protected override int InflateContentView
        {
            get { return Resource.Layout.fm_ui_feed_list; }
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            var view = base.OnCreateView(inflater, container, savedInstanceState);

            // A new adapter is made for each new view, and both handlers are attached to the list
            // view just injected for that view.
            listAdapter = new FeedAdapter(this, inflater);
            listView.Adapter = listAdapter;
            listView.ItemClick += new EventHandler<AdapterView.ItemClickEventArgs>(ListView_ItemClick);
            listView.ContextMenuCreated += new EventHandler<View.CreateContextMenuEventArgs>(ListView_ContextMenuCreated);

            return view;
        }

        /// <summary>
        /// Reads the active feeds again, ordered by category and then in the order they were
        /// added.
        /// </summary>
        public void LoadFeeds()
        {
            var conn = DatabaseHelper.OpenConnection();
            // Unlike FeedContentListFragment.LoadFeed, nothing is reset first. A failure keeps
            // whatever the fields held before.
            try
            {
                // If this line throws, both fields keep their old contents. If only the next line
                // throws, the category names are new while the feed list is old.
                categoryNames = conn.Table<FeedCategory>().ToList().ToDictionary(x => x.Id, x => x.Name);
                // The filter runs in the query, and the ordering runs in memory after ToList. For
                // example, the pairs (category 2, id 1), (category 1, id 5) and (category 1, id 3)
                // come out as (1,3), (1,5), (2,1).
                list = conn.Table<Feed>().Where(x => x.IsActive == true).ToList()
                    .OrderBy(x => x.CategoryId).ThenBy(x => x.Id).ToList();
            }
            catch (Exception ex)
            {
                AppLogger.LogError("LoadFeeds", ex, "");
                MessageBox.ShowToastMessage(AppUtils.GetErrorMessage(ex));
            }
            finally
            {
                DatabaseHelper.CloseConnection();
            }

            // Also reached after an error, so the view redraws from whatever the fields now hold.
            listAdapter.NotifyDataSetChanged();
        }

        /// <summary>
        /// Looks only at the list from the last successful load, so it is false before any load.
        /// </summary>
        public bool HasFeed(int feedId)
        {
            return list.Any(x => x.Id == feedId);
        }

        /// <summary>
        /// -1 when the position holds no feed, e.g. position 0 of an empty list.
        /// </summary>
        public int GetFeedId(int position)
        {
            // For example, with three feeds, position 3 or -1 gives -1, and position 2 gives the
            // third feed's id.
            return position >= 0 && position < list.Count ? list[position].Id : -1;
        }

        /// <summary>
        /// Indexes the current list by row position. The cast throws if the host is not a
        /// MainActivityHandler.
        /// </summary>
        void ListView_ItemClick(object sender, AdapterView.ItemClickEventArgs e)
        {
            ((MainActivityHandler)Activity).OnFeedListClick(list[e.Position].Id);
        }

        void ListView_ContextMenuCreated(object sender, View.CreateContextMenuEventArgs e)
        {
            // The menu does not record which row was pressed. GetFeedId turns a row position into
            // a feed id.
            e.Menu.Add(0, CONTEXTMENU_EDIT_ID, 0, Resource.String.contextmenu_edit);
        }

        #region Inner Class

        /// <summary>
        /// Keeps no copy of the data. Every member reads fragment.list and fragment.categoryNames
        /// directly.
        /// </summary>
        class FeedAdapter : BaseAdapter<Feed>
        {
            private LayoutInflater mInflater;
            private FeedListFragment fragment;

            public FeedAdapter(FeedListFragment fragment, LayoutInflater inflater)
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
                // The row id is the position, not the feed id.
                return position;
            }

            public override Feed this[int position]
            {
                get { return fragment.list[position]; }
            }

            public override View GetView(int position, View convertView, ViewGroup parent)
            {
                Feed item = fragment.list[position];
                ViewHolder holder = null;

                // Row views are recycled. A row is inflated and its text views are looked up once,
                // then cached on its Tag and reused.
                if (convertView == null)
                {
                    holder = new ViewHolder();
                    convertView = mInflater.Inflate(Resource.Layout.item_feed, null);
                    holder.category = (TextView)convertView.FindViewById(Resource.Id.feed_category);
                    holder.title = (TextView)convertView.FindViewById(Resource.Id.feed_title);
                    convertView.Tag = holder;
                }
                else
                {
                    holder = (ViewHolder)convertView.Tag;
                }

                string categoryName;
                // An unknown category id, for example one not returned by the last load, shows an
                // empty string rather than throwing.
                holder.category.Text = fragment.categoryNames.TryGetValue(item.CategoryId, out categoryName) ? categoryName : "";
                holder.title.Text = item.Name;

                return convertView;
            }
        }

        /// <summary>
        /// Derives from Java.Lang.Object because View.Tag only holds Java objects.
        /// </summary>
        class ViewHolder : Java.Lang.Object
        {
            public TextView category;
            public TextView title;
        }

        #endregion
    }
}
