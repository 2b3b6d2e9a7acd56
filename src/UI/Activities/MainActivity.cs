/*
 * Shows the feed list beside the article list of one feed and keeps both in step with a background
 * refresh. OnCreate loads the feeds, reopens the last read feed, starts the service and binds to
 * it through ServiceManager, and OnDestroy unbinds. Menu picks send LoadData or StopDataLoad to
 * the service, and its replies arrive in HandleMessage, which updates the progress views and
 * reloads the lists. The loadInProgress flag is the shared state: only SetLoadInProgress writes
 * it, and the refresh item's title and action both follow it. Other actions open editing screens,
 * mail books to an e-reader or clear stored data.
 */
using System;
using System.IO;
using System.Net;
using System.Net.Mail;
using System.Threading.Tasks;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Views;
using Android.Widget;
using LanteMex.Core.Common;
using LanteMex.Core.Common.Utils;
using LanteMex.Core.Common.ViewInjection;
using LanteMex.Core.Dal.Model;
using LanteMex.Src.Base;
using LanteMex.Src.Base.Interfaces;
using LanteMex.Src.Support.Database;
using LanteMex.Src.Support.Kindle;
using LanteMex.Src.SystemComponent.Services;
using LanteMex.Src.UI.Activities.Basic;
using LanteMex.Src.UI.Activities.FeedUI;
using LanteMex.Src.UI.Activities.Settings;
using LanteMex.Src.UI.Fragments;

namespace LanteMex.Src.UI.Activities
{
    /// <summary>
    /// The feeds by category beside the articles of the chosen feed. Drives ResourceService
    /// through ServiceManager and reloads the lists as the service reports progress.
    /// </summary>
    [Activity(Label = "@string/ApplicationName", Theme = "@style/AppTheme.Main")]
    public class MainActivity : BaseActivity, MessageReceiver, MainActivityHandler
    {
        /// <summary>
        /// Both request codes are only passed along; OnActivityResult reloads on any Ok result
        /// whichever code came back.
        /// </summary>
        private const int REQUEST_FEED_DETAIL = 10;
        private const int REQUEST_RECOMMENDED_FEED = 20;

        private ServiceManager serviceManager;
        private FeedListFragment feedListFragment;
        private FeedContentListFragment feedContentListFragment;
        private IMenu optionsMenu;
        /// <summary>
        /// True from a NowLoading message until the next FullLoadComplete; it decides whether the
        /// refresh item starts or stops a load.
        /// </summary>
        private bool loadInProgress;

        /// <summary>
        /// The injected progress views must be set by the time OnCreate calls SetLoadInProgress,
        /// which touches them.
        /// </summary>
        [InjectView(Resource.Id.progress_horizontal)]
        ProgressBar progressBar;

        [InjectView(Resource.Id.download_view_text1)]
        TextView progressText;

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SetContentView(Resource.Layout.Main);

            // Both fragments come from the Main layout, so they exist once SetContentView returns;
            // a cast throws if the layout holds another fragment type there.
            feedListFragment = (FeedListFragment)FragmentManager.FindFragmentById(Resource.Id.menu_frame);
            feedContentListFragment = (FeedContentListFragment)FragmentManager.FindFragmentById(Resource.Id.content_frame);
            // The options menu does not exist yet, so only the views change here;
            // OnCreateOptionsMenu sets the refresh title later.
            SetLoadInProgress(false);

            // Feeds must be loaded before ShowFeed, which checks the saved id against this list
            // and falls back to its first entry.
            feedListFragment.LoadFeeds();
            ShowFeed(GlobalContext.Instance.AppSettings.PrefLastReadFeedId);

            // Started as well as bound, so a refresh goes on when this screen unbinds.
            ResourceService.StartService();
            serviceManager = new ServiceManager(this, this);
            serviceManager.DoBindService();
        }

        protected override void OnDestroy()
        {
            // Only unbinds; the started service is not stopped here.
            serviceManager.DoUnbindService();
            base.OnDestroy();
        }

