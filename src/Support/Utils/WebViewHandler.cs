/*
 * Receives messages sent from other threads and handles them on the thread of the Looper it was
 * created on. It shows a toast, or asks the user to install an app from the market. Senders set
 * What to one of the HANDLER_CODE constants: with SHOW_MESSAGE, Obj is the text to show; with the
 * two install codes, Obj is a string array holding the package name and then the app name. Any
 * other code goes only to the base handler.
 */
using Android.App;
using Android.Content;
using Android.OS;
using LanteMex.Core.Common;
using LanteMex.Core.Common.Utils;
using System;
using Environment = Android.OS.Environment;

namespace LanteMex.Src.Support.Utils
{
	public class WebViewHandler : Handler
	{

		Context context;

		public const int HANDLER_CODE_SHOW_MESSAGE = 10;
		public const int HANDLER_CODE_ASK_TO_INSTALL_DICT_APP = 20;
		public const int HANDLER_CODE_ASK_TO_INSTALL_NEW_WORD_BOOK = 30;

		public WebViewHandler(Context context)
		{
			
			this.context = context;
		}

		public Context getContext()
		{
			return context;
		}


		public override void HandleMessage (Message msg)
		{
			

			switch (msg.What) {
			case HANDLER_CODE_SHOW_MESSAGE:
				try {
					// If Obj is null, the call throws, and the catch shows the error message as a
					// toast instead.
					MessageBox.ShowToastMessage (msg.Obj.ToString ());
				} catch (Exception ex) {
					AppLogger.LogError ("Install App", ex);
					MessageBox.ShowToastMessage (ex.GetErrorMessage ());
				}
				break;
			case HANDLER_CODE_ASK_TO_INSTALL_DICT_APP:
				askToInstallApp (msg, context.GetText(Resource.String.sorry_please_install_dict_follow_app));
				break;
			case HANDLER_CODE_ASK_TO_INSTALL_NEW_WORD_BOOK:
				askToInstallApp (msg, context.GetText(Resource.String.sorry_please_install_a_word_book_follow));
				break;
			}
			base.HandleMessage (msg);
		}


		private void askToInstallApp(Message msg, string promptText) 
		{ 
			try {
				// The cast throws if Obj is not a string array; the catch logs the error and shows
				// it as a toast.
				var data = (string[])msg.Obj;
				var packageName = data [0];
				var appName = data [1];
					var builder = new Android.Support.V7.App.AlertDialog.Builder (context);
				// promptText is used as a format string, and the app name replaces its {0}.
				builder.SetMessage (string.Format(promptText, appName));
				// The dialog cannot be dismissed without choosing a button. Yes opens the market
				// page for packageName, and No only closes the dialog.
				builder.SetCancelable (false);
				builder.SetPositiveButton (Android.Resource.String.Yes, (e, s) => {
						AppUtils.InstallAppFromMarket (context, packageName);
					});

					builder.SetNegativeButton (Android.Resource.String.No, (e, s) => {
	
					});
					builder.Show();
			} catch (Exception ex) {
				AppLogger.LogError ("Install App", ex);
				MessageBox.ShowToastMessage (ex.GetErrorMessage ());
			}
		}
	}
}
