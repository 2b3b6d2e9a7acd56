/*
 * Runs a started and bound Android service that refreshes feed articles and reports progress to
 * clients over Messenger. A load starts from an ACTION_LOAD intent (the service intent of the
 * repeating alarm that UpdateSettings schedules, or a broadcast) or from a LoadData client
 * message. LoadData reads the feeds and passes them to rssManager, and OnFeedRssLoaded stores each
 * feed's new articles. OnRssLoadComplete then queues feed icons and article HTML on webManager
 * under the tag "HTML"; when that batch ends, OnHtmlDownCompleted queues thumbnails and media
 * under "MEDIA". The end of that batch, or an empty queue after any item, calls
 * OnFullLoadComplete. loadInProgress, the clients list and the two progress counters are shared
 * between the client handler and the loader callbacks, and OnFeedRssLoaded, OnRssLoadComplete,
 * OnFullLoadComplete and OnItemDownloadComplete are Synchronized on the instance, so they run one
 * at a time.
 */
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using LanteMex.Src.Base;
using LanteMex.Core.Common;
using LanteMex.Src.SystemComponent.Services.Base;
using LanteMex.Core;
using System;
using System.Collections.Generic;
using LanteMex.Core.Common.Common;
using LanteMex.Src.Support.FeedResources;
using LanteMex.Src.Support.FeedResources.Base;
using System.Linq;
using LanteMex.Core.Dal.Model;
using LanteMex.Src.Support.Database;
using LanteMex.Src.Support.Diester;
using LanteMex.Src.Support.Utils;
using System.IO;
using System.Threading;
using LanteMex.Src.Support.Tasks;

namespace LanteMex.Src.SystemComponent.Services
{
    [Service]
    [IntentFilter(new String[] { ACTION_LOAD })]
    public partial class ResourceService : Service, ResourceInterface
    {
        /// <summary>
        /// 服务操作中标识请求刷新数据的Action名称。
        /// </summary> 
        public const string ACTION_LOAD = "cn.jallelor.jreader.action.REFRESH";
        // Set while a load cycle runs, from LoadData until OnFullLoadComplete. It turns away a
        // second LoadData, gates progress messages and keeps UnregisterClient from stopping the
        // service in the middle of a load.
        public bool loadInProgress;
        RssManager rssManager;
        WebManager webManager;
        // Reply Messengers of registered clients, added by RegisterClient messages. SendMsg(int)
        // addresses them by index, so every change to the list goes through lock(clients).
        List<Messenger> clients = new List<Messenger>();
        // Wraps an IncomingHandler that is built in OnCreate, so client messages are handled on
        // that thread's looper; OnBind hands out its binder.
        Messenger messenger; //客户端通知大师

        ReadBroadcast broadcastReceiver;
        // Kept in a field so OnDestroy can unregister the same instance.
        OnSharedPreferenceChangeListener settingsChangedListener;

        // Number of items queued for the current download phase. Both the HTML phase and the MEDIA
        // phase reset it, so progress is per phase. Example: 3 feed icons and 5 article pages give
        // 8, and after two non-specific completions clients see 2 of 8.
        private int totalItemsToDownload = 0;
        private int itemsDownloaded = 0;

        public static void StartService()
        {
            // The intent carries no action, so OnStartCommand starts no load for it. The call only
            // makes sure the service is running; the first time, OnCreate sets up the receiver,
            // the listener and the sync alarm.
            Intent intent = new Intent(GlobalContext.Instance, typeof(ResourceService));
            GlobalContext.Instance.StartService(intent);
        }
        //初始化环境
        public override void OnCreate()
        {
            loadInProgress = false;
            if (webManager == null)
            {
                // Empties the static digest cache, which OnRssLoadComplete fills and
                // OnFullLoadComplete clears in each cycle.
                ClearDigesterCache();
                webManager = new WebManager(this);
                // The end of each download batch arrives here and moves the load on to its next
                // phase.
                webManager.DownloadCompleted += WebManager_DownloadCompleted;
            }

            //客户端通知大师
            messenger = new Messenger(new IncomingHandler(this));

            //资源读取器初始化
            if (rssManager == null)
            {
                rssManager = new RssManager(this);
            }

            //广播接收器
            broadcastReceiver = new ReadBroadcast();
            broadcastReceiver.Received += BroadcastReceiver_Received;
            // A broadcast with ACTION_LOAD starts a load of all active feeds, the same as the
            // alarm's service intent.
            RegisterReceiver(broadcastReceiver, new IntentFilter(ACTION_LOAD));
            settingsChangedListener = new OnSharedPreferenceChangeListener(this);
            GlobalContext.Instance.AppSettings.RegisterOnSharedPreferenceChangeListener(settingsChangedListener);
            // Schedules or cancels the periodic sync alarm from the current preferences.
            UpdateSettings();
        }

