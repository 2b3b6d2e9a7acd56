/*
 * Fetches a feed URI as raw bytes, parses them into an XDocument and dispatches on the root
 * element. An rss root with a channel goes to ReadRss, an Atom feed root goes to ReadAtom, and
 * anything else throws InvalidFeedXmlException. Both readers fill a BaseFeed with one BaseFeedItem
 * per item or entry, in document order, using the shared helpers Text, AtomText, ParseDate and
 * ReadMedia. All state is static and set up during type initialization, including the single
 * HttpClient and the zone table, so CreateFeed keeps nothing between calls.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Text;
using System.Xml;
using System.Xml.Linq;

namespace LanteMex.Core
{
    /// <summary>
    /// Downloads a feed over HTTP and reads it as RSS 2.0 or Atom.
    /// </summary>
    public class HttpFeedFactory : IFeedFactory
    {
        /// <summary>
        /// These are qualified names for Atom elements and for the RSS extension elements
        /// content:encoded, media:content, media:thumbnail and dc:date. Plain RSS elements have no
        /// namespace and are looked up by bare name.
        /// </summary>
        private static readonly XNamespace AtomNs = "http://www.w3.org/2005/Atom";
        private static readonly XNamespace ContentNs = "http://purl.org/rss/1.0/modules/content/";
        private static readonly XNamespace MediaNs = "http://search.yahoo.com/mrss/";
        private static readonly XNamespace DcNs = "http://purl.org/dc/elements/1.1/";

        /// <summary>
        /// Zones that RFC 822 dates name and the parser does not know.
        /// </summary>
        private static readonly Dictionary<string, string> TimeZones = new Dictionary<string, string>
        {
            { "UT", "+0000" }, { "EST", "-0500" }, { "EDT", "-0400" }, { "CST", "-0600" }, { "CDT", "-0500" },
            { "MST", "-0700" }, { "MDT", "-0600" }, { "PST", "-0800" }, { "PDT", "-0700" }
        };

        /// <summary>
        /// A single client is shared by every call and every instance of the factory.
        /// </summary>
        private static readonly HttpClient httpClient = new HttpClient();

        static HttpFeedFactory()
        {
            // Feeds declare encodings such as GB2312 that are not built in.
            Encoding.RegisterProvider(CodePagesEncodingProvider.Instance);
        }

        public IFeed CreateFeed(Uri feedUri)
        {
            // The caller blocks until the whole body has downloaded. Network and HTTP status
            // errors surface here unwrapped, because only XmlException is caught below.
            var data = httpClient.GetByteArrayAsync(feedUri).GetAwaiter().GetResult();

            XDocument document;
            try
            {
                // Read from bytes, so that the reader decodes by the BOM or the declared encoding.
                var settings = new XmlReaderSettings { DtdProcessing = DtdProcessing.Ignore };
                // Ignoring the DTD lets feeds that carry a DOCTYPE load; with the default setting,
                // the reader rejects them with an XmlException.
                using (var reader = XmlReader.Create(new MemoryStream(data), settings))
                {
                    document = XDocument.Load(reader);
                }
            }
            catch (XmlException ex)
            {
                // The parse error is kept as the inner exception.
                throw new InvalidFeedXmlException(feedUri + " is not XML", ex);
            }

            var root = document.Root;
            // RSS is matched by local name only, so a namespaced rss root also passes. An rss root
            // without a channel falls through to the error below, and Atom needs the exact Atom
            // namespace.
            if (root.Name.LocalName == "rss" && root.Element("channel") != null)
            {
                return ReadRss(root.Element("channel"));
            }
            if (root.Name == AtomNs + "feed")
            {
                return ReadAtom(root);
            }
            throw new InvalidFeedXmlException(feedUri + " is not an RSS or Atom feed");
        }

        private static BaseFeed ReadRss(XElement channel)
        {
            var feed = new BaseFeed();
            feed.FeedIconUri = Text(channel.Element("image")?.Element("url"));
            foreach (var element in channel.Elements("item"))
            {
                var item = new BaseFeedItem();
                item.Title = Text(element.Element("title"));
                item.Link = Text(element.Element("link"));
                var guid = element.Element("guid");
                // A guid stands in for a missing link unless isPermaLink is exactly "false". A
                // missing attribute casts to null and counts as a permalink.
                if (string.IsNullOrEmpty(item.Link) && guid != null && (string)guid.Attribute("isPermaLink") != "false")
                {
                    item.Link = Text(guid);
                }
                // pubDate wins over dc:date; with neither, ParseDate returns the current time.
                item.DatePublished = ParseDate(Text(element.Element("pubDate")) ?? Text(element.Element(DcNs + "date")));
                // content:encoded is preferred over description as the item body.
                item.Content = Text(element.Element(ContentNs + "encoded")) ?? Text(element.Element("description"));

                // An enclosure without a url attribute yields a null key, and ReadMedia drops it.
                var enclosures = element.Elements("enclosure")
                    .Select(x => new KeyValuePair<string, string>((string)x.Attribute("url"), (string)x.Attribute("type")));
                ReadMedia(item, element, enclosures);
                feed.Items.Add(item);
            }
            return feed;
        }

        private static BaseFeed ReadAtom(XElement root)
        {
            var feed = new BaseFeed();
            feed.FeedIconUri = Text(root.Element(AtomNs + "icon")) ?? Text(root.Element(AtomNs + "logo"));
            foreach (var entry in root.Elements(AtomNs + "entry"))
            {
                var item = new BaseFeedItem();
                item.Title = Text(entry.Element(AtomNs + "title"));
                var links = entry.Elements(AtomNs + "link").ToList();
                // A link without rel counts as alternate, and the first alternate link wins. With
                // none, the item link stays null.
                var link = links.FirstOrDefault(x => ((string)x.Attribute("rel") ?? "alternate") == "alternate");
                item.Link = (string)link?.Attribute("href");
                item.DatePublished = ParseDate(Text(entry.Element(AtomNs + "published")) ?? Text(entry.Element(AtomNs + "updated")));
                // Content is preferred over summary, and each is read as an Atom text construct.
                item.Content = AtomText(entry.Element(AtomNs + "content")) ?? AtomText(entry.Element(AtomNs + "summary"));

                // Atom enclosures are link elements with rel enclosure, taken from the list
                // already built.
                var enclosures = links.Where(x => (string)x.Attribute("rel") == "enclosure")
                    .Select(x => new KeyValuePair<string, string>((string)x.Attribute("href"), (string)x.Attribute("type")));
                ReadMedia(item, entry, enclosures);
                feed.Items.Add(item);
            }
            return feed;
        }

        /// <summary>
        /// The media is the first enclosure or media:content (url and MIME type); the thumbnail is
        /// media:thumbnail, else the first of those that is an image.
        /// </summary>
        private static void ReadMedia(BaseFeedItem item, XElement element, IEnumerable<KeyValuePair<string, string>> enclosures)
        {
            var medias = enclosures
                .Concat(element.Descendants(MediaNs + "content").Select(x => new KeyValuePair<string, string>(
                    (string)x.Attribute("url"),
                    (string)x.Attribute("type") ?? ((string)x.Attribute("medium") == "image" ? "image/*" : null))))
                .Where(x => !string.IsNullOrWhiteSpace(x.Key))
                .ToList();

            if (medias.Count > 0)
            {
                item.MediaContentUrl = medias[0].Key.Trim();
                item.MediaContentMimeType = medias[0].Value;
            }

            // The first non-blank media:thumbnail URL is taken as written, untrimmed.
            item.ThumbnailUrl = element.Descendants(MediaNs + "thumbnail")
                .Select(x => (string)x.Attribute("url"))
                .FirstOrDefault(x => !string.IsNullOrWhiteSpace(x));
            if (item.ThumbnailUrl == null)
            {
                // As a fallback, the first media whose type starts with image/ is used, trimmed;
                // with none, the thumbnail stays null.
                item.ThumbnailUrl = medias.Where(x => x.Value != null && x.Value.StartsWith("image/"))
                    .Select(x => x.Key.Trim())
                    .FirstOrDefault();
            }
        }

        /// <summary>
        /// Trimmed text of the element; null when it is missing or empty.
        /// </summary>
        private static string Text(XElement element)
        {
            // Value joins the text of all descendants, so any child markup is flattened to plain
            // text.
            var text = element?.Value.Trim();
            return string.IsNullOrEmpty(text) ? null : text;
        }

        /// <summary>
        /// Atom text construct: the markup of an xhtml one, else its text.
        /// </summary>
        private static string AtomText(XElement element)
        {
            if (element != null && (string)element.Attribute("type") == "xhtml")
            {
                // The children of the xhtml wrapper element are serialized and the wrapper itself
                // is dropped, so a div holding <p>Hi</p> gives <p>Hi</p>.
                var html = string.Concat(element.Elements().SelectMany(x => x.Nodes()).Select(x => x.ToString())).Trim();
                return html.Length == 0 ? null : html;
            }
            return Text(element);
        }

        /// <summary>
        /// Reads RFC 822 and ISO 8601 dates leniently: a day name (often a wrong one) is dropped and US
        /// zone names become offsets. No date, or one that cannot be read, gives the current time.
        /// </summary>
        private static DateTime ParseDate(string text)
        {
            if (string.IsNullOrEmpty(text))
            {
                return DateTime.Now;
            }

            // Only a prefix made purely of letters before the first comma is dropped, so "Tue, 10
            // Jun ..." loses "Tue", while a comma that follows digits is left alone.
            var comma = text.IndexOf(',');
            if (comma > 0 && text.Substring(0, comma).All(char.IsLetter))
            {
                text = text.Substring(comma + 1).Trim();
            }
            var space = text.LastIndexOf(' ');
            string offset;
            // A trailing zone name found in the table is swapped for its offset and the space is
            // kept, so text ending in " EST" ends in " -0500". Unlisted zones and numeric offsets
            // pass through to TryParse unchanged.
            if (space > 0 && TimeZones.TryGetValue(text.Substring(space + 1).ToUpperInvariant(), out offset))
            {
                text = text.Substring(0, space + 1) + offset;
            }

            DateTimeOffset date;
            // The invariant culture reads English month names whatever the device locale. Text
            // without an offset is read as local time, and the result is returned in device local
            // time.
            if (DateTimeOffset.TryParse(text, CultureInfo.InvariantCulture, DateTimeStyles.AllowWhiteSpaces, out date))
            {
                return date.LocalDateTime;
            }
            return DateTime.Now;
        }
    }
}
