/*
 * Android application object that keeps a static reference to itself, set in OnCreate together
 * with an AppSettings built from that reference and an NLog configuration read from
 * assets/NLog.config. The folder properties build each path on every call by appending fixed
 * segments to a root under external storage, so every path follows AppFolder. StartupTasks opens
 * one database connection and removes feed categories that have no active feed. It then makes sure
 * a media download folder exists for each active feed, logs failures separately for each step, and
 * closes the connection at the end.
 */
using System;
using System.IO;
using System.Linq;

using Android.App;
using Android.OS;
using Android.Runtime;
using Android.Util;

using LanteMex.Core;
using LanteMex.Core.Dal;
using LanteMex.Core.Dal.Model;
using LanteMex.Src.Support.Database;
using LanteMex.Src.Support.Utils;

using NLog;
using NLog.Config;

using Exception = System.Exception;
using IFormatProvider = System.IFormatProvider;

using SQLite;

namespace LanteMex.Src.Base
{
    [Application]
    public class GlobalContext : Application
    {
        /// <summary>
        /// Null until OnCreate runs, so Instance returns null before the application is created.
        /// </summary>
        private static GlobalContext _context;
        private AppSettings appSettings;

        public GlobalContext(IntPtr handle, JniHandleOwnership ownership) : base(handle, ownership)
        {
        }

        public override void OnCreate()
        {
            base.OnCreate();

            // Set before AppSettings is built, since the settings receive this same instance.
            _context = this;
            appSettings = new AppSettings(_context);
            
            // Init Logger
            LogManager.Configuration = new XmlLoggingConfiguration("assets/NLog.config");
        }

        public static GlobalContext Instance => _context;

        public AppSettings AppSettings => appSettings;

        #region Folders

        /// <summary>
        /// Re-read from the external storage directory on each access; for example DatabaseFile
        /// becomes that root plus /jallelor/jreader/data/data.db.
        /// </summary>
        public string AppFolder
        {
            get
            {
                return Android.OS.Environment.ExternalStorageDirectory.Path + "/jallelor/jreader";
            }
        }

        public string ArchiveFolder
        {
            get
            {
                return AppFolder + "/archive";
            }
        }

        public string BackupFolder
        {
            get
            {
                return AppFolder + "/backup";
            }
        }

        public string DownloadDefaultFolder
        {
            get
            {
                return AppFolder + "/download";
            }
        }

        public string FontsFolder
        {
            get
            {
                return AppFolder + "/fonts/";
            }
        }

        public string TempFolder
        {
            get
            {
                return AppFolder + "/temp/";
            }
        }

        public string DownloadTempFolder
        {
            get
            {
                return TempFolder + "/download/";
            }
        }

        public string ImagesFolder
        {
            get
            {
                return AppFolder + "/images";
            }
        }

        public string TemplateFolder
        {
            get
            {
                return AppFolder + "/template";
            }
        }

        public string UserTemplateFolder
        {
            get
            {
                return AppFolder + "/user_template/";
            }
        }

        public string KindleFolder
        {
            get
            {
                return AppFolder + "/kindle/";
            }
        }


        public string DatabaseFolder
        {
            get
            {
                return AppFolder + "/data";
            }
        }

        public string DatabaseFile
        {
            get
            {
                return DatabaseFolder + "/data.db";
            }
        }

        #endregion Folders

        #region Startup Tasks

        public void StartupTasks()
        {
            SQLiteConnection db = DatabaseHelper.OpenConnection();
            // 清除空的没有订阅的栏目
            try
            {
                // A category is deleted when no feed pointing to it has IsActive=1, so categories
                // holding only inactive feeds are removed too; LIMIT 0,1 lets the subquery stop at
                // the first match.
                db.Execute(@"DELETE FROM FeedCategories
                        WHERE NOT EXISTS(
                            SELECT 1
                              FROM Feeds
                             WHERE Feeds.CategoryId = FeedCategories.Id 
                               AND Feeds.IsActive=1 LIMIT 0,1
                        )");
            }
            catch (Exception ex)
            {
                // Errors here are logged and swallowed, so folder creation still runs on the same
                // connection.
                LanteMex.Core.Common.AppLogger.LogError("Clear empty categories", ex);
            }

            // 创建媒体文件夹
            try
            {
                // Only active feeds are selected, so no folders are created here for inactive
                // feeds.
                var feeds = db.Table<Feed>().Where(v => v.IsActive == true);
                foreach (var item in feeds)
                {
                    var mediaFolder = MediaUtils.GetDownloadMediaFolderByFeedId(item.Id);

                    if (!Directory.Exists(mediaFolder))
                        Directory.CreateDirectory(mediaFolder);
                }
            }
            catch (Exception ex)
            {
                LanteMex.Core.Common.AppLogger.LogError("CreateMediaFolders", ex);
            }
            finally
            {
                // Runs after the folder step whether or not it failed, releasing the connection
                // opened at the start.
                DatabaseHelper.CloseConnection();
            }
        }

        #endregion Startup Tasks


    }
}
