/*
 * Bridge object that page JavaScript in a WebView calls to look up selected text in a dictionary
 * app or to open a picture in an external viewer. A lookup runs on a worker task. It sends a
 * search intent to the dictionary app chosen in settings, after checking that the app is
 * installed. When the app is missing, or an exception occurs, it posts a message to the
 * WebViewHandler, and the install prompt or error then appears on that handler's thread.
 */
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Net;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Webkit;
using Java.Interop;
using LanteMex.Core.Common;
using LanteMex.Core.Common.Utils;
using LanteMex.Src.Base;
using System;
using System.Threading.Tasks;

namespace LanteMex.Src.Support.Utils
{
	public class WebViewJInterface : Java.Lang.Object
	{
		private WebViewHandler handler;

		/**
		 * 由于安全原因，Android SDK 17开始Javascript只能调用Public Method。
		 * 和javascript约定的方法，需如下设置Attribute。
		 */
		public WebViewJInterface(WebViewHandler handler)
		{
			this.handler = handler;
		}

		/// <summary>
		/// Runtime constructor for wrapping an existing Java object; it leaves handler null.
		/// </summary>
		public WebViewJInterface(IntPtr handle, JniHandleOwnership transfer) : base(handle, transfer)
		{
		}

		/// <summary>
		/// The script calls this under its Export name. The call returns at once while the lookup
		/// runs on a thread-pool task, and the task's bool result is discarded.
		/// </summary>
		[JavascriptInterface, Export("LookUpDictionary")]
		public void LookUpDictionary(string x, string y, string selectedText)
		{
			Task.Run (() => LookupWordFromDictionary (x, y, selectedText));
		}


