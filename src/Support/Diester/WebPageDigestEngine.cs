/*
 * Extracts an article's main content from its web page. Digest(FeedContent) picks the digesters
 * that DigestCache links to the article's feed, ordered by link Sequence, and stores them in the
 * digesters field. It then calls Digest(string), which downloads the page and applies each
 * digester's XPath patterns until one yields content. If no digester applies and the feed has
 * SmartDigest set, SmartDigest instead searches a few common content containers, or falls back to
 * all body text. DigestCache.InitCache must have run first, and an engine keeps per-call state in
 * fields, so one instance should handle one call at a time.
 */
using Android.Content;
using HtmlAgilityPack;
using LanteMex.Core.Common;
using LanteMex.Core.Dal.Model;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;

namespace LanteMex.Src.Support.Diester
{
    public class WebPageDigestEngine
    {
        /// <summary>
        /// Set by Digest(FeedContent) and read by Digest(string). Calling Digest(string) on a fresh
        /// engine iterates an empty list and returns the "Web content is empty!" message.
        /// </summary>
        List<WebPageDigester> digesters = new List<WebPageDigester>();
        private Context context;
        private FeedContent feedContent;

        public WebPageDigestEngine(Context context)
        {
            this.context = context;
        }

        /// <summary>
        /// The result stays Success false with no message when the link is empty, or when no
        /// digester applies and SmartDigest is off.
        /// </summary>
        public DigestResult Digest(FeedContent content)
        {
            feedContent = content;
            var result = new DigestResult() { Success = false };
            digesters = new List<WebPageDigester>();
            if (feedContent != null)
            {
                if (!feedContent.Link.IsNullOrEmpty())
                {
                    // 1st take it from applied digesters, in the feed's Sequence order
                    digesters =
                        DigestCache.DigesterCache.Where(x => x.ApplyToFeedIds.IndexOf(feedContent.FeedId) > -1)
                            .OrderBy(x => DigestCache.FeedAndDigesterCache.First(f => f.FeedId == feedContent.FeedId && f.WebPageDigesterId == x.Id).Sequence).ToList();
                    // The ordering lookup above always finds a link, because ApplyToFeedIds was
                    // filled from the same FeedAndDigesterCache entries. For example, digesters A
                    // with Sequence 2 and B with Sequence 1 run as B, then A.
                    if (digesters.Count > 0)
                    {
                        // The string overload uses the digesters field just set, not the content
                        // argument.
                        result = Digest(feedContent.Link);
                    }
                    else if (DigestCache.FeedCache.FirstOrDefault(x => x.Id == feedContent.FeedId).SmartDigest)
                    {
                        // 2nd try to use SmartDigest
                        result = SmartDigest(feedContent.Link);
                    }
                }
            }
            else
            {
                result.AppendMessage("Article not found");
            }
            return result;
        }

        /// <summary>
        /// Runs the digesters in order and returns the first non-empty content, with caption and
        /// image URL taken from that same digester; if none yields content, Success is false and a
        /// message is set.
        /// </summary>
        public DigestResult Digest(string url)
        {
            var result = new DigestResult();
            var content = new StringBuilder();
            var imageUrl = new StringBuilder();
            var imageDescription = new StringBuilder();
            // Starts as null, which never equals the normalized agent (at least an empty string),
            // so the first digester always downloads. For example, a first digester with no agent
            // compares "" to null and downloads; a second with no agent compares "" to "" and
            // reuses the page.
            string userAgent = null;
            var doc = new HtmlDocument();
            foreach (var e in digesters)
            {
                // The page is downloaded for the first pattern and again only when the user agent
                // changes, so consecutive patterns with the same agent share one parsed copy.
                if (userAgent != (e.UserAgent ?? ""))
                {
                    var req = WebRequest.Create(new Uri(url)) as HttpWebRequest;
                    // The timeout is in milliseconds, so the response must arrive within 10
                    // seconds.
                    req.Timeout = 10000;
                    req.Method = "GET";
                    req.UserAgent = e.UserAgent;
                    using (var stream = req.GetResponse().GetResponseStream())
                    {
                        // The page is parsed for the method of the digester that triggered the
                        // download; a later digester with the same agent but a different method
                        // reuses that parse.
                        switch (e.DigestMethod)
                        {
                            case WebPageDigester.DigestMethods.XPath:
                                doc.Load(stream);
                                break;
                            case WebPageDigester.DigestMethods.Regex:
                                doc.LoadHtml(new StreamReader(stream).ReadToEnd());
                                break;
                        }
                    }
                    userAgent = e.UserAgent ?? "";
                }

                switch (e.DigestMethod)
                {
                    case WebPageDigester.DigestMethods.XPath:
                        content = DigestByXpath(doc, e.ContentPattern, url);
                        // A digester whose content pattern matches nothing is passed over, and its
                        // caption and image patterns are not tried.
                        if (content.Length == 0) continue;
                        if (imageDescription.Length == 0 && !e.ImageCaptionPattern.IsNullOrEmpty())
                        {
                            imageDescription = DigestByXpath(doc, e.ImageCaptionPattern, url);
                        }
                        if (imageUrl.Length == 0 && !e.ImageUrlPattern.IsNullOrEmpty())
                        {
                            imageUrl = DigestByXpath(doc, e.ImageUrlPattern, url);
                        }
                        break;
                    case WebPageDigester.DigestMethods.Regex:
                        // Regex digesters extract nothing here; the loop moves on to the next
                        // digester.
                        continue;
                }

                // The first digester that yields content ends the search.
                if (content.Length > 0)
                {
                    break;
                }
            }
            if (content.Length > 0)
            {
                result.Content = content;
                result.ImageDescription = imageDescription;
                // When no image pattern matched, this gives an empty string, not null.
                result.ImageUrl = imageUrl.ToString();
                result.Success = true;
            }
            else
            {
                result.AppendMessage("Web content is empty!");
                result.Success = false;
            }
            return result;
        }

