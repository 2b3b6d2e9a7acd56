/*
 * Runs as the launcher screen. It shows the app version and build, makes sure storage permission
 * is granted, and then runs the startup work. If the database file is missing or the installed
 * version code differs from the stored one, the upgrade flag is reset. The upgrade task then runs
 * in place when the flag is not set, and GlobalContext startup tasks are queued on a background
 * thread. After a 500 ms timer it opens MainActivity and finishes. If the permission is refused, a
 * warning is shown and the splash stays.
 */
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Support.V4.App;
using Android.Support.V4.Content;
using Android.Widget;
using LanteMex.Core.Common;
using LanteMex.Core.Common.Utils;
using LanteMex.Core.Common.ViewInjection;
using LanteMex.Src.Base;
using LanteMex.Src.Support.Tasks;
using System;
using System.IO;
using System.Threading.Tasks;
using System.Timers;

namespace LanteMex.Src.UI.Activities.Basic
{
    [Activity(Label = "@string/ApplicationName", MainLauncher = true,Theme = "@style/AppTheme.Splash", Icon = "@drawable/ic_launcher")]	
    public class SplashActivity : BaseActivity
    {

        private const int WRITE_EXTERNAL_STORAGE_REQUEST_CODE = 10;
        private System.Timers.Timer timer;

        [InjectView(Resource.Id.mVersionText)]
        TextView mVersionText;

        protected override void OnCreate(Android.OS.Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            // Theme setup happens in base.OnCreate first; this call then runs the view injection
            // that fills mVersionText.
            SetContentView(Resource.Layout.ActSplashScreen);
            PackageManager manager = PackageManager;
            try
            {
                PackageInfo info = manager.GetPackageInfo(PackageName, 0);
                // For example, VersionName 1.2 and VersionCode 5 give "Version 1.2 Build 5".
                mVersionText.Text = "Version " + info.VersionName + " Build " + info.VersionCode;
            }
            catch (Android.Content.PM.PackageManager.NameNotFoundException)
            {
            }

            // Startup tasks run only once storage permission is granted. After an earlier denial
            // the rationale is shown and the permission is asked for again.
            if (ContextCompat.CheckSelfPermission(this, Android.Manifest.Permission.WriteExternalStorage) != Android.Content.PM.Permission.Granted)
            {
                if (ActivityCompat.ShouldShowRequestPermissionRationale(this, Android.Manifest.Permission.WriteExternalStorage))
                {
                    MessageBox.ShowWarningMessage(this, Resource.String.apiaccessneeded);
                }
                // Both read and write storage are requested; the answer arrives in
                // OnRequestPermissionsResult with the same request code.
                ActivityCompat.RequestPermissions(this,
                                new String[] { Android.Manifest.Permission.ReadExternalStorage, Android.Manifest.Permission.WriteExternalStorage },
                                WRITE_EXTERNAL_STORAGE_REQUEST_CODE);
            }
            else
            {
                OnCreateTasks();
            }

        }

        public override void OnRequestPermissionsResult(int requestCode, string[] permissions, Permission[] grantResults)
        {
            if (requestCode == WRITE_EXTERNAL_STORAGE_REQUEST_CODE)
            {
                // Only the first result is checked, which belongs to the read permission because
                // it comes first in the request array.
                if (grantResults.Length > 0 && grantResults[0] == Permission.Granted) // 如果同意权限
                {
                    OnCreateTasks();
                }
                else // 如果拒绝权限
                {
                    // Neither the startup tasks nor DelayToMain run on this path, so the app does
                    // not leave the splash.
                    MessageBox.ShowWarningMessage(this, Resource.String.apiaccessneeded);
                }
                return;
            }
        }

        private void OnCreateTasks()
        {
            try
            {
                if (!File.Exists(GlobalContext.Instance.DatabaseFile))
                {
                    // Database file was not existed
                    GlobalContext.Instance.AppSettings.PrefIsUpgradeTaskDone = false;
                }

                try
                {
                    PackageInfo packageInfo = PackageManager.GetPackageInfo(PackageName, 0);
                    if (GlobalContext.Instance.AppSettings.PrefAppVersion != packageInfo.VersionCode)
                    {
                        // App version changed
                        GlobalContext.Instance.AppSettings.PrefIsUpgradeTaskDone = false;
                        // The new code is stored, so the flag is reset once per version change
                        // rather than on every launch.
                        GlobalContext.Instance.AppSettings.PrefAppVersion = packageInfo.VersionCode;
                    }

                }
                catch (Exception ex)
                {
                    AppLogger.LogError("Check package version", ex, "");
                }

                if (!GlobalContext.Instance.AppSettings.PrefIsUpgradeTaskDone)
                {
                    // Runs on the calling thread and finishes before the background startup tasks
                    // are queued.
                    AppUpgradeTask.PerformTask();
                }

                // Not awaited: the splash does not wait for StartupTasks, and exceptions thrown
                // inside the task do not reach the catch below.
                Task.Run(() => GlobalContext.Instance.StartupTasks());

            }
            catch (Exception ex)
            {
                MessageBox.ShowToastMessage(AppUtils.GetErrorMessage(ex));
            }


            // Outside the try, so MainActivity still opens after a startup error has been shown as
            // a toast.
            DelayToMain();
        }
        private void DelayToMain()
        {
            timer = new System.Timers.Timer();
            // Delay in milliseconds before leaving the splash.
            timer.Interval = 500;
            timer.Elapsed += ToMain;
            timer.Enabled = true;
            timer.Start();
        }

        private void ToMain(object sender, ElapsedEventArgs e)
        {
            // Stopped first because a System.Timers.Timer repeats by default and would open
            // MainActivity again.
            timer.Stop();
            StartActivity(new Intent(this, typeof(MainActivity)));
            Finish();
        }
    }
}
