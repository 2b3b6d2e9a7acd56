/*
 * Downloads queued web resources (article HTML, thumbnails, images, feed icons and media files) on
 * background threads and passes the results to the resource interface. Callers fill the queue with
 * AddToQueue and then call StartDownload, which runs DownloadThread on a new thread. That thread
 * starts up to ten item threads per round, waits until the round has finished, then starts the
 * next round. Each item thread dispatches on the item's type, and the HTML, thumbnail and media
 * handlers reuse a stored local copy when a content row already has one. lockObj guards the queue,
 * while the synchronized methods lock the instance for the keep-downloading flag and the
 * completion counters.
 */
using System.Collections.Generic;
using System;
using System.IO;
using Android.Content;
using Java.IO;
using System.Threading;
using LanteMex.Src.Support.Database;
using System.Linq;
using LanteMex.Src.Support.FeedResources.Base;
using LanteMex.Core.Common.Common;
using LanteMex.Core.Common;
using LanteMex.Core.Dal.Model;
using LanteMex.Src.Support.Diester;
using System.Text;
using LanteMex.Src.Base;
using LanteMex.Src.Support.Utils;
using SQLite;

using System.Runtime.CompilerServices;

namespace LanteMex.Src.Support.FeedResources
{
    /// <summary>
    /// Runs a queue of downloads in rounds of up to MAXIMUM_DOWNLOAD_THREAD worker threads,
    /// reporting each item through the resource interface and the whole run through
    /// DownloadCompleted.
    /// </summary>
    public class WebManager
    {
        /// <summary>
        /// Error count shared by all handlers. Once numErrors goes past this value (on the 31st
        /// error), the failing handler stops the run, and the HTML, thumbnail and media handlers
        /// also report a download error.
        /// </summary>
        public const int ERROR_FAIL_THRESHOLD = 30;
        ResourceInterface resourceInterface;
        Context context;
        /// <summary>
        /// Stop signal shared by the scheduler loop and StopDownload. StartDownload and AddToQueue
        /// raise it, and the scheduler lowers it itself once it has started the last queued item.
        /// </summary>
        bool keepDownloading = false;
        List<QueueItem> queue;
        /// <summary>
        /// Set true by StartDownload and false by a StopDownload that interrupts an active run. It
        /// becomes the Success of the completion event, so an individual item failure leaves it
        /// true.
        /// </summary>
        volatile bool success = false;
        /// <summary>
        /// Incremented with Interlocked from worker threads. Init does not reset it, so it keeps
        /// counting across runs of the same instance.
        /// </summary>
        int numErrors = 0;
        const int MAXIMUM_DOWNLOAD_THREAD = 10;
        /// <summary>
        /// totalCompleted counts finished items for the whole run, while totalThreadCompleted
        /// counts only the current round; IncreaseTotalCompleted raises both together.
        /// </summary>
        volatile int totalCompleted;
        volatile int totalThreadCompleted;
        /// <summary>
        /// Guards the queue list; the flag and the counters use the instance monitor instead.
        /// </summary>
        object lockObj = new object();
        string downloadTag = "";
        /// <summary>
        /// Starts with an empty handler so the event is never null. It is raised on the scheduler
        /// thread, not on the thread that called StartDownload.
        /// </summary>
        public event EventHandler<WebManagerEventArgs.DownloadCompletedEventArgs> DownloadCompleted = (e, h) => { };

        public WebManager(ResourceInterface service)
        {
            // Caps the process thread pool at ten worker and ten completion-port threads. The
            // download threads below are created with new Thread and are not taken from the pool.
            ThreadPool.SetMaxThreads(MAXIMUM_DOWNLOAD_THREAD, MAXIMUM_DOWNLOAD_THREAD);
            resourceInterface = service;
            context = service.getContext();
            queue = new List<QueueItem>();
        }

        /// <summary>
        /// Resets the counters, queue and flag for a new run; success and numErrors keep their
        /// values.
        /// </summary>
        public void Init()
        {
            totalCompleted = 0;
            totalThreadCompleted = 0;
            queue.Clear();
            keepDownloading = false;
        }

        public bool IsEmpty()
        {
            lock (lockObj)
            {
                return queue.Count == 0;
            }
        }