        /// <summary>
        /// 广播接收
        /// </summary>
        private void BroadcastReceiver_Received(object sender, ReadBroadcastReceiveEventArgs e)
        {
            // -1 selects every active feed.
            if (e.Intent.Action == ACTION_LOAD) { LoadData(-1); }
        }

        public override IBinder OnBind(Intent intent)
        {
            // Clients bind to get this Messenger and then register their own reply Messenger with
            // a RegisterClient message.
            return messenger.Binder;
        }

        public override bool OnUnbind(Intent intent)
        {
            return base.OnUnbind(intent);
        }

        public override StartCommandResult OnStartCommand(Intent intent, StartCommandFlags flags, int startId)
        {
            // A sticky service that the system recreates can receive a null intent, hence the
            // check.
            if (intent != null)
            {
                if (intent.Action == ACTION_LOAD) { LoadData(-1); }
            }
            // Sticky asks the system to restart the service if its process is killed.
            return StartCommandResult.Sticky;
        }

        /// <summary>
        /// 释放资源
        /// </summary>
        public override void OnDestroy()
        {
            // The repeating alarm is not cancelled here, so a scheduled sync can start the service
            // again later.
            UnregisterReceiver(broadcastReceiver);
            if (GlobalContext.Instance.AppSettings != null && settingsChangedListener != null)
            {
                GlobalContext.Instance.AppSettings.UnregisterOnSharedPreferenceChangeListener(settingsChangedListener);
            }
            base.OnDestroy();
        }

        // Starts one load cycle. A feedId of -1 loads every active feed, and any other value loads
        // only the feed with that id. During a running cycle the call only sends an Info error,
        // and offline it only sends the network error text; in neither case does loadInProgress
        // change.
        private void LoadData(int feedId = -1)
        {
            if (loadInProgress)
            {
                ReportError(AppCommon.ErrorTypes.Info, "Data loading in progress", new System.Exception("Data loading in progress"));
                return;
            }


            if (AppUtils.IsOnline())
            {
                try
                {
                    // Clients get NowLoading before the flag is set and the feeds are read.
                    SendMsgToAll(MessageCodes.NowLoading, null);

                    loadInProgress = true;
                    List<Feed> feedList = null;
                    // The connection is closed in finally even when the query throws, and feedList
                    // then stays null.
                    var query = DatabaseHelper.OpenConnection();
                    try
                    {
                        if (feedId == -1)
                        {
                            feedList = query.Table<Feed>().Where(x => x.IsActive == true).ToList();
                        }
                        else
                        {
                            feedList = query.Table<Feed>().Where(x => x.Id == feedId).ToList();
                        }
                    }
                    catch (Exception ex)
                    {
                        AppLogger.LogError("LoadData", ex, "");
                    }
                    finally
                    {
                        DatabaseHelper.CloseConnection();
                    }

                    // A failed or empty query starts no RSS load and ends the cycle at once.
                    if (feedList != null && feedList.Count > 0)
                    {
                        // loadInProgress stays set after this call; only OnFullLoadComplete clears
                        // it.
                        rssManager.Load(feedList);
                    }
                    else
                    {
                        OnFullLoadComplete(false);
                    }

                }
                catch (Exception ex)
                {
                    AppLogger.LogError("ResourceService->loadData", ex, "");
                }
            }
            else
            {
                ReportError(AppCommon.ErrorTypes.Info, GetString(Resource.String.network_error), new System.Exception(GetString(Resource.String.network_error)));
            }
        }

