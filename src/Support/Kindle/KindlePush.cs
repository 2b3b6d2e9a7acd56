/*
 * Turns downloaded feed articles into HTML books and zips them. PushToKindle loads the
 * kindle_template.html template and picks either all feeds with downloaded content or one feed by
 * id. For each feed it fills the title placeholders, appends every downloaded article as a
 * numbered chapter, fills the table of contents and writes one file into the Kindle folder. The
 * folder is then zipped and the zip path is returned in the CallResult. Article HTML passes
 * through ConvertTo, which keeps only encoded text and p markers.
 */
using Android.Content;
using HtmlAgilityPack;
using LanteMex.Core.Common;
using LanteMex.Core.Dal.Model;
using LanteMex.Src.Base;
using LanteMex.Src.Support.Database;
using LanteMex.Src.Support.Utils;
using NLog;
using SQLite;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Text;

namespace LanteMex.Src.Support.Kindle
{
    public class KindlePush
    {
        /// <summary>
        /// Any exception is logged and returned as the error message; the connection is closed in
        /// every case.
        /// </summary>
        public static CallResult PushToKindle(Context context, int feedId)
        {
            SQLiteConnection conn = DatabaseHelper.OpenConnection();
            CallResult result = new CallResult();
            try
            {
                var template = MediaUtils.GetTemplate(context,
                    "kindle_template.html").ToString();

                // retrieve data
                List<Feed> feeds = null;
                // A feedId of -1 selects every feed with at least one downloaded article. Any
                // other value selects that one feed, which is still written even if it has no
                // downloaded articles, giving a book with an empty contents list.
                if (feedId == -1)
                {
                    feeds =
                        conn.Query<Feed>(@"SELECT * FROM Feeds 
                                                  WHERE EXISTS
                                                                (SELECT 1 
                                                                  FROM FeedContents 
                                                                 WHERE FeedContents.FeedId = Feeds.Id 
                                                                   AND FeedContents.IsHtmlDownloaded = 1 
                                                                 LIMIT 0,1
                                                                )
                                                           ");
                }
                else
                {
                    feeds =
                        conn.Table<Feed>().Where(t => t.Id == feedId).ToList();
                }

                if (feeds.Count > 0)
                {
                    if (!Directory.Exists(GlobalContext.Instance.KindleFolder))
                    {
                        Directory.CreateDirectory(GlobalContext.Instance.KindleFolder);
                    }
                    AppUtils.ClearFolder(GlobalContext.Instance.KindleFolder, 0);

                    // Iterate feed
                    foreach (Feed feed in feeds)
                    {
                        StringBuilder sbTableOfContent = new StringBuilder();
                        // Chapters are appended after the full template text, so the placeholders
                        // are replaced in place and the closing tags are added after the last
                        // chapter.
                        StringBuilder sbinner = new StringBuilder(template);
                        var category = conn.Get<FeedCategory>(feed.CategoryId);
                        // Category and feed names go into the file name with the characters a file
                        // name cannot hold replaced, so two feeds with the same category and feed
                        // name write to the same file and the later one wins.
                        var fileName = Path.Combine(GlobalContext.Instance.KindleFolder,
                            string.Join("_", $"JReader-{category.Name}-{feed.Name}.html".Split(Path.GetInvalidFileNameChars())));

                        sbinner.Replace("$J_TITLE$", category.Name);
                        sbinner.Replace("$J_SUB_TITLE$", feed.Name);
                        // Chapter numbers start at 1 and follow newest-first order by Id. For
                        // example, articles with Ids 9 and 4 become chap1 and chap2, and each
                        // contents link targets the matching anchor.
                        int i = 1;
                        conn.Table<FeedContent>().Where(x => x.FeedId == feed.Id && x.IsHtmlDownloaded == true)
                            .OrderByDescending(x => x.Id).ToList().ForEach(
                                (x =>
                                    {
                                        sbTableOfContent.AppendFormat("<a href=\"#chap{0}\"><h3>{0}:{1}</h3></a>\n\t", i, WebUtility.HtmlEncode(x.Title));

                                        sbinner.AppendFormat("<a name=\"chap{0}\" />\n\t", i);
                                        sbinner.AppendFormat("<h2>{0}</h2>\n\t", WebUtility.HtmlEncode(x.Title));

                                        var feedSb = MediaUtils.GetFeedContentHtml(x);
                                        // When no stored HTML is available, the article's
                                        // description is used instead.
                                        if (feedSb == null || feedSb.Length == 0)
                                        {
                                            feedSb = new StringBuilder(x.Description.IfNullTrim());
                                        }

                                        HtmlDocument doc = new HtmlAgilityPack.HtmlDocument();
                                        doc.LoadHtml(feedSb.ToString());
                                        // Script and style elements are removed before conversion;
                                        // ConvertTo also skips text inside them.
                                        doc.DocumentNode.Descendants().Where(n => n.Name == "script" || n.Name == "style").ToList().ForEach(n => n.Remove());

                                        StringWriter sw = new StringWriter();
                                        ConvertTo(doc.DocumentNode, sw);
                                        sw.Flush();

                                        sbinner.Append(sw.ToString());

                                        // Each article ends with a Kindle page break element.
                                        sbinner.Append("\n\t<mbp:pagebreak />\n");
                                        i++;
                                    })
                                );

                        sbinner.Append("</body>\r\n</html>");
                        // Replaced after the loop, once every chapter's entry has been collected.
                        sbinner.Replace("$J_TABLE_OF_CONTENT$", sbTableOfContent.ToString());
                        File.WriteAllText(fileName, sbinner.ToString());
                    }

                    // The zip name includes the current date and time to the minute and is placed
                    // inside the same folder that gets zipped.
                    var zipFileName =
                        Path.Combine(GlobalContext.Instance.KindleFolder,
                            $"JReader-Feeds-{DateTime.Now.ToString("yyyy-MM-dd HH:mm")}.zip");
                    AppUtils.ZipFiles(GlobalContext.Instance.KindleFolder, zipFileName, "*.*");
                    result.Result = zipFileName;
                }
                else
                {
                    result.Success = false;
                    result.Errormessage = "No feed items!";
                }
            }
            catch (Exception ex)
            {
                AppLogger.LogError(MethodBase.GetCurrentMethod().Name, ex, "");
                result.Success = false;
                result.Errormessage = AppUtils.GetErrorMessage(ex);
            }
            finally
            {
                DatabaseHelper.CloseConnection();
            }
            return result;
        }

        /// <summary>
        /// Runs the same conversion on an HTML string. Script and style elements are not removed
        /// first, but ConvertTo still leaves out their text.
        /// </summary>
        public static string ConvertHtml(string html)
        {
            HtmlDocument doc = new HtmlAgilityPack.HtmlDocument();
            doc.LoadHtml(html);

            StringWriter sw = new StringWriter();
            ConvertTo(doc.DocumentNode, sw);
            sw.Flush();
            return sw.ToString();
        }

        /// <summary>
        /// Recursion step: converts each child in document order.
        /// </summary>
        private static void ConvertContentTo(HtmlNode node, TextWriter outText)
        {
            foreach (HtmlNode subnode in node.ChildNodes)
            {
                ConvertTo(subnode, outText);
            }
        }

        /// <summary>
        /// Writes only text and an opening "&lt;p&gt;" per p element; no closing tags are written,
        /// and text is written HTML-encoded.
        /// </summary>
        public static void ConvertTo(HtmlNode node, TextWriter outText)
        {
            string html;
            switch (node.NodeType)
            {
                // Comments produce no output.
                case HtmlNodeType.Comment:
                    break;

                case HtmlNodeType.Document:
                    ConvertContentTo(node, outText);
                    break;

                case HtmlNodeType.Text:
                    // script and style must not be output
                    string parentName = node.ParentNode.Name;
                    if ((parentName == "script") || (parentName == "style"))
                        break;

                    // get text
                    html = ((HtmlTextNode)node).Text;

                    // is it in fact a special closing node output as text?
                    if (HtmlNode.IsOverlappedClosingElement(html))
                        break;

                    // check the text is meaningful and not a bunch of whitespaces
                    if (html.Trim().Length > 0)
                    {
                        // Entities are decoded, then characters such as "<" are encoded again
                        // for the HTML book.
                        outText.Write(WebUtility.HtmlEncode(HtmlEntity.DeEntitize(html)));
                    }
                    break;

                case HtmlNodeType.Element:
                    // Only p gets a marker. Every other element, including images and links,
                    // contributes only the text of its children, so adjacent text runs join with
                    // no separator. For example, "<p>a &amp; b</p><p>c</p>" becomes "<p>a &amp;
                    // b<p>c".
                    switch (node.Name)
                    {
                        case "p":
                            outText.Write("<p>");
                            break;
                    }

                    if (node.HasChildNodes)
                    {
                        ConvertContentTo(node, outText);
                    }
                    break;
            }
        }
    }
}