        /// <summary>
        /// Runs one XPath query and concatenates what it selects: attribute values when the query
        /// ends in an attribute step, otherwise text, comment or element markup for each node. An
        /// empty builder means nothing matched.
        /// </summary>
        private static StringBuilder DigestByXpath(HtmlDocument doc, string queryText, string url)
        {
            // For URLs containing this site name, advertisement title and container nodes are
            // removed first. The removal changes the shared document, so later queries on the same
            // parse no longer see them.
            if (url.IndexOf("channelnewsasia", StringComparison.CurrentCultureIgnoreCase) > -1)
            {
                doc.DocumentNode.Descendants()
                .Where(n => n.Attributes["class"]?.Value.IfNullTrim() == "advertisement__title" ||
                            n.Attributes["class"]?.Value.IfNullTrim() == "advertisement__container").ToList()
                .ForEach(n => n.Remove());
            }
            var result = new StringBuilder();
            var nodes = doc.DocumentNode.SelectNodes(queryText);
            var attributeName = string.Empty;
            if (!queryText.EndsWith("/") &&
                queryText.Substring(queryText.LastIndexOf("/") + 1, 1) == "@")
            {
                attributeName = queryText.Substring(queryText.LastIndexOf("/") + 2);
            }
            if (nodes != null)
            {
                foreach (HtmlNode node in nodes)
                {
                    if (attributeName.Length > 0)
                    {
                        result.Append(node.Attributes[attributeName].Value);
                    }
                    else
                    {
                        switch (node.NodeType)
                        {
                            case HtmlNodeType.Text:
                                // Text is appended as stored in the document, so entities stay
                                // encoded.
                                result.Append(node.InnerHtml);
                                break;
                            case HtmlNodeType.Element:
                                switch (node.Name.ToUpper())
                                {
                                    case "IMG":
                                        // An image contributes only its src value, not an img tag.
                                        result.Append(node.Attributes["src"]?.Value);
                                        break;
                                    case "P":
                                    case "BR":
                                        result.Append(node.OuterHtml);
                                        break;
                                    default:
                                        result.Append(node.OuterHtml);
                                        break;
                                }
                                break;
                            case HtmlNodeType.Comment:
                                result.Append(node.InnerHtml);
                                break;
                            default:
                                break;
                        }
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Downloads the page, removes script and style elements, and takes the children of the
        /// first container that the XPaths below match, tried in array order. If none matches, it
        /// uses every text node in the body. Success is set to true even when the content is empty.
        /// </summary>
        public DigestResult SmartDigest(string url)
        {
            string[] mainContentXpaths = new string[]{
                "//div[@id='Content']/*",
                "//div[@class='main-content']/*",
                "//div[@class='news_detail']/*",
                "//div[@class='entry-content']/*"
            };

            var result = new DigestResult();
            var doc = new HtmlDocument();
            var req = (WebRequest.Create(new Uri(url)) as HttpWebRequest);
            req.Method = "GET";
            using (var stream = req.GetResponse().GetResponseStream())
            {
                doc.Load(stream);
            }
            var content = new StringBuilder();
            doc.DocumentNode.Descendants().Where(n => n.Name == "script" || n.Name == "style").ToList().ForEach(n => n.Remove());
            HtmlNodeCollection nodes = null;

            foreach (var nodePath in mainContentXpaths)
            {
                nodes = doc.DocumentNode.SelectNodes(nodePath);
                if (nodes != null) break;
            }

            if (nodes == null)
            {
                nodes = doc.DocumentNode.SelectNodes("//body//text()");
            }

            // Once set, the flag stays set: text nodes are dropped until one longer than 80
            // trimmed characters appears, then that one and all later ones are kept. For example,
            // text lengths 20, 95 and 10 keep the 95 and 10 nodes, each wrapped in p tags.
            bool goodNodeFound = false;

            if (nodes != null)
            {
                foreach (HtmlNode node in nodes)
                {
                    switch (node.NodeType)
                    {
                        case HtmlNodeType.Text:
                            if (node.InnerHtml.Trim().Length > 80)
                            {
                                goodNodeFound = true;
                            }
                            if (goodNodeFound)
                            {
                                content.AppendFormat("<p>{0}</p>", node.InnerHtml);
                            }
                            break;
                        case HtmlNodeType.Element:
                            switch (node.Name.ToUpper())
                            {
                                case "IMG":
                                    // Elements are appended whether or not a long text node has
                                    // been seen yet.
                                    content.Append(node.Attributes["src"]?.Value);
                                    break;
                                case "P":
                                case "BR":
                                    content.Append(node.OuterHtml);
                                    break;
                                default:
                                    content.Append(node.OuterHtml);
                                    break;
                            }
                            break;
                        case HtmlNodeType.Comment:
                            content.Append(node.InnerHtml);
                            break;
                        default:
                            break;
                    }
                }
            }
            result.Content = content;
            result.Success = true;
            return result;
        }

    }
}
