using LanteMex.Core;
using LanteMex.Core.Common;
using LanteMex.Core.Common.Common;
using LanteMex.Core.Common.Utils;
using LanteMex.Core.Dal.Model;
using LanteMex.Src.Support.Utils;
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Threading;

namespace LanteMex.Src.Support.FeedResources
{
    /// <summary>
    /// RSS管理者
    /// </summary>
    public class RssManager
    {
        protected IFeedFactory Factory;
        protected FeedType FeedType;
        ResourceInterface resourceInterface = null;
        /// <summary>
        /// 数据库的RSS对象
        /// </summary>
        private List<Feed> dbFeeds = null;
        /// <summary>
        /// 远程的RSS对象
        /// </summary>
        private List<IFeed> rssFeeds = null;
        private bool isLoading;
        /// <summary>
        /// 是否加载成功
        /// </summary>
        private volatile bool noError;
        /// <summary>
        /// 最大下载力RSS的线程数
        /// </summary>
        private const int MAXIMUM_DOWNLOAD_THREAD = 10;
        /// <summary>
        /// 已完成加载的RSS数量
        /// </summary>
        private volatile int totalCompleted;
        /// <summary>
        /// 加载完成的线程数
        /// </summary>
        private volatile int totalThreadCompleted;
        /// <summary>
        /// Sets the is loading.
        /// </summary>
        /// <param name="keepLoading">If set to <c>true</c> keep loading.</param>
        [MethodImplAttribute(MethodImplOptions.Synchronized)]
        void SetIsLoading(bool keepLoading)
        {
            isLoading = keepLoading;
        }

        [MethodImplAttribute(MethodImplOptions.Synchronized)]
        bool IsLoading()
        {
            return isLoading;
        }
        /// <summary>
        /// RSS管理者
        /// </summary>
        /// <param name="service">服务类</param>
        public RssManager(ResourceInterface service)
        {
            resourceInterface = service;
            Factory = new LanteMex.Core.HttpFeedFactory();
        }
        /// <summary>
        /// 加载RSS
        /// </summary>
        /// <param name="feeds">RSS列表</param>
        public void Load(List<Feed> feeds)
        {
            if (!IsLoading())
            {
                dbFeeds = feeds;
                rssFeeds = new List<IFeed>();
                SetIsLoading(true);
                noError = true;
                Thread t = new Thread(LoadThread);
                t.Start();
            }
        }
        /// <summary>
        /// 加载线程
        /// </summary>
        private void LoadThread()
        {
            // Feeds are started in batches of up to MAXIMUM_DOWNLOAD_THREAD, and each batch is
            // awaited before the next starts.
            int count = dbFeeds.Count;
            totalCompleted = 0;
            int i = 0;
            //伪多线程
            while (totalCompleted < count)
            {
                totalThreadCompleted = 0;
                // threadCount is how many completions the batch waits for.
                int threadCount = 0;
                for (int j = 0; j < MAXIMUM_DOWNLOAD_THREAD; j++)
                {
                    // The flag stays set until the last batch is done, so Load refuses a second
                    // load meanwhile; the break below ends the batch loop at the last feed.
                    if (IsLoading())
                    {
                        Thread t = new Thread(ReadRssFeedThread);
                        t.Start(dbFeeds[i]);
                        i++;
                    }
                    threadCount++;
                    if (i >= count)
                    {
                        break;
                    }
                }
                do
                {
                    //等待当前线程完成
                } while (totalThreadCompleted < threadCount);
            }
            resourceInterface.OnRssLoadComplete(noError);
            SetIsLoading(false);
        }
        /// <summary>
        /// RSS机械线程
        /// </summary>
        /// <param name="paraObject"></param>
        void ReadRssFeedThread(object paraObject)
        {
            Feed feed = (Feed)paraObject;
            try
            {
                Uri feedUri = new Uri(feed.Url);
                //远程RSS对象
                LanteMex.Core.IFeed rssFeed = Factory.CreateFeed(feedUri);
                if (rssFeed != null)
                {
                    // Several threads of a batch add to this list at once.
                    lock (rssFeeds)
                    {
                        rssFeeds.Add(rssFeed);
                    }
                    List<BaseFeedItem> items = rssFeed.Items;
                    string iconUrl = rssFeed.FeedIconUri;
                    // Only http(s) icon URLs are passed on; relative or other-scheme icons become
                    // null.
                    if (!iconUrl.IsNullOrEmpty() && !iconUrl.ToLower().StartsWith("http") && !iconUrl.ToLower().StartsWith("https"))
                    {
                        iconUrl = null;
                    }
                    resourceInterface.OnFeedRssLoaded(items.ToArray(), feed.Id, iconUrl);
                }
            }
            catch (InvalidFeedXmlException iex)
            {
                AppLogger.LogError("RSSManager load feed" + feed.Url, iex);
                resourceInterface.ReportError(AppCommon.ErrorTypes.ParseRSS, string.Format("Read feed {0} Error", feed.Name), iex);
            }
            catch (Exception ex)
            {
                AppLogger.LogError("RSSManager load feed" + feed.Url, ex);
                resourceInterface.ReportError(AppCommon.ErrorTypes.ParseRSS, string.Format("Read feed {0} Error", feed.Name), ex);
            }
            // This runs after either success or a caught error, so the batch wait in LoadThread
            // always ends.
            IncreaseTotalCompleted();
        }
        /// <summary>
        /// 添加已完成的线程进度
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.Synchronized)]
        void IncreaseTotalCompleted()
        {
            totalCompleted++;
            totalThreadCompleted++;
        }
    }
}