        public void AddToQueue(string url, QueueItem.QueueItemTypes type, int feedId, int itemId, int priority = 0)
        {
            // Raising the flag here lets a StopDownload or EmptyQueue that arrives while the queue
            // is filling treat it as an active run.
            SetKeepDownloading(true);
            QueueItem item = new QueueItem(url, type, feedId, itemId, priority);
            lock (lockObj)
            {
                queue.Add(item);
            }
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public bool ShouldKeepDownloading()
        {
            return keepDownloading;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public void SetKeepDownloading(bool keep)
        {
            keepDownloading = keep;
        }

        /// <summary>
        /// When a run is active, StopDownload clears the queue through a nested EmptyQueue call.
        /// That call sees the flag already lowered and goes straight to the clear, so the second
        /// clear here runs on an empty list.
        /// </summary>
        public void EmptyQueue()
        {
            if (ShouldKeepDownloading())
            {
                StopDownload();
            }
            lock (lockObj)
            {
                queue.Clear();
            }
        }

        /// <summary>
        /// With an active run, the run is marked failed, the flag is lowered and the queue emptied;
        /// the scheduler then finishes its current round and raises DownloadCompleted with Success
        /// false. With no active run, the interface is told directly that the full load did not
        /// complete, so a second StopDownload after the first also makes that call.
        /// </summary>
        public void StopDownload()
        {
            if (ShouldKeepDownloading())
            {
                success = false;
                SetKeepDownloading(false);
                EmptyQueue();
            }
            else
            {
                resourceInterface.OnFullLoadComplete(false);
            }
        }

        public void StartDownload(string downloadTag)
        {
            this.downloadTag = downloadTag;
            // The flag is set and then read back, so a StopDownload landing in between leaves
            // success unchanged and starts no thread.
            SetKeepDownloading(true);
            if (ShouldKeepDownloading())
            {
                success = true;
                new Thread(DownloadThread).Start();
            }
        }

        void DownloadThread()
        {
            // Only items queued before this point belong to the run. With 23 items, rounds start
            // 10, 10 and 3 threads; firstIndex reaching 23 lowers the flag, so the outer loop ends
            // after the last round's wait.
            int total = queue.Count;
            totalCompleted = 0;
            int firstIndex = 0;
            // With an empty queue total is 0, the loop never runs, and the event reports
            // TotalCompleted 0 with success true.
            while (totalCompleted < total && ShouldKeepDownloading())
            {
                totalThreadCompleted = 0;
                int totalToDownload = 0;
                for (int i = 0; i < MAXIMUM_DOWNLOAD_THREAD; i++)
                {
                    // Checked and indexed under the queue lock, so a StopDownload that clears the
                    // queue cannot come between them; only started threads are waited for.
                    lock (lockObj)
                    {
                        if (ShouldKeepDownloading())
                        {
                            new Thread(DownloadItemThread).Start(queue[firstIndex]);
                            firstIndex++;
                            totalToDownload++;
                        }
                    }
                    // Leaving the round here keeps firstIndex from indexing past the items counted
                    // at the start.
                    if (firstIndex >= total)
                    {
                        SetKeepDownloading(false);
                        break;
                    }
                }
                // Busy-waits until every thread in this round has called IncreaseTotalCompleted;
                // each worker calls it exactly once, whether it succeeds or fails.
                while (totalThreadCompleted < totalToDownload)
                {
                }
            }
            // Leaves the manager idle before listeners run, so a StopDownload called from a
            // listener takes the not-active branch.
            SetKeepDownloading(false);
            DownloadCompleted?.Invoke(this, new WebManagerEventArgs.DownloadCompletedEventArgs { Success = success, TotalCompleted = totalCompleted, DownloadTag = downloadTag });
        }

        /// <summary>
        /// Runs on its own thread for one queue item. An item type without a case is still counted
        /// as finished, and each handler catches exceptions from its try block, so a handled
        /// failure also reaches the count.
        /// </summary>
        void DownloadItemThread(object para)
        {
            QueueItem item = (QueueItem)para;
            switch (item.Type)
            {
                case QueueItem.QueueItemTypes.Html:
                    DownloadHtml(item);
                    break;
                case QueueItem.QueueItemTypes.Thumbnail:
                    DownloadThumbnail(item);
                    break;
                case QueueItem.QueueItemTypes.Image:
                    DownloadImage(item);
                    break;
                case QueueItem.QueueItemTypes.FeedIcon:
                    DownloadFeedIcon(item);
                    break;
                case QueueItem.QueueItemTypes.MediaContent:
                    DownloadMediaContent(item);
                    break;
            }
            IncreaseTotalCompleted();
        }

        /// <summary>
        /// First looks for any content row whose HTML is downloaded and whose link matches the
        /// item's URL, and rebuilds the digest from that row's stored HTML, thumbnail description
        /// and local media path. Otherwise it loads the item's own row by id and digests the web
        /// page.
        /// </summary>
        void DownloadHtml(QueueItem item)
        {
            var url = "";
            SQLiteConnection db = DatabaseHelper.OpenConnection();
            try
            {
                DigestResult result = null;
                var found = false;
                var fc = db.Table<FeedContent>().Where(t => t.IsHtmlDownloaded == true && t.Link != null && t.Link == item.Url)?.FirstOrDefault();
                if (fc != null)
                {
                    result = new DigestResult();
                    result.Content = MediaUtils.GetFeedContentHtml(fc);
                    if (!fc.ThumbnailDescription.IsNullOrEmpty())
                    {
                        result.ImageDescription = new StringBuilder(fc.ThumbnailDescription);
                    }
                    if (!fc.LocalMediaContentUrl.IsNullOrEmpty())
                    {
                        result.ImageUrl = fc.LocalMediaContentUrl;
                    }
                    result.Success = true;
                    found = true;
                }
                else
                {
                    fc = db.Get<FeedContent>(item.ItemId);
                }
                // url is kept only so the error log can name the page.
                url = fc.Link;
                if (!found)
                {
                    result = new WebPageDigestEngine(context).Digest(fc);
                }
                // A found image replaces the URL of this item's queued thumbnail entries, so a
                // thumbnail thread that reads Url afterwards downloads that image.
                if (result.Success && !result.ImageUrl.IsNullOrEmpty())
                {
                    lock (lockObj)
                    {
                        foreach (var it in queue.Where(x => x.ItemId == item.ItemId && x.Type == QueueItem.QueueItemTypes.Thumbnail))
                        {
                            it.Url = result.ImageUrl;
                        }
                    }
                }
                resourceInterface.OnItemDownloadComplete(false, item.ItemId, item.Type, result);
                // A digest that fails without throwing still counts as an error, but only the
                // exception path checks the threshold.
                if (!result.Success)
                {
                    Interlocked.Increment(ref numErrors);
                }
            }
            catch (Exception e)
            {
                AppLogger.LogError("downloadHtml:" + url, e);
                Interlocked.Increment(ref numErrors);
                if (numErrors > ERROR_FAIL_THRESHOLD)
                {
                    resourceInterface.ReportError(AppCommon.ErrorTypes.DownloadError, "There was an error retrieving articles.", e.Message);
                    StopDownload();
                }
            }
            finally
            {
                DatabaseHelper.CloseConnection();
            }
        }

        /// <summary>
        /// Also called by the service for a thumbnail a client asks for (specific).
        /// </summary>
        public void DownloadThumbnail(QueueItem item, bool specific = false)
        {
            // Reuses the local thumbnail of any row that already downloaded the same thumbnail
            // URL. Otherwise it downloads the file and copies it into the feed's media folder
            // under the item id plus "_thumbnail", so item 42 gives 42_thumbnail and an earlier
            // copy is overwritten.
            MediaDownloadResult downloadResult = new MediaDownloadResult();
            downloadResult.Success = false;
            SQLiteConnection db = DatabaseHelper.OpenConnection();
            try
            {
                var found = false;
                var fc = db.Table<FeedContent>().Where(t => t.IsThumbnailDownloaded == true && t.ThumbnailUrl == item.Url && t.LocalThumbnailUrl != null)?.FirstOrDefault();
                if (fc != null)
                {
                    downloadResult.MediaLocalUrl = fc.LocalThumbnailUrl;
                    downloadResult.MediaSize = fc.ThumbnailSize;
                    found = true;
                }
                if (!found)
                {
                    string localFile = MediaDownloader.DownloadMedia(item.Url);
                    if (!localFile.IsNullOrEmpty())
                    {
                        System.IO.FileInfo downFile = new System.IO.FileInfo(localFile);
                        downloadResult.MediaLocalUrl = new StringBuilder(MediaUtils.GetDownloadMediaFolderByFeedId(item.FeedId)).Append(item.ItemId).Append("_thumbnail").ToString();
                        downloadResult.MediaSize = downFile.Length;
                        downFile.CopyTo(downloadResult.MediaLocalUrl, true);
                    }
                }
                // Success is set even when the download returned no file, and MediaLocalUrl then
                // stays unset; only an exception skips the callback.
                downloadResult.Success = true;
                resourceInterface.OnItemDownloadComplete(specific, item.ItemId, item.Type, downloadResult);
            }
            catch (Exception exception)
            {
                AppLogger.LogError("downloadThumbnail", exception);
                Interlocked.Increment(ref numErrors);
                if (numErrors > ERROR_FAIL_THRESHOLD)
                {
                    resourceInterface.ReportError(AppCommon.ErrorTypes.DownloadError, "There was an error retrieving thumbnails.", exception.Message);
                    StopDownload();
                }
            }
            finally
            {
                DatabaseHelper.CloseConnection();
            }
        }

        /// <summary>
        /// Passes the downloaded file's own path to the interface without copying it or touching
        /// the database. A null path produces no callback, and reaching the error threshold stops
        /// the run without reporting an error.
        /// </summary>
        void DownloadImage(QueueItem item)
        {
            try
            {
                string localFile = MediaDownloader.DownloadMedia(item.Url);
                if (localFile != null)
                {
                    resourceInterface.OnItemDownloadComplete(false, item.ItemId, item.Type, localFile);
                }
            }
            catch (Exception exception)
            {
                AppLogger.LogError("downloadImage", exception);
                Interlocked.Increment(ref numErrors);
                if (numErrors > ERROR_FAIL_THRESHOLD)
                {
                    StopDownload();
                }
            }
        }

        /// <summary>
        /// Follows the same reuse, download and copy steps as the thumbnail handler, keyed on the
        /// media content URL and saved under the item id plus "_media".
        /// </summary>
        void DownloadMediaContent(QueueItem item)
        {
            MediaDownloadResult downloadResult = new MediaDownloadResult();
            downloadResult.Success = false;
            SQLiteConnection db = DatabaseHelper.OpenConnection();
            try
            {
                var found = false;
                var fc = db.Table<FeedContent>().Where(t => t.IsMediaContentDownloaded == true && t.MediaContentUrl == item.Url && t.LocalMediaContentUrl != null)?.FirstOrDefault();
                if (fc != null)
                {
                    downloadResult.MediaLocalUrl = fc.LocalMediaContentUrl;
                    downloadResult.MediaSize = fc.MediaContentSize;
                    found = true;
                }
                if (!found)
                {
                    string localFile = MediaDownloader.DownloadMedia(item.Url);
                    if (!localFile.IsNullOrEmpty())
                    {
                        System.IO.FileInfo downFile = new System.IO.FileInfo(localFile);
                        downloadResult.MediaLocalUrl = new StringBuilder(MediaUtils.GetDownloadMediaFolderByFeedId(item.FeedId)).Append(item.ItemId).Append("_media").ToString();
                        downloadResult.MediaSize = downFile.Length;
                        downFile.CopyTo(downloadResult.MediaLocalUrl, true);
                    }
                }
                downloadResult.Success = true;
                resourceInterface.OnItemDownloadComplete(false, item.ItemId, item.Type, downloadResult);
            }
            catch (Exception exception)
            {
                AppLogger.LogError("downloadMediaContent", exception);
                Interlocked.Increment(ref numErrors);
                if (numErrors > ERROR_FAIL_THRESHOLD)
                {
                    resourceInterface.ReportError(AppCommon.ErrorTypes.DownloadError, "There was an error retrieving MediaContent.", exception.Message);
                    StopDownload();
                }
            }
            finally
            {
                DatabaseHelper.CloseConnection();
            }
        }

        /// <summary>
        /// Copies the downloaded icon into the shared images folder under the item id plus "_Icon",
        /// overwriting any earlier icon for that id, and reports the copy's path.
        /// </summary>
        void DownloadFeedIcon(QueueItem item)
        {
            try
            {
                string localFile = MediaDownloader.DownloadMedia(item.Url);
                if (localFile != null)
                {
                    var imageFile = Path.Combine(GlobalContext.Instance.ImagesFolder, item.ItemId.ToString() + "_Icon");
                    System.IO.File.Copy(localFile, imageFile, true);
                    resourceInterface.OnItemDownloadComplete(false, item.ItemId, item.Type, imageFile);
                }
            }
            catch (Exception exception)
            {
                AppLogger.LogError("DownloadFeedIcon", exception);
                Interlocked.Increment(ref numErrors);
                if (numErrors > ERROR_FAIL_THRESHOLD)
                {
                    StopDownload();
                }
            }
        }

        /// <summary>
        /// Synchronized on the instance, the same monitor the flag accessors use, so concurrent
        /// workers never lose an increment. The scheduler's wait loop reads totalThreadCompleted
        /// and its run loop reads totalCompleted.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        void IncreaseTotalCompleted()
        {
            totalCompleted++;
            totalThreadCompleted++;
        }
    }
}