        /// <summary>
        /// 像客户端发送信息
        /// </summary>
        /// <param name="client">客户端</param>
        /// <param name="what">内容标识</param>
        private void SendMsg(Messenger client, int what, Bundle bundle)
        {

            try
            {
                // Message.Obtain takes a pooled message with no target handler, and the bundle, if
                // given, rides in Data. Only RemoteException is caught and logged, so a failed
                // send to one client does not stop SendMsgToAll from reaching the rest.
                Message msg = Message.Obtain(null, what);
                if (bundle != null)
                {
                    msg.Data = bundle;
                }
                client.Send(msg);
            }
            catch (RemoteException ex)
            {
                AppLogger.LogError("Unable to send message to client: ", ex);
            }

        }
        private void SendMsg(int clientId, int what, Bundle bundle)
        {
            // The index must be valid for clients. Its only caller is SendMsgToAll, which stays
            // inside the list bounds while holding the lock.
            this.SendMsg(clients[clientId], what, bundle);
        }
        private void SendMsgToAll(MessageCodes what, Bundle bundle)
        {
            SendMsgToAll((int)what, bundle);
        }
        private void SendMsgToAll(int what, Bundle bundle)
        {
            // Locked against register/unregister on the main thread while a loader thread broadcasts.
            lock (clients)
            {
                for (int i = 0; i < clients.Count; i++)
                {
                    SendMsg(i, what, bundle);
                }
            }
        }
        private static void ClearDigesterCache()
        {
            DigestCache.ClearCache();
        }
        /// <summary>
        /// 递增已下载项目数（不包含主要RSS项目）
        /// </summary>
        private void IncrementItemsDownloaded()
        {

            // Counts toward the current phase; ReportDownloadProgress sends the new total to
            // clients at once.
            itemsDownloaded++;

            ReportDownloadProgress();
        }
        /// <summary>
        /// 报告下载进度
        /// </summary>
        private void ReportDownloadProgress()
        {
            // Outside a cycle no progress is sent, so completions that arrive after
            // OnFullLoadComplete stay silent.
            if (loadInProgress)
            {
                Bundle bundle = new Bundle();
                // The keys are the enum member names via ToString, for example "TotalItems", and
                // clients read the same strings.
                bundle.PutInt(ExtraKeys.TotalItems.ToString(), totalItemsToDownload);
                bundle.PutInt(ExtraKeys.DownloadedItems.ToString(), itemsDownloaded);
                SendMsgToAll(MessageCodes.UpdateLoadProgress, bundle);
            }
        }
        /// <summary>
        /// 解除绑定远程客户端
        /// </summary>
        private void UnregisterClient(Messenger client)
        {
            // Remove drops one matching entry; the count check below runs outside the lock.
            lock (clients) clients.Remove(client);

            //Checks if this ResourceService is not in use and not loading data before stopping it. 
            if (clients.Count == 0 && !loadInProgress)
            {
                // While a load runs, stopping is left to OnFullLoadComplete, which stops the
                // service once no client remains.
                StopSelf();
            }

        }

        private void UpdateLastLoadTime()
        {
            GlobalContext.Instance.AppSettings.PrefLastLoadTime = DateTime.Now;
        }
        /// <summary>
        /// 当设置发生改变时更新
        /// </summary>
        private void UpdateSettings()
        {
            // Sync is enabled when background sync is on and either any network is allowed or
            // Wi-Fi is active right now; every other case cancels the alarm. The Wi-Fi state is
            // read only at call time, so it is checked again only when a preference changes or the
            // service is created.
            bool enableService = false;
            AlarmManager alarms = GetSystemService(Context.AlarmService).JavaCast<AlarmManager>();
            var intent = new Intent(this, typeof(ResourceService)).SetAction(ACTION_LOAD);
            // Request code 0 and the same action give a matching PendingIntent on every call, so
            // UpdateCurrent replaces the earlier schedule and Cancel removes it.
            var pending = PendingIntent.GetService(this, 0, intent, PendingIntentFlags.UpdateCurrent);
            if (GlobalContext.Instance.AppSettings.PrefEnableBackgroundSync)
            {
                if (GlobalContext.Instance.AppSettings.PrefDownloadOverWifiOnly)
                {
                    enableService = AppUtils.IsWiFiActive();
                }
                else
                {
                    enableService = true;
                }
            }
            else
            {
                enableService = false;
            }
            if (enableService)
            {
                long interval = GlobalContext.Instance.AppSettings.PrefSyncInterval;
                // The interval is added to the clock in milliseconds. Example: 3600000 puts the
                // first sync an hour from now, with roughly hourly repeats after that.
                long nextTime = Java.Lang.JavaSystem.CurrentTimeMillis() + interval;
                // RTC alarms do not wake a sleeping device, and an inexact repeat lets the system
                // batch them.
                alarms.SetInexactRepeating(AlarmType.Rtc, nextTime, interval, pending);
            }
            else
            {
                alarms.Cancel(pending);
            }
        }

        private void WebManager_DownloadCompleted(object sender, WebManagerEventArgs.DownloadCompletedEventArgs e)
        {
            // The end of an HTML batch starts the thumbnail and media batch, and the end of a
            // MEDIA batch finishes the cycle with that batch's success flag. Any other tag is
            // ignored.
            if (e.DownloadTag == "HTML")
            {
                OnHtmlDownCompleted();
            }
            else if (e.DownloadTag == "MEDIA")
            {
                OnFullLoadComplete(e.Success);
            }

        }

