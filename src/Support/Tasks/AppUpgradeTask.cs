/*
 * Prepares the app at startup. PerformTask first creates each missing app folder. Then, with a
 * database connection open, it ensures the tables exist, imports web page digester rules from a
 * bundled JSON asset and runs the upgrade from the non-digest version, before marking the upgrade
 * as done. On a first launch with no stored feeds it adds the default feeds and then clears the
 * first-launch flag. Exceptions are logged and shown as a toast, and the connection is closed in
 * finally. ImportWebDigesters logs its own errors, so a failed import does not stop the later
 * steps.
 */
using Android.App;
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
using System.Text;

namespace LanteMex.Src.Support.Tasks
{
    /// <summary>
    /// 处理程序版本升级任务
    /// </summary>
    public partial class AppUpgradeTask
    {
        /// <summary>
        /// 处理各类升级任务
        /// </summary>
        public static void PerformTask()
        {
            // Runs before any database work and outside the try, so a failure creating a folder
            // propagates to the caller instead of being shown as a toast.
            CreateFolders();

            SQLite.SQLiteConnection db = DatabaseHelper.OpenConnection();
            try
            {
                DatabaseHelper.CheckAndCreateTables();
                ImportWebDigesters();
                UpgradeFromNonDigestVersion(db);

                // Reached only if table creation, the digester import and the upgrade step
                // finished without throwing; otherwise the flag keeps its previous value.
                GlobalContext.Instance.AppSettings.PrefIsUpgradeTaskDone = true;

                // Default feeds are added only when both conditions hold. For example, a first
                // launch that finds feeds already stored skips this step.
                if (GlobalContext.Instance.AppSettings.PrefFirstLaunch && db.Table<Feed>().Count() == 0)
                {
                    CallResult result = FeedUtils.AddFeedsForFirstLaunch();
                    // A failed result is shown as a toast but not thrown, so execution continues
                    // and the first-launch flag below is still cleared.
                    if (!result.Success)
                        MessageBox.ShowToastMessage(result.Errormessage);
                }
                // Cleared only after everything above ran without an exception. If anything threw,
                // the flag stays true and the next run tries the first-launch steps again.
                GlobalContext.Instance.AppSettings.PrefFirstLaunch = false;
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
        /// 创建App的目录
        /// </summary>
        static void CreateFolders()
        {
            // Each folder is checked and created in turn. Directory.CreateDirectory also creates
            // missing parent folders and does nothing for a folder that already exists.
            string folder = GlobalContext.Instance.AppFolder;
            if (!System.IO.Directory.Exists(folder))
            {
                System.IO.Directory.CreateDirectory(folder);
            }

            //Fonts
            folder = GlobalContext.Instance.FontsFolder;
            if (!System.IO.Directory.Exists(folder))
            {
                System.IO.Directory.CreateDirectory(folder);
            }

            //Database
            folder = GlobalContext.Instance.DatabaseFolder;
            if (!System.IO.Directory.Exists(folder))
            {
                System.IO.Directory.CreateDirectory(folder);
            }

            //Temp
            folder = GlobalContext.Instance.TempFolder;
            if (!System.IO.Directory.Exists(folder))
            {
                System.IO.Directory.CreateDirectory(folder);
            }

            // MediaDownloader writes its randomly named files here, and ArticleDataOptimizeTask
            // empties this folder.
            folder = GlobalContext.Instance.DownloadTempFolder;
            if (!System.IO.Directory.Exists(folder))
            {
                System.IO.Directory.CreateDirectory(folder);
            }

            //Images and Feed related folder
            folder = GlobalContext.Instance.ImagesFolder;
            if (!System.IO.Directory.Exists(folder))
            {
                System.IO.Directory.CreateDirectory(folder);
            }

            folder = MediaUtils.GetDownloadFolder();
            if (!System.IO.Directory.Exists(folder))
            {
                System.IO.Directory.CreateDirectory(folder);
            }

            folder = MediaUtils.GetDownloadMediaFolder();
            if (!System.IO.Directory.Exists(folder))
            {
                System.IO.Directory.CreateDirectory(folder);
            }

            //Templates
            folder = GlobalContext.Instance.TemplateFolder;
            if (!System.IO.Directory.Exists(folder))
            {
                System.IO.Directory.CreateDirectory(folder);
            }

            folder = GlobalContext.Instance.UserTemplateFolder;
            if (!System.IO.Directory.Exists(folder))
            {
                System.IO.Directory.CreateDirectory(folder);
            }

            //BackUp
            folder = GlobalContext.Instance.BackupFolder;
            if (!System.IO.Directory.Exists(folder))
            {
                System.IO.Directory.CreateDirectory(folder);
            }

            //Archive folder
            folder = GlobalContext.Instance.ArchiveFolder;
            if (!System.IO.Directory.Exists(folder))
            {
                System.IO.Directory.CreateDirectory(folder);
            }
        }
        /// <summary>
        /// 从json文件中导入web页摘要器规则
        /// </summary>
        static void ImportWebDigesters()
        {
            SQLite.SQLiteConnection db = DatabaseHelper.OpenConnection();
            try
            {
                StringBuilder sb = AppUtils.ReadAssetFile(GlobalContext.Instance, "web_digesters.json");
                // An empty asset imports nothing. Malformed JSON throws and is only logged.
                if (sb.Length > 0)
                {
                    List<WebPageDigester> target = JsonConvert.DeserializeObject<List<WebPageDigester>>(sb.ToString());
                    foreach (WebPageDigester item in target)
                    {
                        // Each rule replaces any stored row with the same primary key, so running
                        // the import on every startup does not duplicate rules.
                        db.InsertOrReplace(item);
                    }
                }
            }
            catch (Exception ex)
            {
                AppLogger.LogError("ImportWebDigesters", ex);
            }
            finally
            {
                DatabaseHelper.CloseConnection();
            }
        }
        /// <summary>
        /// 将asset目录中的配置文件拷贝到SDCard中
        /// </summary>
        /// <param name="assetPath">asset中文件</param>
        static void CopyAssetFilesToSD(String assetPath)
        {
            String[] fileNames = null;

            try
            {
                fileNames = Application.Context.Assets.List(assetPath);
            }
            catch (IOException ex)
            {
                AppLogger.LogError("Get AM list", ex);
            }

            foreach (string fileName in fileNames)
            {
                // Each file has its own try, so a file that fails to copy is logged and the loop
                // moves on to the next one.
                try
                {
                    string filePath = "";

                    // The three checks are independent. json files go to the app folder, html and
                    // css files go to the template folder, and ttf files go to the fonts folder.
                    // Any other name leaves filePath empty and is skipped.
                    if (fileName.EndsWith("json"))
                    {
                        filePath = Path.Combine(GlobalContext.Instance.AppFolder, fileName);
                    }
                    if (fileName.EndsWith("html") || fileName.EndsWith("css"))
                    {
                        filePath = Path.Combine(GlobalContext.Instance.TemplateFolder, fileName);
                    }
                    if (fileName.EndsWith("ttf"))
                    {
                        filePath = Path.Combine(GlobalContext.Instance.FontsFolder, fileName);
                    }

                    if (!filePath.IsNullOrEmpty())
                    {
                        using (BinaryReader br = new BinaryReader(Application.Context.Assets.Open(assetPath + "/" + fileName)))
                        {
                            // FileMode.Create truncates an existing file, so each copy overwrites
                            // the previous one. Data moves in 2048-byte chunks until Read returns
                            // 0.
                            using (BinaryWriter bw = new BinaryWriter(new FileStream(filePath, FileMode.Create)))
                            {
                                var buffer = new byte[2048];
                                var length = 0;
                                while ((length = br.Read(buffer, 0, buffer.Length)) > 0)
                                {
                                    bw.Write(buffer, 0, length);
                                }
                            }
                        }
                    }
                }
                catch (Exception e)
                {
                    AppLogger.LogError("CopyAssetFilesToSD", e);
                }
            }
        }
    }
}