		private bool LookupWordFromDictionary(string x, string y, string selectedText)
		{
			try {
				if (selectedText.IsNullOrEmpty ()) {
					MessageBox.ShowToastMessage ("Empty word");
					return true;
				}


				// A trailing possessive is stripped, so "John's" is looked up as "John".
				if (selectedText.EndsWith ("'s")) {
					selectedText = selectedText.Substring (0, selectedText.Length - 2);
				}
				var screenHeightPixels = AppUtils.GetWindowsManager().DefaultDisplay.Height;
				// A selection in the lower half of the screen moves the window to the top instead.
				var gravity = (int)GravityFlags.Bottom;

				// For example, with a screen 1920 pixels high, a y of 1200 is above 960, so the
				// window goes to the top.
				if (y.IfNullOrEmpty (0) > screenHeightPixels/2) {
					gravity = (int)GravityFlags.Top;
				}

				var dictApp = GlobalContext.Instance.AppSettings.PrefLookUpDictionary;
				// "NONE" turns lookup off. Any setting other than the three named below keeps the
				// ColorDict search action.
				if (dictApp != "NONE") {
					var intent = new Intent ();
					var ACTION_SEARCH = "colordict.intent.action.SEARCH";
					if (dictApp == "MDICT") {
						// Either Mdict package is accepted. Because && short-circuits, the install
						// prompt is posted only when cn.mdictx is missing and cn.mdict is missing
						// too.
						if (!AppUtils.IsPackageInstalled (handler.getContext (), "cn.mdictx") &&
						    !checkIfDictAppInstalled ("cn.mdict", "Mdict")) {
							return true;
						}
						ACTION_SEARCH = "mdict.intent.action.SEARCH";
					} else if (dictApp == "MDICT_MUL_WIN") {
						// Each check posts its own install prompt, so if neither package is
						// installed the user gets two prompts.
						if (!checkIfDictAppInstalled ("cn.mdict", "Mdict") &&
						    !checkIfDictAppInstalled ("cn.mdictx", "MdictX")) {
							return true;
						}
						ACTION_SEARCH = "mdict.intent.action.MUITL_WIN_SEARCH";
						intent.PutExtra ("HEADWORD", selectedText);
					} else if (dictApp == "BLUEDICT") {
						// The free and the pro BlueDict packages are both accepted; a prompt is
						// posted only when both are missing.
						if (!AppUtils.IsPackageInstalled (handler.getContext (), "cn.ssdl.bluedict") &&
						   !AppUtils.IsPackageInstalled (handler.getContext (), "cn.ssdl.bluedictpro") &&
						   !checkIfDictAppInstalled ("cn.ssdl.bluedict", "BlueDict"))
						{
							return true;
						}
						ACTION_SEARCH = "bluedict.intent.action.FLOATSEARCH";
					}

					// With the default ColorDict action, any one of the listed dictionary packages
					// is enough. Only when none is installed is a ColorDict install prompt posted.
					if (ACTION_SEARCH == "colordict.intent.action.SEARCH" &&
					   !AppUtils.IsPackageInstalled (handler.getContext (), "cn.mdictx") &&
					   !AppUtils.IsPackageInstalled (handler.getContext (), "cn.mdict") &&
					   !AppUtils.IsPackageInstalled (handler.getContext (), "cn.ssdl.bluedict") &&
					   !AppUtils.IsPackageInstalled (handler.getContext (), "cn.ssdl.bluedictpro") &&
					   !AppUtils.IsPackageInstalled (handler.getContext (), "com.eusoft.eudic") &&
					   !checkIfDictAppInstalled ("com.socialnmobile.colordict", "ColorDict")) {
						return true;
					}

					intent.SetAction (ACTION_SEARCH);
					intent.PutExtra ("EXTRA_QUERY", selectedText);
					intent.PutExtra ("EXTRA_FULLSCREEN", true);
					intent.PutExtra ("EXTRA_GRAVITY", gravity);
					if (GlobalContext.Instance.AppSettings.PrefShowMdictWindowBesideWord){
						// The selection coordinates are sent only when the setting to show the
						// window beside the word is on.
						intent.PutExtra ("EXTRA_XPOS", x.IfNullOrEmpty (0));
						intent.PutExtra ("EXTRA_YPOS", y.IfNullOrEmpty (0));
					}
					if (GlobalContext.Instance.AppSettings.PrefAddSearchedWordToWordBook) {
						intent.PutExtra ("ADD_FAVORITE", true);
						intent.PutExtra ("FAVORITE_CATEGORY", "JReader");
					}

					// The dictionary window is half the screen height, with a 4-pixel margin on
					// each side.
					intent.PutExtra ("EXTRA_HEIGHT", screenHeightPixels/2);
					intent.PutExtra ("EXTRA_MARGIN_LEFT", 4);
					intent.PutExtra ("EXTRA_MARGIN_RIGHT", 4);
					intent.PutExtra ("EXTRA_MARGIN_TOP", 4);
					intent.PutExtra ("EXTRA_MARGIN_BOTTOM", 4);
					intent.SetFlags(ActivityFlags.NoAnimation);
					handler.getContext().StartActivity(intent);
				}
			} catch (Exception ex) {
				AppLogger.LogError ("Loopup Dict", ex);
				var msg = new Android.OS.Message ();
				msg.What = WebViewHandler.HANDLER_CODE_SHOW_MESSAGE;
				msg.Obj = ex.GetErrorMessage ();
				handler.SendMessage (msg);
			}
			// Returns false after the intent is sent or after an error, and true when it stopped
			// early because the text was empty or the app was missing.
			return false;
		}

		/// <summary>
		/// Returns false for a missing package and, as a side effect, posts an install prompt for
		/// it to the handler.
		/// </summary>
		bool checkIfDictAppInstalled(string dictAppPackageName, string appName)
		{
			
			if (!AppUtils.IsPackageInstalled (handler.getContext (), dictAppPackageName)) {
				var data = new string[2];
				data [0] = dictAppPackageName;
				data [1] = appName;
				var msg = new Android.OS.Message ();
				msg.What = WebViewHandler.HANDLER_CODE_ASK_TO_INSTALL_DICT_APP;
				msg.Obj = data;
				handler.SendMessage (msg);
				return false;
			}
			return true;
		}


		[JavascriptInterface, Export("ViewPicture")]
		public void ViewPicture(string imageUrl)
		{
			try {
				var intent = new Intent();
				intent.SetAction(Android.Content.Intent.ActionView);
				if (imageUrl.StartsWith ("http:") || imageUrl.StartsWith ("https:")) {
					intent.SetDataAndType (Android.Net.Uri.Parse (imageUrl), "image/*");
				} else {
					intent.SetDataAndType (Android.Net.Uri.Parse ("file://" + imageUrl), "image/*");
				}

				handler.getContext ().StartActivity (intent);

			} catch (Exception ex) {
				AppLogger.LogError("View picture", ex);
			}

		}

	}

}