        #region InterFace
        /// <summary>
        /// 当 WebManager 完成处理队列时调用。
        /// </summary>
        public void OnHtmlDownCompleted()
        {
            // Starts the second download phase. It resets the counters and queues every pending
            // thumbnail and every non-video media file across all stored articles, then starts the
            // batch under the tag "MEDIA".
            SendMsgToAll(MessageCodes.HemlComplete, null);
            webManager.Init();
            totalItemsToDownload = 0;
            itemsDownloaded = 0;
            var query = DatabaseHelper.OpenConnection();
            try
            {
                // Thumbnail URLs found by the HTML digest in OnItemDownloadComplete are included
                // here, which is why this phase comes after the HTML phase.
                var thumbResources = query.Table<FeedContent>().Where(t => t.IsThumbnailDownloaded == false && t.ThumbnailUrl != null).ToList<FeedContent>();
                // Video attachments are left out through IsVideoContent, set in OnFeedRssLoaded.
                // Articles without a media URL were marked downloaded there and do not match.
                var contentResources = query.Table<FeedContent>().Where(t => t.IsVideoContent == false && t.IsMediaContentDownloaded == false && t.MediaContentUrl != null).ToList<FeedContent>();

                totalItemsToDownload = thumbResources.Count + contentResources.Count;

                foreach (FeedContent item in thumbResources)
                {
                    webManager.AddToQueue(item.ThumbnailUrl, QueueItem.QueueItemTypes.Thumbnail, item.FeedId, item.Id);
                }
                thumbResources = null;
                foreach (FeedContent item in contentResources)
                {
                    webManager.AddToQueue(item.MediaContentUrl, QueueItem.QueueItemTypes.MediaContent, item.FeedId, item.Id);
                }
                contentResources = null;
                ReportDownloadProgress();

                // When this batch ends, WebManager_DownloadCompleted calls OnFullLoadComplete.
                webManager.StartDownload("MEDIA");
            }
            catch (Exception ex)
            {
                AppLogger.LogError("OnHtmlDownCompleted", ex, "");
            }
            finally
            {
                DatabaseHelper.CloseConnection();
            }
        }