        #region MainActivityHandler

        public void OnFeedListClick(int feedId)
        {
            // Saved so the next OnCreate reopens this feed.
            GlobalContext.Instance.AppSettings.PrefLastReadFeedId = feedId;
            ShowFeed(feedId);
        }

        public void OnFeedItemListClick(int articleId)
        {
            Intent intent = new Intent(this, typeof(FeedContentActivity));
            // The article id travels under the ItemId key, the same key the feed editor receives a
            // feed id under.
            intent.PutExtra(ResourceService.ExtraKeys.ItemId.ToString(), articleId);
            StartActivity(intent);
        }

        #endregion

        #region MessageReceiver

        public void HandleMessage(Message msg)
        {
            // Codes not listed below are ignored.
            switch ((ResourceService.MessageCodes)msg.What)
            {
                case ResourceService.MessageCodes.NowLoading:
                    SetLoadInProgress(true);
                    break;
                case ResourceService.MessageCodes.FeedLoaded:
                    // The feed list reloads for every loaded feed, but the article list only when
                    // the loaded feed is the one shown: with feed 7 open, a message for feed 3
                    // leaves the articles alone.
                    feedListFragment.LoadFeeds();
                    if (msg.Data.GetInt(ResourceService.ExtraKeys.FeedId.ToString()) == feedContentListFragment.FeedId)
                    {
                        feedContentListFragment.Reload();
                    }
                    break;
                case ResourceService.MessageCodes.UpdateLoadProgress:
                    int total = msg.Data.GetInt(ResourceService.ExtraKeys.TotalItems.ToString());
                    int downloaded = msg.Data.GetInt(ResourceService.ExtraKeys.DownloadedItems.ToString());
                    // Max is set before Progress so the new value is not held to the old maximum.
                    // With 40 items and 12 done, the bar reads 12 of 40 and the text gets 12 and
                    // 40 in that order.
                    progressBar.Max = total;
                    progressBar.Progress = downloaded;
                    progressText.Text = string.Format(GetString(Resource.String.msg_download_process_status), downloaded, total);
                    break;
                case ResourceService.MessageCodes.FullLoadComplete:
                    // After a stop every download still running reports completion; only the
                    // first one ends the refresh shown here.
                    bool wasLoading = loadInProgress;
                    SetLoadInProgress(false);
                    // The lists reload on every completion, repeated ones included; only the toast
                    // depends on the earlier state.
                    ReloadLists();
                    if (wasLoading)
                    {
                        MessageBox.ShowToastMessage(Resource.String.msg_refresh_complete);
                    }
                    break;
                case ResourceService.MessageCodes.Error:
                    // The service often sends the same text as message and error; it is shown once.
                    string message = msg.Data.GetString(ResourceService.ExtraKeys.ErrorMessage.ToString());
                    string error = msg.Data.GetString(ResourceService.ExtraKeys.Error.ToString());
                    // With message "Timeout" and error "404" the toast reads "Timeout: 404"; with
                    // both "Timeout" it reads "Timeout".
                    if (!error.IsNullOrEmpty() && error != message)
                    {
                        message += ": " + error;
                    }
                    MessageBox.ShowToastMessage(message);
                    break;
            }
        }

        #endregion

        #region Menu

