using System;
using System.Threading;
using LanteMex.Core.Common;
using LanteMex.Core.Common.Common;
using LanteMex.Core.Dal.Model;
using LanteMex.Src.Support.Database;
using LanteMex.Src.Support.Diester;
using LanteMex.Src.Support.FeedResources;

namespace LanteMex.Src.SystemComponent.Services
{
    public partial class ResourceService
    {
        /// <summary>
        /// Digests one article now, off the main thread, and reports it as a specific download
        /// (FeedContentLoaded).
        /// </summary>
        private void LoadFeedContent(int itemId)
        {
            new Thread(() =>
            {
                try
                {
                    FeedContent feedContent = GetFeedContent(itemId);
                    // The digest cache only lives during the HTML stage, so it is built here for
                    // this article.
                    DigestCache.InitCache();
                    DigestResult result = new WebPageDigestEngine(this).Digest(feedContent);
                    OnItemDownloadComplete(true, itemId, QueueItem.QueueItemTypes.Html, result);
                }
                catch (Exception ex)
                {
                    AppLogger.LogError("LoadFeedContent", ex, "");
                    ReportError(AppCommon.ErrorTypes.DownloadError, "LoadFeedContent", ex);
                }
            }).Start();
        }

        /// <summary>
        /// Downloads one article's thumbnail now, off the main thread, ending with ThumbLoaded.
        /// </summary>
        private void LoadThumbnail(int itemId)
        {
            new Thread(() =>
            {
                try
                {
                    FeedContent feedContent = GetFeedContent(itemId);
                    if (!feedContent.ThumbnailUrl.IsNullOrEmpty())
                    {
                        webManager.DownloadThumbnail(new QueueItem(feedContent.ThumbnailUrl, QueueItem.QueueItemTypes.Thumbnail, feedContent.FeedId, feedContent.Id, 0), true);
                    }
                }
                catch (Exception ex)
                {
                    AppLogger.LogError("LoadThumbnail", ex, "");
                    ReportError(AppCommon.ErrorTypes.DownloadError, "LoadThumbnail", ex);
                }
            }).Start();
        }

        /// <summary>
        /// Stops the running download; when none runs, clients are told the load did not complete.
        /// </summary>
        private void StopDataLoad()
        {
            webManager.StopDownload();
        }

        private static FeedContent GetFeedContent(int itemId)
        {
            var query = DatabaseHelper.OpenConnection();
            try
            {
                return query.Get<FeedContent>(itemId);
            }
            finally
            {
                DatabaseHelper.CloseConnection();
            }
        }
    }
}