        // Stores the new articles of one feed from its parsed items. It keeps items newer than the
        // feed's last publish date that are not already stored under the same title and link, up
        // to the feed's download limit. It then inserts them, sorted, in one transaction with the
        // feed's new dates and icon state. Flags set here decide which later phases queue each
        // article.
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public void OnFeedRssLoaded(IFeedItem[] items, int feedId, string feedIconUrl)
        {
            var query = DatabaseHelper.OpenConnection();
            try
            {
                var newContent = new List<FeedContent>();

                Feed feed = query.Get<Feed>(feedId);
                bool hasDigesters = query.Table<FeedAndDigester>().Count(t => t.FeedId == feedId) > 0;

                if (feed == null)
                {
                    // An unknown feed returns without sending FeedLoaded; finally still closes the
                    // connection.
                    return;
                }

                string mediaFolder = MediaUtils.GetDownloadMediaFolderByFeedId(feedId);
                if (!Directory.Exists(mediaFolder))
                {
                    Directory.CreateDirectory(mediaFolder);
                }

                //Apply the new publish dates to the feed
                DateTime oldPublishDate = feed.LastFeedPublishDate;
                DateTime newPublishDate = oldPublishDate;

                //Check how many articles to download, and if is -1, they download the entire feed.
                int limit = feed.DownloadLimit;
                // A DownloadLimit of 0 means 10 and -1 means no limit, and each stored article
                // uses one. Example: with a limit of 2 and new items A, B, C, the loop stops after
                // A and B even if C is newer, because items are taken in input order.
                if (limit == 0)
                {
                    limit = 10;
                }
                if (limit == -1)
                {
                    limit = items.Length;
                }

                foreach (IFeedItem item in items)
                {

                    // Example: a last publish date of 10:00 with items at 09:00, 11:00 and 12:00
                    // skips 09:00 and moves the stored date to 12:00.
                    if (item.DatePublished > oldPublishDate)
                    {

                        //Guarantees the uniqueness of the table.
                        if (query.Table<FeedContent>().Count(x => x.FeedId == feedId && x.Title == item.Title && x.Link == item.Link) <= 0)
                        {

                            //Track the newest publish date.
                            string link = item.Link.IfNullTrim();
                            if (item.DatePublished > newPublishDate) { newPublishDate = item.DatePublished; }

                            FeedContent feedContent = new FeedContent();
                            feedContent.FeedId = feedId;
                            feedContent.Title = item.Title;

                            //Obtains the preview image url.
                            if (!item.ThumbnailUrl.IsNullOrEmpty())
                            {
                                feedContent.ThumbnailUrl = item.ThumbnailUrl;
                                feedContent.IsThumbnailDownloaded = false;
                            }
                            else
                            {
                                // Without a thumbnail URL the article is marked done, so the
                                // thumbnail query in OnHtmlDownCompleted skips it.
                                feedContent.IsThumbnailDownloaded = true;
                            }

                            //Obtains the attached media url.
                            if (!item.MediaContentUrl.IsNullOrEmpty())
                            {
                                feedContent.MediaContentUrl = item.MediaContentUrl.IfNullTrim();
                                feedContent.MediaContentMimeType = item.MediaContentMimeType.IfNullTrim();
                                // Video items are kept out of the media download query in
                                // OnHtmlDownCompleted.
                                feedContent.IsVideoContent = feedContent.MediaIsVideo;
                                feedContent.IsMediaContentDownloaded = false;

                                if (feedContent.MediaIsImage) //Configure image as thumbnail
                                {
                                    // An image attachment doubles as the thumbnail and is not
                                    // queued as one; the media download later fills
                                    // LocalThumbnailUrl from the same file.
                                    feedContent.ThumbnailUrl = feedContent.MediaContentUrl;
                                    feedContent.IsThumbnailDownloaded = true;
                                }
                            }
                            else
                            {
                                // Without an attachment the article is marked done, so the media
                                // phase skips it.
                                feedContent.IsMediaContentDownloaded = true;
                            }
                            feedContent.Description = item.Content.IfNullTrim();
                            feedContent.Title = item.Title.IfNullTrim();
                            feedContent.PublishDate = item.DatePublished;
                            feedContent.Link = link;

                            // && binds tighter than ||, so the first clause is (!hasDigesters &&
                            // !feed.SmartDigest). Any one of the four clauses makes the feed's own
                            // description the article HTML, and the item is then left out of the
                            // HTML download queue.
                            if (!hasDigesters && !feed.SmartDigest ||  //Enforce to web digest
                                feedContent.MediaIsVideo || feedContent.MediaIsAudio || //Enforce to web digest if media content is video or audio
                                link.Length == 0 || //Set html downloaded to true if the link does not exist
                               (!link.ToLower().StartsWith("http://") && !link.ToLower().StartsWith("https://"))) //Set html downloaded to true if the link is not pointing to an http or https resource
                            {
                                feedContent.IsHtmlDownloaded = true;
                            }
                            else
                            {
                                feedContent.IsHtmlDownloaded = false;
                            }

                            feedContent.ReadDate = null;
                            feedContent.IsFavorite = false;
                            feedContent.IsImageDownloaded = false;

                            feedContent.CreatedDate = DateTime.Now;

                            newContent.Add(feedContent);

                            limit -= 1;
                            if (limit == 0) { break; }
                        }
                    }
                }

                if (newContent.Count > 0)
                {
                    //对新增项排序并保存
                    newContent = newContent.OrderBy(x => x.PublishDate).ThenBy(x => x.Title).ToList();

                    //feed icon
                    if (!feed.IsIconDownloaded)
                    {
                        // With no icon URL the feed is marked done and its icon is never queued.
                        // Otherwise the URL is stored as pending, and OnRssLoadComplete queues it.
                        if (feedIconUrl.IsNullOrEmpty())
                        {
                            feed.IsIconDownloaded = true;
                        }
                        else
                        {
                            feed.Icon = feedIconUrl;
                            feed.IsIconDownloaded = false;
                        }
                    }
                    try
                    {
                        // The feed's dates are saved in the same transaction as the articles, so
                        // after a rollback the old publish date stands and the same items are
                        // offered again on the next load.
                        query.BeginTransaction();
                        feed.LastUpdate = DateTime.Now;
                        feed.LastFeedPublishDate = newPublishDate;
                        query.InsertAll(newContent.Distinct().ToList(), true);
                        // Written after the insert, which gives each article the id its file is named by.
                        foreach (var content in newContent.Where(x => x.IsHtmlDownloaded))
                        {
                            MediaUtils.SetFeedContentHtml(content, content.Description);
                        }
                        query.Update(feed);
                        query.Commit();
                    }
                    catch (Exception ex)
                    {
                        query.Rollback();
                        Console.Write(ex.StackTrace);
                        AppLogger.LogError($"add feed content to db({feed.Id}-{feed.Name})", ex, "");
                    }
                }

                // FeedLoaded goes out whether or not anything new was stored, and after a rollback
                // too.
                Bundle bundle = new Bundle();
                bundle.PutInt(ExtraKeys.FeedId.ToString(), feedId);
                SendMsgToAll(MessageCodes.FeedLoaded, bundle);

                feed = null;
                newContent = null;
            }
            catch (Exception ex)
            {
                ReportError(AppCommon.ErrorTypes.Error, "feedRssLoadComplete", ex);
                AppLogger.LogError("feedRssLoadComplete", ex, "");
            }
            finally
            {
                DatabaseHelper.CloseConnection();
            }
        }