        public override bool OnCreateOptionsMenu(IMenu menu)
        {
            MenuInflater.Inflate(Resource.Menu.menu_main, menu);
            optionsMenu = menu;
            // The menu is built after OnCreate, so a load already running shows the stop title
            // from the start.
            UpdateRefreshMenu();
            return base.OnCreateOptionsMenu(menu);
        }

        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            switch (item.ItemId)
            {
                case Resource.Id.menu_refreshFeeds:
                    // The same item stops a refresh while one is running.
                    if (loadInProgress)
                    {
                        // The flag is not cleared here; it stays set until the service reports
                        // completion.
                        serviceManager.SendMessageToService(ResourceService.MessageCodes.StopDataLoad);
                    }
                    else
                    {
                        // Feed id -1 asks for every active feed.
                        Bundle bundle = new Bundle();
                        bundle.PutInt(ResourceService.ExtraKeys.FeedId.ToString(), -1);
                        serviceManager.SendMessageToService(ResourceService.MessageCodes.LoadData, bundle);
                    }
                    break;
                case Resource.Id.menu_add_feed_by_url:
                    StartActivityForResult(new Intent(this, typeof(FeedDetailActivity)), REQUEST_FEED_DETAIL);
                    break;
                case Resource.Id.menu_add_feed_recommend:
                    StartActivityForResult(new Intent(this, typeof(RecommendedFeedActivity)), REQUEST_RECOMMENDED_FEED);
                    break;
                case Resource.Id.menu_digester:
                    StartActivity(new Intent(this, typeof(DigesterListActivity)));
                    break;
                case Resource.Id.menu_settings:
                    StartActivity(new Intent(this, typeof(SettingsActivity)));
                    break;
                case Resource.Id.menu_push_to_kindle:
                    PushToKindle();
                    break;
                case Resource.Id.menu_clear_all_data:
                    ClearData();
                    break;
            }
            // Every item, unknown ones too, counts as handled, so base handling never runs.
            return true;
        }

        public override bool OnContextItemSelected(IMenuItem menuItem)
        {
            if (menuItem.ItemId == FeedListFragment.CONTEXTMENU_EDIT_ID)
            {
                AdapterView.AdapterContextMenuInfo menuInfo = (AdapterView.AdapterContextMenuInfo)menuItem.MenuInfo;
                Intent intent = new Intent(this, typeof(FeedDetailActivity));
                // The context menu gives a list position, which the fragment turns into a feed id.
                intent.PutExtra(ResourceService.ExtraKeys.ItemId.ToString(), feedListFragment.GetFeedId(menuInfo.Position));
                StartActivityForResult(intent, REQUEST_FEED_DETAIL);
                return true;
            }
            return base.OnContextItemSelected(menuItem);
        }

        protected override void OnActivityResult(int requestCode, Result resultCode, Intent data)
        {
            // A saved feed and picked recommended feeds both answer Ok.
            if (resultCode == Result.Ok)
            {
                ReloadLists();
            }
        }

        #endregion

        /// <summary>
        /// Shows the articles of the given feed; a feed no longer listed falls back to the first
        /// one. The title shows the feed's name.
        /// </summary>
        private void ShowFeed(int feedId)
        {
            // If the last read feed was deleted, the first listed feed is shown instead.
            if (!feedListFragment.HasFeed(feedId))
            {
                feedId = feedListFragment.GetFeedId(0);
            }
            Feed feed = feedContentListFragment.LoadFeed(feedId);
            // Without a feed the title falls back to the application name.
            Title = feed != null ? feed.Name : GetString(Resource.String.ApplicationName);
        }

        private void ReloadLists()
        {
            feedListFragment.LoadFeeds();
            // Reshowing the current feed also moves to the first feed when it was removed.
            ShowFeed(feedContentListFragment.FeedId);
        }

        private void SetLoadInProgress(bool value)
        {
            loadInProgress = value;
            progressBar.Visibility = value ? ViewStates.Visible : ViewStates.Invisible;
            progressText.Visibility = value ? ViewStates.Visible : ViewStates.Invisible;
            if (!value)
            {
                // Cleared so an old count is not shown when the next load starts.
                progressText.Text = "";
            }
            UpdateRefreshMenu();
        }

        private void UpdateRefreshMenu()
        {
            if (optionsMenu != null)
            {
                // The menu_main resource must hold the refresh item, or FindItem returns nothing
                // to retitle.
                optionsMenu.FindItem(Resource.Id.menu_refreshFeeds).SetTitle(loadInProgress ? Resource.String.stop_refresh : Resource.String.refresh_feeds);
            }
        }

        /// <summary>
        /// Builds the books and their zip off the main thread, then mails the zip to the e-reader
        /// address through the SMTP server of the settings. A toast tells the outcome.
        /// </summary>
        private void PushToKindle()
        {
            if (GlobalContext.Instance.AppSettings.PrefKindleEmail.IsNullOrEmpty())
            {
                MessageBox.ShowWarningMessage(this, Resource.String.please_define_kindle_push_email);
                return;
            }

            string title = GetString(Resource.String.push_to_kindle);
            // Building the books and sending the mail both block, so they run off the UI thread;
            // results only reach the user as toasts.
            Task.Run(() =>
            {
                // The zip path comes back as the call's Result and is passed on as a string.
                CallResult result = KindlePush.PushToKindle(this, -1);
                if (!result.Success)
                {
                    MessageBox.ShowToastMessage(title + ": " + GetString(Resource.String.msg_failure) + " " + result.Errormessage);
                    return;
                }
                try
                {
                    // SMTP errors surface as exceptions, which are logged and shown below.
                    SendMail(result.Result.ToString());
                    MessageBox.ShowToastMessage(title + ": " + GetString(Resource.String.msg_success));
                }
                catch (Exception ex)
                {
                    AppLogger.LogError("Push to kindle", ex, "");
                    MessageBox.ShowToastMessage(title + ": " + GetString(Resource.String.msg_failure) + " " + AppUtils.GetErrorMessage(ex));
                }
            });
        }

        private static void SendMail(string zipFile)
        {
            AppSettings settings = GlobalContext.Instance.AppSettings;
            // The sender is the SMTP account when that is an address, else the e-reader address.
            string from = settings.PrefSmtpUserName.Contains("@") ? settings.PrefSmtpUserName : settings.PrefKindleEmail;

            // Disposing the message also releases the attachment's open zip file.
            using (MailMessage mail = new MailMessage(from, settings.PrefKindleEmail))
            using (SmtpClient client = new SmtpClient(settings.PrefSmtpHost, settings.PrefSmtpPort))
            {
                // For a zip named News.zip the subject is "News" and the body "News.zip".
                mail.Subject = Path.GetFileNameWithoutExtension(zipFile);
                mail.Body = Path.GetFileName(zipFile);
                mail.Attachments.Add(new Attachment(zipFile));
                client.EnableSsl = settings.PrefSmtpSecure;
                // Without a user name the mail is sent with no credentials.
                if (!settings.PrefSmtpUserName.IsNullOrEmpty())
                {
                    client.Credentials = new NetworkCredential(settings.PrefSmtpUserName, settings.PrefSmtpPassword);
                }
                client.Send(mail);
            }
        }

        /// <summary>
        /// Positive clears the articles only, negative clears everything; cancelling leaves the
        /// data alone.
        /// </summary>
        private void ClearData()
        {
            var builder = new Android.Support.V7.App.AlertDialog.Builder(this);
            builder.SetTitle(GetString(Resource.String.title_clear_data));
            builder.SetMessage(GetString(Resource.String.msg_warning_delete_all_data));
            // Back or a tap outside closes the dialog with no action.
            builder.SetCancelable(true);
            builder.SetPositiveButton(Resource.String.button_clear_news_only, (s, e) => DoClearData(true));
            builder.SetNegativeButton(Resource.String.button_clear_all_data, (s, e) => DoClearData(false));
            builder.Show();
        }

        private void DoClearData(bool feedContentOnly)
        {
            // The lists reload whatever the outcome; a feed that no longer exists falls back to
            // the first listed one.
            CallResult result = DatabaseHelper.ClearData(feedContentOnly);
            MessageBox.ShowToastMessage(result.Success ? GetString(Resource.String.msg_success) : result.Errormessage);
            ReloadLists();
        }
    }
}
