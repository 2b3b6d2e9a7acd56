/*
 * Prunes old article data and compacts the database. For each feed whose lifetime is not -1, it
 * clears that feed's media folder and deletes the thumbnail and HTML files of non-favorite
 * articles older than the cutoff. It then deletes those rows and starts a thread, which is not
 * awaited, that clears the media folder again. After all feeds, it empties the download temp
 * folder, runs REINDEX, ANALYZE and VACUUM, and records the time of the pass.
 */
using Android.Content;
using LanteMex.Core;
using LanteMex.Core.Common;
using LanteMex.Core.Common.Utils;
using LanteMex.Core.Dal.Model;
using LanteMex.Src.Base;
using LanteMex.Src.Support.Database;
using LanteMex.Src.Support.Utils;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;

namespace LanteMex.Src.Support.Tasks
{
    /// <summary>
    /// 文章数据优化任务
    /// </summary>
    public class ArticleDataOptimizeTask
    {
        /// <summary>
        /// 删除旧的文章文件
        /// </summary>
        public static void PerformTask()
        {
            SQLite.SQLiteConnection db = DatabaseHelper.OpenConnection();
            try
            {
                foreach (Feed feed in db.Table<Feed>())
                {
                    // A lifetime of 0 becomes 2 days, and -1 keeps articles forever. For example,
                    // 7 gives a cutoff seven days before now, while -1 skips the feed entirely.
                    int totalValidDays = feed.ArticleLifeTime == 0 ? 2 : feed.ArticleLifeTime;

                    if (totalValidDays != -1)
                    {
                        //计算截止时间,非收藏文章生命周期
                        DateTime cutOffDate = DateTime.Now.AddDays(-totalValidDays);
                        AppUtils.ClearFolder(MediaUtils.GetDownloadMediaFolderByFeedId(feed.Id), totalValidDays);
                        
                        //删除正文图片URL文件
                        var items = db.Table<FeedContent>().Where(t => t.FeedId == feed.Id && t.CreatedDate < cutOffDate && t.IsFavorite == false);
                        // Files are deleted before the rows, because each row holds the paths
                        // needed to find them.
                        foreach (FeedContent item in items)
                        {
                            string thumbnailPath = item.LocalThumbnailUrl;
                            // Only IOException is caught per article, so one undeletable file does
                            // not stop the rest. Other exceptions end the whole pass in the outer
                            // catch.
                            try
                            {
                                //删除摘要图片
                                if (!thumbnailPath.IsNullOrEmpty() && File.Exists(thumbnailPath))
                                {
                                    File.Delete(thumbnailPath);
                                }
                                //删除正文html文件
                                string articleHtmlFile = MediaUtils.GetFeedContentHtmlFileName(item);
                                if (File.Exists(articleHtmlFile))
                                {
                                    File.Delete(articleHtmlFile);
                                }
                            }
                            catch (IOException ex)
                            {
                                AppLogger.LogError("Clear old data-delete old files", ex);
                            }
                        }

                        // Uses the same feed, cutoff and favorite conditions as the query above,
                        // so the rows removed are those whose files were just handled.
                        db.Execute("DELETE FROM FeedContents WHERE FeedId = ? AND CreatedDate < ? AND IsFavorite = 0", feed.Id, cutOffDate);
                        
                        Dictionary<string, int> paraObject = new Dictionary<string, int>();
                        paraObject["FeedId"] = feed.Id;
                        paraObject["LifeTime"] = totalValidDays;
                        // The thread is not joined, so it may still be running after this method
                        // closes the connection; it only touches files.
                        Thread thread = new Thread(new ParameterizedThreadStart(ClearOldFeedItemThread));
                        thread.Start(paraObject);
                    }
                }
                
                // A failure emptying the temp folder is logged, and the database maintenance still
                // runs.
                try
                {
                    //清理下载缓存目录
                    AppUtils.ClearFolder(GlobalContext.Instance.DownloadTempFolder, 0);
                }
                catch (Exception e)
                {
                    AppLogger.LogError("copyAssets", e);
                }

                //整理数据库碎片
                db.Execute("REINDEX");
                // ANALYZE refreshes query-planner statistics, and VACUUM rewrites the file to
                // return the space freed by the deletes.
                db.Execute("ANALYZE");
                db.Execute("VACUUM");
                //记录文章清理的时间
                GlobalContext.Instance.AppSettings.PrefLastArchiveTime = DateTime.Now;
            }
            catch (Exception ex)
            {
                AppLogger.LogError("AppUpgradeTask", ex);
                MessageBox.ShowToastMessage(AppUtils.GetErrorMessage(ex));
            }
            finally
            {
                DatabaseHelper.CloseConnection();
            }
        }
        /// <summary>
        /// 删除旧的文章图片文件
        /// </summary>
        /// <param name="paraObject"></param>
        static void ClearOldFeedItemThread(object paraObject)
        {
            // The keys "FeedId" and "LifeTime" must match the spelling used when the dictionary is
            // built in PerformTask.
            Dictionary<string, int> parameter = (Dictionary<string, int>)paraObject;
            AppUtils.ClearFolder(MediaUtils.GetDownloadMediaFolderByFeedId(parameter["FeedId"]), parameter["LifeTime"]);
        }
    }
}