        // Ends the RSS phase. Failure finishes the cycle at once. Success records the load time,
        // resets the counters and queues under the tag "HTML" every pending feed icon and every
        // article whose HTML is not yet downloaded, across all feeds in the database and not only
        // the ones just loaded.
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public void OnRssLoadComplete(bool successful)
        {
            var query = DatabaseHelper.OpenConnection();
            try
            {
                if (!successful)
                {
                    OnFullLoadComplete(false);
                    return;
                }

                UpdateLastLoadTime();

                SendMsgToAll(MessageCodes.RssLoadComplete, null);

                totalItemsToDownload = 0;
                itemsDownloaded = 0;
                webManager.Init();
                var feedIconList = query.Table<Feed>().Where(t => t.IsIconDownloaded == false && t.Icon != null).ToList<Feed>();
                var feedHtmlList = query.Table<FeedContent>().Where(t => t.IsHtmlDownloaded == false).ToList<FeedContent>();

                totalItemsToDownload = feedHtmlList.Count + feedIconList.Count;

                foreach (Feed item in feedIconList)
                {
                    webManager.AddToQueue(item.Icon, QueueItem.QueueItemTypes.FeedIcon, item.Id, item.Id);
                }
                feedIconList = null;

                foreach (FeedContent item in feedHtmlList)
                {
                    webManager.AddToQueue(item.Link, QueueItem.QueueItemTypes.Html, item.FeedId, item.Id);
                }
                feedHtmlList = null;
                ReportDownloadProgress();

                // The digest cache is filled for this cycle's HTML batch and emptied again in
                // OnFullLoadComplete.
                DigestCache.InitCache();
                webManager.StartDownload("HTML");
            }
            catch (Exception ex)
            {
                ReportError(AppCommon.ErrorTypes.Error, "OnRssLoadComplete", ex);
                AppLogger.LogError("rssLoadComplete", ex, "");
            }
            finally
            {
                DatabaseHelper.CloseConnection();
            }
        }

