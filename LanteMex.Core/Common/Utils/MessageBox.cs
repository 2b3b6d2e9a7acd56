/*
 * Each method posts its UI work to a Handler on the main looper, so the call returns at once and
 * the toast or dialog appears later. Toasts need no caller context because they use the
 * application context. Warnings build an AlertDialog on the given context, and its OK button only
 * dismisses it.
 */
using Android.App;
using Android.Content;
using Android.OS;
using Android.Widget;

namespace LanteMex.Core.Common.Utils
{
    /// <summary>
    /// Toasts and warnings; callable from any thread, both are shown on the main looper.
    /// </summary>
    public static class MessageBox
    {
        public static void ShowToastMessage(string message)
        {
            new Handler(Looper.MainLooper).Post(() => Toast.MakeText(Application.Context, message, ToastLength.Long).Show());
        }

        public static void ShowToastMessage(int resId)
        {
            new Handler(Looper.MainLooper).Post(() => Toast.MakeText(Application.Context, resId, ToastLength.Long).Show());
        }

        public static void ShowWarningMessage(Context context, string message)
        {
            new Handler(Looper.MainLooper).Post(() =>
                new AlertDialog.Builder(context)
                    .SetMessage(message)
                    .SetPositiveButton(Android.Resource.String.Ok, (s, e) => { })
                    .Show());
        }

        public static void ShowWarningMessage(Context context, int resId)
        {
            // The resource string is resolved here on the calling thread, before the dialog work
            // is posted.
            ShowWarningMessage(context, context.GetString(resId));
        }
    }
}
