/*
 * Shows every stored WebPageDigester row in a list. Tapping a row, or choosing the new-item menu
 * entry, opens the detail screen, and the context menu deletes a non-system row after the user
 * confirms. The rows live in a static list that OnCreate, the delete handler and OnActivityResult
 * each replace with a fresh query. The inner adapter reads that field directly for its count,
 * items and row views, so every replacement must be followed by RefreshList. Each database access
 * opens a connection through DatabaseHelper and closes it in a finally block.
 */
using System;
using System.Diagnostics;
using System.Linq;
using System.Collections.Generic;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Net;
using Android.Widget;
using Android.Views;
using Android.Support.V7.App;

using SQLite;

using LanteMex.Core.Common;
using LanteMex.Src.UI.Widgets;
using LanteMex.Core.Dal.Model;

using LanteMex.Core.Common.ViewInjection;
using LanteMex.Src.SystemComponent.Services;
using LanteMex.Src.UI.Activities.Basic;

using LanteMex.Src.Support.Database;
using LanteMex.Core.Common.Utils;
using LanteMex.Src.Support.Utils;
using LanteMex.Src.Base;

namespace LanteMex.Src.UI.Activities.FeedUI
{

    [Activity(Label = "@string/digesters", Theme = "@style/AppTheme.Main")]
    public class DigesterListActivity : BaseActivity
    {
        /// <summary>
        /// Request code for both the edit and the create paths. OnActivityResult reloads only for
        /// this code together with Result.Ok.
        /// </summary>
        private const int REQUEST_DETAIL = 10;
        /// <summary>
        /// Shares the value 10 with REQUEST_DETAIL, but the two are compared in different
        /// callbacks, so they never meet.
        /// </summary>
        private const int CONTEXTMENU_DELETE_ID = 10;
        private const int CONTEXTMENU_EDIT_ID = 20;
        /// <summary>
        /// Static, so the nested adapter can read it without a reference to the activity. Each
        /// reload assigns a new List instead of changing the old one in place.
        /// </summary>
        private static List<WebPageDigester> list = new List<WebPageDigester>();
        private DigesterAdapter listAdapter;
        [InjectView(Android.Resource.Id.List)] private ListView listView;

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SetContentView(Resource.Layout.DigestersLayout);
            SupportActionBar.SetDisplayHomeAsUpEnabled(true);
            SupportActionBar.SetDisplayShowHomeEnabled(false);

            // If the query throws, the error is shown and the list is left empty rather than
            // holding rows from a previous visit.
            SQLiteConnection conn = DatabaseHelper.OpenConnection();
            try
            {
                list = conn.Table<WebPageDigester>().ToList();
            }
            catch (Exception ex)
            {
                AppLogger.LogError("OnCreate", ex);
                list = new List<WebPageDigester>();
                MessageBox.ShowWarningMessage(this, ex.GetErrorMessage());
            }
            finally
            {
                DatabaseHelper.CloseConnection();
            }

            listAdapter = new DigesterAdapter(this);
            listView.Adapter = listAdapter;

            listView.ItemClick += new EventHandler<AdapterView.ItemClickEventArgs>(ListView_ItemClick);
            listView.ContextMenuCreated += new EventHandler<View.CreateContextMenuEventArgs>(ListView_ContextMenuCreated);
        }


        #region Event

        void ListView_ContextMenuCreated(object sender, View.CreateContextMenuEventArgs e)
        {
            // Delete is the only entry, so CONTEXTMENU_DELETE_ID is the only id that
            // OnContextItemSelected acts on itself.
            e.Menu.SetHeaderTitle("Digester Actions");
            e.Menu.Add(0, CONTEXTMENU_DELETE_ID, 0, Resource.String.delete);
        }
        void ListView_ItemClick(object sender, AdapterView.ItemClickEventArgs e)
        {
            // The position indexes the static list directly. This holds because the adapter's
            // Count and rows come from that same list.
            WebPageDigester item = list[e.Position];

            // Create intent for action
            Intent intent = new Intent(this, typeof(DigesterDetailActivity));

            // The row's Id goes to the detail screen; the new-item path in OnOptionsItemSelected
            // starts the same activity without this extra.
            intent.PutExtra(ResourceService.ExtraKeys.ItemId.ToString(), item.Id);

            StartActivityForResult(intent, REQUEST_DETAIL);
        }

        public override bool OnCreateOptionsMenu(IMenu menu)
        {
            MenuInflater.Inflate(Resource.Menu.ListOptions, menu);
            return base.OnCreateOptionsMenu(menu);
        }

        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            // Only menu_newfeed has a case, and every item, handled or not, returns true without
            // reaching base.
            switch (item.ItemId)
            {
                case Resource.Id.menu_newfeed:
                    // Create intent for action
                    Intent intent = new Intent(this, typeof(DigesterDetailActivity));
                    StartActivityForResult(intent, REQUEST_DETAIL);
                    break;
            }

