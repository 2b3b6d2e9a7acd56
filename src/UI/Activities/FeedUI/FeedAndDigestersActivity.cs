/*
 * Lets the user pick which digesters apply to one feed, and in what order. OnCreate reads the feed
 * id from the intent. InitDigesterSelector then loads all digesters and the feed's
 * FeedAndDigesters rows into a static list, marks the mapped ones as selected and sorts selected
 * rows first. A tap toggles Selected and redraws that one row, and a drag in TouchListView calls
 * drop, which renumbers Sequence and sorts again. Pressing back replaces the feed's mappings with
 * the selected rows in a single transaction and then leaves the screen.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Widget;
using Android.Views;

using Android.Content.Res;

using Android.Support.V4.App;
using Android.Support.V7.Widget;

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
    [Activity(Label = "Feed And Digesters", Theme = "@style/AppTheme.Main")]
    public class FeedAndDigestersActivity : BaseActivity
    {
        /// <summary>
        /// Static and shared with the adapter and the drop listener. It holds the Selected and
        /// Sequence edits in memory until they are saved in OnBackPressed.
        /// </summary>
        private static List<WebPageDigester> list = new List<WebPageDigester>();
        private int feedId;
        private DigesterAdapter listAdapter;
        [InjectView(Android.Resource.Id.List)] private TouchListView listView;

        class OnItemDropListener : TouchListView.DropListener
        {
            FeedAndDigestersActivity activity;

            public OnItemDropListener(FeedAndDigestersActivity activity)
            {
                this.activity = activity;
            }

            /// <summary>
            /// Renumbers the rows between from and to so that the Sequence values stay contiguous.
            /// For example, with from=1 and to=3, item 1 gets 3 and items 2 and 3 get 1 and 2. This
            /// assumes Sequence already equals the list index, which InitDigesterSelector sets up
            /// and the renumbering after the sort below keeps.
            /// </summary>
            public void drop(int from, int to)
            {
                list[from].Sequence = to;
                if (to > from)
                {
                    for (int i = from + 1; i <= to; i++)
                    {
                        list[i].Sequence = i - 1;
                    }
                }
                else
                {
                    // Moving a row up shifts the rows from to through from-1 down by one. For
                    // example, from=3 and to=1 gives item 3 the value 1, and items 1 and 2 the
                    // values 2 and 3.
                    for (int i = to; i < from; i++)
                    {
                        list[i].Sequence = i + 1;
                    }
                }

                //sequence by selected
                list = list.OrderByDescending(x => x.Selected ? 1 : 0).ThenBy(x => x.Sequence).ToList();
                // The sort puts selected rows first, so an unselected row dropped among selected
                // ones goes back after them. With A (selected, 0) and B (unselected, 1), dropping
                // from=1 to=0 sets B=0 and A=1; the sort restores A, B and the loop renumbers them
                // 0 and 1.
                for (int i = 0; i < list.Count; i++)
                {
                    list[i].Sequence = i;
                }

                // The adapter reads the new static list on its next pass.
                activity.listAdapter.NotifyDataSetChanged();
            }
        }

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SetContentView(Resource.Layout.FeedAndDigestersLayout);

            try
            {
                // Gives -1 when the intent carries no item id.
                this.feedId = Intent.GetIntExtra(ResourceService.ExtraKeys.ItemId.ToString(), -1);

                InitDigesterSelector();
            }
            catch (Exception ex)
            {
                AppLogger.LogError("Load article", ex);

                MessageBox.ShowWarningMessage(this, AppUtils.GetErrorMessage(ex));
                // Any failure while loading closes the screen after the warning.
                Finish();
            }
        }

        public override void OnBackPressed()
        {
            // The selection is saved only on this path; no other method here writes it.
            List<FeedAndDigester> saveList = new List<FeedAndDigester>();

            SQLiteConnection conn = DatabaseHelper.OpenConnection();
            try
            {
                // The delete and the insert share one transaction. If either fails, the rollback
                // leaves the feed's old mappings in place.
                conn.BeginTransaction();
                foreach (var item in list)
                {
                    if (item.Selected)
                    {
                        FeedAndDigester data = new FeedAndDigester();
                        data.FeedId = feedId;
                        data.WebPageDigesterId = item.Id;
                        // The row's current index in the list. Toggles do not re-sort, so saved
                        // values keep the order but can have gaps where unselected rows sit
                        // between selected ones.
                        data.Sequence = item.Sequence;
                        saveList.Add(data);
                    }
                }

                conn.Execute("DELETE FROM FeedAndDigesters WHERE FeedId = ?", feedId);
                conn.InsertAll(saveList, true);

                conn.Commit();
            }
            catch (Exception ex)
            {
                conn.Rollback();
                AppLogger.LogError("Save FeedAndDigester", ex);
                MessageBox.ShowToastMessage(AppUtils.GetErrorMessage(ex));
            }
            finally
            {
                DatabaseHelper.CloseConnection();
            }


            // Leaves the screen even when saving failed; the user sees only the toast.
            base.OnBackPressed();
        }

        protected override int ConfigTheme()
        {
            return ThemeUtils.themeArr[GlobalContext.Instance.AppSettings.PrefThemeColor, 1];
        }

        private void InitDigesterSelector()
        {
            List<FeedAndDigester> itemList = new List<FeedAndDigester>();
            SQLiteConnection conn = DatabaseHelper.OpenConnection();
            try
            {
                list = conn.Table<WebPageDigester>().ToList();
                itemList = conn.Table<FeedAndDigester>().Where(t => (t.FeedId == feedId)).ToList();
            }
            catch (Exception ex)
            {
                // A failed query is only logged, and the loop below works on whatever list and
                // itemList hold.
                AppLogger.LogError("InitDigesterSelector", ex);
            }
            finally
            {
                DatabaseHelper.CloseConnection();
            }


            foreach (var item in list)
            {
                bool mapped = false;
                // The index in itemList, in the order the query returned, becomes the Sequence;
                // the stored Sequence column is not read here.
                for (int i = 0; i < itemList.Count; i++)
                {
                    if (itemList[i].WebPageDigesterId == item.Id)
                    {
                        item.Sequence = i;
                        item.Selected = true;
                        mapped = true;
                        break;
                    }
                }
                if (!mapped)
                {
                    // Every unmapped row gets the same 999. Because LINQ ordering is stable, they
                    // keep the query's order after the sort.
                    item.Sequence = 999;
                }
            }

            //sequence by selected
            list = list.OrderByDescending(x => x.Selected ? 1 : 0).ThenBy(x => x.Sequence).ToList();
            // After this loop, Sequence equals each row's index, which drop relies on.
            for (int i = 0; i < list.Count; i++)
            {
                list[i].Sequence = i;
            }

            listAdapter = new DigesterAdapter(this);
            listView.Adapter = listAdapter;
            listView.setDropListener(new OnItemDropListener(this));

            listView.ItemClick += new EventHandler<AdapterView.ItemClickEventArgs>(ListView_ItemClick);

        }

        void ListView_ItemClick(object sender, AdapterView.ItemClickEventArgs e)
        {
            // GetChildAt counts only visible children, so position 12 with first visible 10 gives
            // child 2. Only that row is redrawn, and the list is not re-sorted on a toggle.
            int first = listView.FirstVisiblePosition;
            list[e.Position].Selected = !list[e.Position].Selected;
            View v = listView.GetChildAt(e.Position - first);
            listAdapter.UpdateRowView(v, e.Position);
        }


        #region Inner Class

        class DigesterAdapter : BaseAdapter<WebPageDigester>
        {
            private LayoutInflater mInflater;
            private FeedAndDigestersActivity activity;

            public DigesterAdapter(FeedAndDigestersActivity activity)
            {
                this.activity = activity;
                mInflater = LayoutInflater.From(this.activity);
            }

            public override int Count
            {
                get { return FeedAndDigestersActivity.list.Count; }
            }

            public override long GetItemId(int position)
            {
                return position;
            }

            public override WebPageDigester this[int position]
            {
                get { return FeedAndDigestersActivity.list[position]; }
            }

            public override View GetView(int position, View convertView, ViewGroup parent)
            {
                convertView = UpdateRowView(convertView, position);

                return convertView;
            }

            /// <summary>
            /// Shared by GetView and the click handler. With an existing view it reuses the holder
            /// from Tag and only rebinds the text and check state.
            /// </summary>
            public View UpdateRowView(View convertView, int position)
            {
                try
                {
                    WebPageDigester item = FeedAndDigestersActivity.list[position];

                    ViewHolder holder = null;

                    if (convertView == null)
                    {
                        holder = new ViewHolder();
                        convertView = mInflater.Inflate(Resource.Layout.FeedAndDigestersRowLayout, null);
                        holder.title = (CheckedTextView)convertView.FindViewById(Android.Resource.Id.Title);
                        convertView.Tag = holder;
                    }
                    else
                    {
                        holder = (ViewHolder)convertView.Tag;
                    }

                    holder.title.Text = item.Name;
                    // The check mark mirrors Selected, which is the flag that OnBackPressed saves.
                    holder.title.Checked = item.Selected;

                }
                catch (Exception ex)
                {
                    AppLogger.LogError("FeedAndDigesterAdapter-getView", ex);
                    if (convertView != null)
                    {
                        MessageBox.ShowToastMessage(AppUtils.GetErrorMessage(ex));
                    }
                }

                return convertView;
            }
        }

        class ViewHolder : Java.Lang.Object
        {
            public CheckedTextView title;
        }

        #endregion
    }
}
