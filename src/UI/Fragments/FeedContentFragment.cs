using System;
using System.Net;
using System.Text;
using Android.Webkit;
using LanteMex.Core.Common;
using LanteMex.Core.Common.ViewInjection;
using LanteMex.Core.Dal.Model;
using LanteMex.Src.Support.Database;
using LanteMex.Src.Support.Utils;
using LanteMex.Src.UI.Fragments.Basic;

namespace LanteMex.Src.UI.Fragments
{
    /// <summary>
    /// Shows one article in its feed's display template. The template's script reaches
    /// WebViewJInterface under JS_INTERFACE_NAME for word look-up and picture view.
    /// </summary>
    public class FeedContentFragment : BaseFragment
    {
        /// <summary>
        /// Asset used when the feed names no template or its template cannot be read.
        /// Placeholders: $J_TITLE$, $J_PUBLISH_DATE$ and $J_CONTENT$.
        /// </summary>
        public const string DEFAULT_TEMPLATE = "article_template.html";
        public const string JS_INTERFACE_NAME = "AppInterface";

        [InjectView(Resource.Id.webView)]
        private WebView webView;

        protected override int InflateContentView
        {
            get { return Resource.Layout.fm_ui_feed_content; }
        }

        /// <summary>
        /// Throws when no article has this id; the hosting activity warns and closes.
        /// </summary>
        public void DisplayFeedContent(int itemId)
        {
            FeedContent content;
            Feed feed;
            var conn = DatabaseHelper.OpenConnection();
            try
            {
                content = conn.Find<FeedContent>(itemId);
                if (content == null)
                {
                    throw new ArgumentException("Article not found: " + itemId);
                }
                feed = conn.Find<Feed>(content.FeedId);
            }
            finally
            {
                DatabaseHelper.CloseConnection();
            }

            StringBuilder html = null;
            if (feed != null && !feed.TemplateFile.IsNullOrEmpty())
            {
                html = MediaUtils.GetDisplayTemplate(Activity, feed.TemplateFile);
            }
            if (html == null || html.Length == 0)
            {
                html = AppUtils.ReadAssetFile(Activity, DEFAULT_TEMPLATE);
            }

            // The description stands in for a page that was never stored.
            StringBuilder body = MediaUtils.GetFeedContentHtml(content);
            if (body.Length == 0)
            {
                body = new StringBuilder(content.Description.IfNullTrim());
            }

            html.Replace("$J_TITLE$", WebUtility.HtmlEncode(content.Title.IfNullTrim()));
            html.Replace("$J_PUBLISH_DATE$", content.PublishDate.ToString("yyyy-MM-dd HH:mm"));
            html.Replace("$J_CONTENT$", body.ToString());

            webView.Settings.JavaScriptEnabled = true;
            webView.AddJavascriptInterface(new WebViewJInterface(new WebViewHandler(Activity)), JS_INTERFACE_NAME);
            // Relative links in a stored page resolve against the feed's media folder.
            webView.LoadDataWithBaseURL("file://" + MediaUtils.GetDownloadMediaFolderByFeedId(content.FeedId), html.ToString(), "text/html", "UTF-8", null);
        }
    }
}