        // Closes a cycle: it clears the digest cache and loadInProgress. With clients bound it
        // only notifies them and keeps running; with none it may start archiving and then stops
        // the service.
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public void OnFullLoadComplete(bool successful)
        {
            ClearDigesterCache();
            loadInProgress = false;

            // We have to check this in case we're calling LoadData() on MainActivity.OnStart().
            if (clients.Count > 0)
            {
                SendMsgToAll(MessageCodes.FullLoadComplete, null);
            }
            else
            {
                //Archiving old feed data after load complete
                if (Math.Abs((DateTime.Now - GlobalContext.Instance.AppSettings.PrefLastArchiveTime).TotalHours) > 24)
                {
                    // The task runs on its own background thread, and StopSelf follows at once
                    // without waiting for it.
                    new Thread(new ThreadStart(() =>
                    {
                        Thread.CurrentThread.IsBackground = true;
                        ArticleDataOptimizeTask.PerformTask();
                    })).Start();

                }
                StopSelf();
            }
        }
        // Records one finished queue item by its type, notifies clients, counts it toward progress
        // unless specific, and ends the cycle once webManager's queue is empty. The runtime type
        // of download follows the item type: DigestResult for Html, MediaDownloadResult for
        // Thumbnail and MediaContent, and string for FeedIcon. Any other object throws at the cast
        // and is logged.
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public void OnItemDownloadComplete(bool specific, int itemId, QueueItem.QueueItemTypes type, object download)
        {
            var query = DatabaseHelper.OpenConnection();
            try
            {
                FeedContent feedContent;
                Feed feed;
                switch (type)
                {
                    case QueueItem.QueueItemTypes.Html:
                        DigestResult digestResult = (DigestResult)download;
                        // A failed digest leaves IsHtmlDownloaded false, so the article is queued
                        // again in the next HTML phase.
                        if (digestResult.Success)
                        {
                            feedContent = query.Get<FeedContent>(itemId);
                            if (!digestResult.ImageUrl.IsNullOrEmpty())
                            {
                                // A digest image URL becomes a pending thumbnail, which
                                // OnHtmlDownCompleted's query picks up after this batch.
                                feedContent.ThumbnailUrl = digestResult.ImageUrl;
                                feedContent.IsThumbnailDownloaded = false;
                            }
                            MediaUtils.SetFeedContentHtml(feedContent, digestResult.Content.ToString());
                            if (digestResult.ImageDescription != null)
                            {
                                feedContent.ThumbnailDescription = digestResult.ImageDescription.ToString();
                            }
                            feedContent.IsHtmlDownloaded = true;
                            digestResult = null;
                            query.Update(feedContent);
                        }

                        // Only specific requests get FeedContentLoaded; batch items report through
                        // the progress count.
                        if (specific)
                        {
                            Bundle bundle = new Bundle();
                            bundle.PutInt(ExtraKeys.ItemId.ToString(), itemId);
                            SendMsgToAll(MessageCodes.FeedContentLoaded, bundle);
                        }
                        break;
                    case QueueItem.QueueItemTypes.Image:
                        feedContent = query.Get<FeedContent>(itemId);
                        feedContent.IsImageDownloaded = true;
                        query.Update(feedContent);

                        Bundle imageBundle = new Bundle();
                        imageBundle.PutInt(ExtraKeys.ItemId.ToString(), itemId);
                        SendMsgToAll(MessageCodes.ThumbLoaded, imageBundle);
                        break;
                    case QueueItem.QueueItemTypes.Thumbnail:
                        feedContent = query.Get<FeedContent>(itemId);
                        MediaDownloadResult thumbnailResult = (MediaDownloadResult)download;
                        // An empty local path leaves IsThumbnailDownloaded false and sends
                        // nothing, so the thumbnail is queued again in the next MEDIA phase.
                        if (!thumbnailResult.MediaLocalUrl.IsNullOrEmpty())
                        {
                            feedContent.LocalThumbnailUrl = thumbnailResult.MediaLocalUrl.ToString();
                            feedContent.ThumbnailSize = thumbnailResult.MediaSize.IfNull(0);
                            feedContent.IsThumbnailDownloaded = true;
                            query.Update(feedContent);

                            Bundle thumbnailBundle = new Bundle();
                            thumbnailBundle.PutInt(ExtraKeys.ItemId.ToString(), itemId);
                            SendMsgToAll(MessageCodes.ThumbLoaded, thumbnailBundle);
                            thumbnailResult = null;
                        }
                        break;
                    case QueueItem.QueueItemTypes.MediaContent:
                        feedContent = query.Get<FeedContent>(itemId);
                        MediaDownloadResult mediaResult = (MediaDownloadResult)download;
                        if (!mediaResult.MediaLocalUrl.IsNullOrEmpty())
                        {
                            feedContent.LocalMediaContentUrl = mediaResult.MediaLocalUrl.ToString();
                            feedContent.MediaContentSize = mediaResult.MediaSize.IfNull(0);
                            feedContent.IsMediaContentDownloaded = true;

                            // Attachments that are neither video nor audio also serve as the local
                            // thumbnail, matching the image case in OnFeedRssLoaded.
                            if (!feedContent.MediaIsVideo && !feedContent.MediaIsAudio)
                            {
                                feedContent.LocalThumbnailUrl = mediaResult.MediaLocalUrl.ToString();
                                feedContent.ThumbnailSize = mediaResult.MediaSize.IfNull(0);
                                feedContent.IsThumbnailDownloaded = true;
                            }
                            query.Update(feedContent);

                            Bundle mediaBundle = new Bundle();
                            mediaBundle.PutInt(ExtraKeys.ItemId.ToString(), itemId);
                            SendMsgToAll(MessageCodes.MediaLoaded, mediaBundle);
                            mediaResult = null;
                        }
                        break;

                    case QueueItem.QueueItemTypes.FeedIcon:
                        // The string result replaces the remote URL that was queued as the feed's
                        // Icon.
                        string iconUrl = (String)download;
                        feed = query.Get<Feed>(itemId);
                        feed.Icon = iconUrl;
                        feed.IsIconDownloaded = true;
                        query.Update(feed);
                        Bundle iconBundle = new Bundle();
                        iconBundle.PutInt(ExtraKeys.ItemId.ToString(), itemId);
                        SendMsgToAll(MessageCodes.ThumbLoaded, iconBundle);
                        iconUrl = null;
                        break;
                }

                feedContent = null;
                feed = null;

                // Specific items are not part of totalItemsToDownload, so they are not counted.
                if (!specific)
                {
                    IncrementItemsDownloaded();
                }

                // Checked after every item, so the cycle can end here as well as through the MEDIA
                // batch event.
                if (webManager.IsEmpty())
                {
                    OnFullLoadComplete(true);
                }
            }
            catch (Exception ex)
            {
                // Only logged; an item that throws skips the progress count and the empty-queue
                // check above.
                AppLogger.LogError("OnItemDownloadComplete", ex, "");
            }
            finally
            {
                DatabaseHelper.CloseConnection();
            }
        }

