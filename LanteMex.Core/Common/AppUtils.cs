using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Net;
using Android.Views;
using System;
using System.IO;
using System.IO.Compression;
using System.Text;

namespace LanteMex.Core.Common
{
    public static class AppUtils
    {
        /// <summary>
        /// Deletes the files under folder (subfolders included) last written more than days days ago;
        /// 0 deletes them all. The folders themselves are kept, and a missing folder is left alone.
        /// </summary>
        public static void ClearFolder(string folder, int days = 0)
        {
            if (!Directory.Exists(folder))
            {
                return;
            }

            var cutOffDate = DateTime.Now.AddDays(-days);
            foreach (var file in Directory.GetFiles(folder, "*", SearchOption.AllDirectories))
            {
                if (days <= 0 || File.GetLastWriteTime(file) < cutOffDate)
                {
                    File.Delete(file);
                }
            }
        }

        /// <summary>
        /// Zips the files of folder that match pattern (not its subfolders). zipFile may lie in folder;
        /// it is left out of the archive.
        /// </summary>
        public static void ZipFiles(string folder, string zipFile, string pattern)
        {
            var zipPath = Path.GetFullPath(zipFile);
            using (var stream = new FileStream(zipPath, FileMode.Create))
            using (var archive = new ZipArchive(stream, ZipArchiveMode.Create))
            {
                foreach (var file in Directory.GetFiles(folder, pattern))
                {
                    if (Path.GetFullPath(file) == zipPath)
                    {
                        continue;
                    }
                    archive.CreateEntryFromFile(file, Path.GetFileName(file));
                }
            }
        }

        /// <summary>
        /// The whole text of an asset; empty when the asset cannot be read.
        /// </summary>
        public static StringBuilder ReadAssetFile(Context context, string fileName)
        {
            var sb = new StringBuilder();
            try
            {
                using (var reader = new StreamReader(context.Assets.Open(fileName)))
                {
                    sb.Append(reader.ReadToEnd());
                }
            }
            catch (Exception ex)
            {
                AppLogger.LogError("ReadAssetFile " + fileName, ex);
            }
            return sb;
        }

        /// <summary>
        /// The whole text of a file; "" when it does not exist.
        /// </summary>
        public static string ReadTextFile(string fileName)
        {
            if (!File.Exists(fileName))
            {
                return "";
            }
            return File.ReadAllText(fileName);
        }

        /// <summary>
        /// The message of the exception followed by those of its inner exceptions.
        /// </summary>
        public static string GetErrorMessage(this Exception ex)
        {
            var sb = new StringBuilder(ex.Message);
            for (var inner = ex.InnerException; inner != null; inner = inner.InnerException)
            {
                sb.Append(" ").Append(inner.Message);
            }
            return sb.ToString();
        }

        public static bool IsOnline()
        {
            var networkInfo = GetActiveNetworkInfo();
            return networkInfo != null && networkInfo.IsConnected;
        }

        public static bool IsWiFiActive()
        {
            var networkInfo = GetActiveNetworkInfo();
            return networkInfo != null && networkInfo.IsConnected && networkInfo.Type == ConnectivityType.Wifi;
        }

        private static NetworkInfo GetActiveNetworkInfo()
        {
            var connectivityManager = Application.Context.GetSystemService(Context.ConnectivityService) as ConnectivityManager;
            return connectivityManager?.ActiveNetworkInfo;
        }

        public static bool IsPackageInstalled(Context context, string packageName)
        {
            try
            {
                context.PackageManager.GetPackageInfo(packageName, 0);
                return true;
            }
            catch (PackageManager.NameNotFoundException)
            {
                return false;
            }
        }

        /// <summary>
        /// Opens the app's page in the market app, or in the web store when no market app is there.
        /// </summary>
        public static void InstallAppFromMarket(Context context, string packageName)
        {
            try
            {
                context.StartActivity(new Intent(Intent.ActionView, Android.Net.Uri.Parse("market://details?id=" + packageName)));
            }
            catch (ActivityNotFoundException)
            {
                context.StartActivity(new Intent(Intent.ActionView, Android.Net.Uri.Parse("https://play.google.com/store/apps/details?id=" + packageName)));
            }
        }

        public static IWindowManager GetWindowsManager()
        {
            return Application.Context.GetSystemService(Context.WindowService) as IWindowManager;
        }
    }
}