            return true;
        }

        public override bool OnContextItemSelected(IMenuItem menuItem)
        {
            // For menus raised from the ListView, MenuInfo is an AdapterContextMenuInfo whose
            // Position is the row index in the list.
            AdapterView.AdapterContextMenuInfo menuInfo = (AdapterView.AdapterContextMenuInfo)menuItem.MenuInfo;
            // The Id is captured before the dialog opens, so the OK lambda deletes the row chosen
            // now even if the list is replaced before the user confirms.
            int digesterId = list[menuInfo.Position].Id;
            bool isSystemDigester = (list[menuInfo.Position].DigesterType == WebPageDigester.DigesterTypes.System);

            switch (menuItem.ItemId)
            {
                case CONTEXTMENU_DELETE_ID:
                    // System digesters are refused with a warning, and returning true marks the
                    // menu item as handled.
                    if (isSystemDigester)
                    {
                        MessageBox.ShowWarningMessage(this, Resource.String.system_feeds_cannot_modified);
                        return true;
                    }
                    //Confirm that digester is to be deleted
                    Android.App.AlertDialog.Builder alert = new Android.App.AlertDialog.Builder(this);
                    alert.SetMessage(GetText(Resource.String.feed_delete_bymapping));
                    alert.SetTitle(GetText(Resource.String.delete));
                    alert.SetPositiveButton(Android.Resource.String.Ok, (senderAlert, args) =>
                    {
                        SQLiteConnection conn = DatabaseHelper.OpenConnection();
                        try
                        {
                            //Delete and refresh list
                            conn.Execute("DELETE FROM FeedAndDigesters WHERE WebPageDigesterId=?", digesterId);
                            conn.Execute("DELETE FROM WebPageDigesters WHERE Id=?", digesterId);
                            // Reloading inside the try means that if either delete throws, the
                            // list keeps its previous rows.
                            list = conn.Table<WebPageDigester>().ToList();
                        }
                        catch (Exception ex)
                        {
                            AppLogger.LogError("OnContextItemSelected", ex);
                            MessageBox.ShowWarningMessage(this, ex.GetErrorMessage());
                        }
                        finally
                        {
                            DatabaseHelper.CloseConnection();
                        }

                        // Runs whether or not the delete succeeded, so the view always matches
                        // whatever the list now holds.
                        RefreshList();
                    });
                    alert.SetNegativeButton(GetText(Android.Resource.String.Cancel), (senderAlert, args) => { });
                    alert.Create();
                    alert.Show();
                    return true;
            }
            // Ids other than delete fall through to the base handling.
            return base.OnContextItemSelected(menuItem);
        }

        protected override void OnActivityResult(int requestCode, Result resultCode, Intent data)
        {
            try
            {
                // A cancelled or default result skips the reload, so the detail screen must return
                // Result.Ok for changes to appear here.
                if (resultCode == Result.Ok)
                {
                    switch (requestCode)
                    {
                        case REQUEST_DETAIL:
                            SQLiteConnection conn = DatabaseHelper.OpenConnection();
                            try
                            {
                                list = conn.Table<WebPageDigester>().ToList();
                            }
                            catch (Exception ex)
                            {
                                // Here a failed query is only logged, and the list keeps its
                                // previous rows.
                                AppLogger.LogError("OnActivityResult", ex);
                            }
                            finally
                            {
                                DatabaseHelper.CloseConnection();
                            }

                            RefreshList();
                            break;
                    }
                }
            }
            catch (Exception ex)
            {
                // The outer catch covers RefreshList and anything else outside the inner query.
                AppLogger.LogError("OnActivityResult", ex);
                MessageBox.ShowWarningMessage(this, ex.GetErrorMessage());
            }
        }
        #endregion

        protected override int ConfigTheme()
        {
            // The theme comes from the two-dimensional themeArr, with the row picked by the colour
            // preference and column 1 used here.
            return ThemeUtils.themeArr[GlobalContext.Instance.AppSettings.PrefThemeColor, 1];
        }

        /// <summary>
        /// The list field has already been replaced by the time this runs, so the adapter is told
        /// at once, before the list can lay out or be touched with the old count.
        /// </summary>
        void RefreshList()
        {
            listAdapter.NotifyDataSetChanged();
        }

        #region Inner Class

        /// <summary>
        /// Has no list of its own. Count, the indexer and GetView all read
        /// DigesterListActivity.list at call time.
        /// </summary>
        class DigesterAdapter : BaseAdapter<WebPageDigester>
        {
            private LayoutInflater mInflater;
            private DigesterListActivity activity;

            public DigesterAdapter(DigesterListActivity activity)
            {
                this.activity = activity;
                mInflater = LayoutInflater.From(this.activity);
            }

            public override int Count
            {
                get { return DigesterListActivity.list.Count; }
            }

            public override long GetItemId(int position)
            {
                // The position doubles as the id, so ids are not tied to database rows and change
                // when the list is reloaded.
                return position;
            }

            public override WebPageDigester this[int position]
            {
                get { return DigesterListActivity.list[position]; }
            }

            public override View GetView(int position, View convertView, ViewGroup parent)
            {
                try
                {
                    WebPageDigester item = DigesterListActivity.list[position];


                    ViewHolder holder = null;

                    // A new row is inflated only when there is no recycled view. The holder kept
                    // in Tag lets recycled rows skip FindViewById.
                    if (convertView == null)
                    {
                        holder = new ViewHolder();
                        convertView = mInflater.Inflate(Resource.Layout.DigestersRowLayout, null);

                        holder.title = (TextView)convertView.FindViewById(Android.Resource.Id.Title);
                        holder.description = (TextView)convertView.FindViewById(Android.Resource.Id.Text1);

                        convertView.Tag = holder;
                    }
                    else
                    {
                        holder = (ViewHolder)convertView.Tag;
                    }


                    holder.title.Text = item.Name;
                    holder.description.Text = item.Description;

                }
                catch (Exception ex)
                {
                    AppLogger.LogError("DigesterAdapter-getView", ex);
                    // The toast appears only when a row view exists; either way, convertView is
                    // returned as it stands.
                    if (convertView != null)
                    {
                        MessageBox.ShowToastMessage(AppUtils.GetErrorMessage(ex));
                    }
                }

                return convertView;
            }
        }

        /// <summary>
        /// Derives from Java.Lang.Object so that it can be stored in View.Tag, which holds Java
        /// objects.
        /// </summary>
        class ViewHolder : Java.Lang.Object
        {
            public TextView title;
            public TextView description;
        }

        #endregion


    }
}
