// Stand-in for the Android platform: Android.Webkit. The WebView keeps the page it is given and its JavaScript
// interface objects; it runs no script (the device's `js` command calls the interfaces as the page would).
using System;
using System.Collections.Generic;
using System.Net;
using System.Text.RegularExpressions;
using Android.Content;
using Android.Util;
using Android.Views;

namespace Android.Webkit
{
    [AttributeUsage(AttributeTargets.Method)]
    public sealed class JavascriptInterfaceAttribute : Attribute
    {
    }

    public class WebSettings : Java.Lang.Object
    {
        internal WebSettings()
        {
        }

        public bool JavaScriptEnabled { get; set; }
    }

    public class WebView : ViewGroup
    {
        internal readonly Dictionary<string, Java.Lang.Object> Interfaces = new Dictionary<string, Java.Lang.Object>();

        public WebView(Context context) : base(context)
        {
        }

        public WebView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        public WebSettings Settings { get; } = new WebSettings();

        internal string Html { get; private set; }

        public void AddJavascriptInterface(Java.Lang.Object @object, string name)
        {
            Interfaces[name] = @object;
        }

        public void LoadDataWithBaseURL(string baseUrl, string data, string mimeType, string encoding, string historyUrl)
        {
            Html = data;
        }

        internal override string Describe()
        {
            var text = Regex.Replace(Html ?? "", @"<(script|style)[^>]*>.*?</\1>", " ", RegexOptions.Singleline | RegexOptions.IgnoreCase);
            text = Regex.Replace(text, @"<[^>]+>", " ");
            text = WebUtility.HtmlDecode(text);
            return Regex.Replace(text, @"\s+", " ").Trim();
        }
    }
}