        /// <summary>
        /// 将给定的错误信息广播到所有挂接到资源服务的客户端
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public void ReportError(AppCommon.ErrorTypes type, string msg, string error)
        {
            // Packs the error type as an int plus both texts under their ExtraKeys names and sends
            // them as MessageCodes.Error; with no clients registered, nothing is sent.
            Bundle bundle = new Bundle();
            bundle.PutInt(ExtraKeys.ErrorType.ToString(), (int)type);
            bundle.PutString(ExtraKeys.ErrorMessage.ToString(), msg);
            bundle.PutString(ExtraKeys.Error.ToString(), error);
            SendMsgToAll(MessageCodes.Error, bundle);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public void ReportError(AppCommon.ErrorTypes type, string msg, Exception e)
        {
            // GetErrorMessage turns the exception into the text sent under the Error key.
            ReportError(type, msg, AppUtils.GetErrorMessage(e));
        }

        public Context getContext()
        {
            // Returns the application context, which outlives this service.
            return ApplicationContext;
        }

        #endregion

        #region ENUM

        /// <summary>
        /// 定义服务消息代码
        /// </summary>
        public enum MessageCodes
        {
            /// <summary>
            /// Codes 1 to 8 are requests that clients send to IncomingHandler, ClientRegistered is
            /// its reply, and 9 and up are notices from the service. The numbers travel in
            /// Message.What, so both sides must keep them equal.
            /// </summary>
            RegisterClient = 1,
            UnregisterClient = 2,
            ClientRegistered = 3,
            LoadData = 4,
            LoadFeedContent = 5,
            LoadThumb = 6,
            LoadImage = 7,
            StopDataLoad = 8,

            FeedLoaded = 9,
            FeedContentLoaded = 10,
            ThumbLoaded = 11,
            MediaLoaded = 12,
            NowLoading = 13,
            RssLoadComplete = 15,
            HemlComplete = 16,
            FullLoadComplete = 17,
            UpdateLoadProgress = 18,
            Error = 19
        }

        /// <summary>
        /// 提供了额外的钥匙使用的Broadcast消息。
        /// </summary>
        public enum ExtraKeys
        {
            /// <summary>
            /// Bundle keys are these member names through ToString, so renaming a member changes
            /// the key that clients read.
            /// </summary>
            ErrorType,
            ErrorMessage,
            Error,
            FeedId,
            ItemId,
            DownloadUrl,
            Description,
            SaveToDir,
            FileName,
            FileSize,
            DownloadedSize,
            DownloadMessage,
            TotalItems,
            DownloadedItems
        }
        #endregion

        #region Receiver

        // Dispatches client messages to the service on the handler's looper thread. RegisterClient
        // adds ReplyTo and answers with ClientRegistered; a Messenger registered twice is stored
        // twice and gets every notice twice.
        public class IncomingHandler : Handler
        {
            ResourceService serviceInstance;
            public IncomingHandler(ResourceService service)
            {
                serviceInstance = service;
            }

            public override void HandleMessage(Message msg)
            {
                // The cast accepts any integer, so unknown codes reach default and go to the base
                // handler.
                switch ((MessageCodes)msg.What)
                {
                    case MessageCodes.RegisterClient:
                        lock (serviceInstance.clients) serviceInstance.clients.Add(msg.ReplyTo);
                        serviceInstance.SendMsg(msg.ReplyTo, (int)MessageCodes.ClientRegistered, null);
                        break;
                    case MessageCodes.UnregisterClient:
                        serviceInstance.UnregisterClient(msg.ReplyTo);
                        break;
                    case MessageCodes.LoadData:
                        // Message.Data is never null, so a message without a feed id is told
                        // apart by the missing key and loads all feeds.
                        if (!msg.Data.ContainsKey(ExtraKeys.FeedId.ToString()))
                        {
                            serviceInstance.LoadData();
                        }
                        else
                        {
                            int feedId = msg.Data.GetInt(ExtraKeys.FeedId.ToString());
                            serviceInstance.LoadData(feedId);
                        }
                        break;
                    case MessageCodes.LoadFeedContent:
                        // A message without ItemId reads as 0, the GetInt default.
                        serviceInstance.LoadFeedContent(msg.Data.GetInt(ExtraKeys.ItemId.ToString()));
                        break;
                    case MessageCodes.LoadThumb:
                        serviceInstance.LoadThumbnail(msg.Data.GetInt(ExtraKeys.ItemId.ToString()));
                        break;
                    case MessageCodes.StopDataLoad:
                        serviceInstance.StopDataLoad();
                        break;
                    case MessageCodes.LoadImage:
                        // LoadImage is accepted and dropped.
                        break;
                    default:
                        base.HandleMessage(msg);
                        break;
                }
            }
        }

        // A change to any preference key reruns UpdateSettings, so the alarm follows the sync,
        // Wi-Fi and interval settings.
        private class OnSharedPreferenceChangeListener : Java.Lang.Object, ISharedPreferencesOnSharedPreferenceChangeListener
        {
            ResourceService serviceInstance;

            public OnSharedPreferenceChangeListener(ResourceService service)
            {
                serviceInstance = service;
            }

            public void OnSharedPreferenceChanged(ISharedPreferences sharedPreferences, string key)
            {
                serviceInstance.UpdateSettings();
            }
        }

        #endregion
    }
}
