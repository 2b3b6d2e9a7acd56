/*
 * Checks core feed reading, text parsing and file helpers without a device. Feed bodies are served
 * once over a loopback HTTP server and read back through HttpFeedFactory. The RSS and Atom tests
 * then compare each parsed field with the markup that should fill it. IfNullOrEmpty is checked on
 * both its fallback cases and its parse cases. The AppUtils file tests each work in a fresh
 * temporary folder from NewFolder and delete it at the end.
 */
using LanteMex.Core;
using LanteMex.Core.Common;
using System;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Text;
using Xunit;

namespace LanteMex.Tests
{
    public class CoreTests
    {
        #region Feed parsing

        /// <summary>
        /// Serves body once from 127.0.0.1 and reads it with HttpFeedFactory.
        /// </summary>
        private static IFeed ReadServedFeed(byte[] body)
        {
            // The return happens inside the using block, so the server is still answering while
            // CreateFeed runs and is disposed right after it.
            using (var server = new LocalServer())
            {
                server.Add("/feed.xml", "application/xml", body);
                // Url is joined to "feed.xml" with no separator, so it must already end in a slash
                // to hit the "/feed.xml" route.
                return new HttpFeedFactory().CreateFeed(new Uri(server.Url + "feed.xml"));
            }
        }

        [Fact]
        public void Rss_ItemsDatesMediaAndIconAreRead()
        {
            // Latin-1 bytes: the declared encoding must be honoured. The weekday of the first date is wrong.
            var xml = @"<?xml version=""1.0"" encoding=""ISO-8859-1""?>
<rss version=""2.0"" xmlns:content=""http://purl.org/rss/1.0/modules/content/"" xmlns:media=""http://search.yahoo.com/mrss/"">
<channel><title>Feed</title><image><url>http://127.0.0.1/icon.png</url></image>
<item><title>Café</title><link>http://127.0.0.1/a</link><pubDate>Mon, 02 Jan 2024 10:00:00 EST</pubDate>
<description>short</description><content:encoded><![CDATA[<p>full</p>]]></content:encoded>
<enclosure url=""http://127.0.0.1/a.mp3"" type=""audio/mpeg"" length=""1""/><media:thumbnail url=""http://127.0.0.1/t.jpg""/></item>
<item><title>B</title><link>http://127.0.0.1/b</link><description>&lt;p&gt;b&lt;/p&gt;</description>
<enclosure url=""http://127.0.0.1/b.jpg"" type=""image/jpeg"" length=""1""/></item>
</channel></rss>";
            // Taken before the fetch so that item B, which has no pubDate, can be checked against
            // a window that spans the read.
            var before = DateTime.Now;
            var feed = ReadServedFeed(Encoding.Latin1.GetBytes(xml));

            Assert.Equal("http://127.0.0.1/icon.png", feed.FeedIconUri);
            Assert.Equal(2, feed.Items.Count);
            var a = feed.Items[0];
            Assert.Equal("Café", a.Title);
            Assert.Equal("http://127.0.0.1/a", a.Link);
            // EST is UTC−5, so 10:00 EST is 15:00 UTC; the expected value is that instant in the
            // machine's local zone, so DatePublished is compared as local time.
            Assert.Equal(new DateTimeOffset(2024, 1, 2, 10, 0, 0, TimeSpan.FromHours(-5)).LocalDateTime, a.DatePublished);
            // The item has both description and content:encoded, and only the CDATA body is
            // expected, so content:encoded wins.
            Assert.Equal("<p>full</p>", a.Content);
            Assert.Equal("http://127.0.0.1/a.mp3", a.MediaContentUrl);
            Assert.Equal("audio/mpeg", a.MediaContentMimeType);
            // The media:thumbnail element fills ThumbnailUrl, while the audio enclosure fills the
            // two media fields.
            Assert.Equal("http://127.0.0.1/t.jpg", a.ThumbnailUrl);
            var b = feed.Items[1];
            // With no pubDate the item is dated at read time, which is why the check is a range
            // bounded by before and the clock.
            Assert.InRange(b.DatePublished, before, DateTime.Now);
            // With no content:encoded, the escaped description is unescaped once into markup and
            // used as Content.
            Assert.Equal("<p>b</p>", b.Content);
            // An image enclosure is taken as the thumbnail, unlike item A's audio enclosure.
            Assert.Equal("http://127.0.0.1/b.jpg", b.ThumbnailUrl);
        }

        [Fact]
        public void Atom_EntriesAreRead()
        {
            var xml = @"<?xml version=""1.0"" encoding=""utf-8""?>
<feed xmlns=""http://www.w3.org/2005/Atom"" xmlns:media=""http://search.yahoo.com/mrss/"">
<title>Atom</title><icon>http://127.0.0.1/favicon.ico</icon>
<entry><title>E</title><link rel=""alternate"" href=""http://127.0.0.1/e""/>
<link rel=""enclosure"" href=""http://127.0.0.1/e.mp4"" type=""video/mp4""/>
<published>2024-03-04T05:06:07Z</published><updated>2024-03-05T00:00:00Z</updated>
<summary>s</summary><content type=""html"">&lt;p&gt;atom&lt;/p&gt;</content>
<media:thumbnail url=""http://127.0.0.1/e.jpg""/></entry>
</feed>";
            var feed = ReadServedFeed(Encoding.UTF8.GetBytes(xml));

            // Atom's icon element maps to FeedIconUri, as the RSS channel image URL did above.
            Assert.Equal("http://127.0.0.1/favicon.ico", feed.FeedIconUri);
            var e = Assert.Single(feed.Items);
            Assert.Equal("E", e.Title);
            // Only the rel="alternate" link becomes Link; the rel="enclosure" link fills the media
            // fields below.
            Assert.Equal("http://127.0.0.1/e", e.Link);
            // The expected time is the published instant, not the later updated one, taken as UTC
            // and converted to local.
            Assert.Equal(new DateTime(2024, 3, 4, 5, 6, 7, DateTimeKind.Utc).ToLocalTime(), e.DatePublished);
            // Content is chosen over summary, and its escaped html is decoded into markup.
            Assert.Equal("<p>atom</p>", e.Content);
            Assert.Equal("http://127.0.0.1/e.mp4", e.MediaContentUrl);
            Assert.Equal("video/mp4", e.MediaContentMimeType);
            Assert.Equal("http://127.0.0.1/e.jpg", e.ThumbnailUrl);
        }

        [Fact]
        public void NonFeedXml_ThrowsInvalidFeedXml()
        {
            // Well-formed XML that is neither RSS nor Atom must raise this exception rather than
            // give an empty feed.
            Assert.Throws<InvalidFeedXmlException>(() => ReadServedFeed(Encoding.UTF8.GetBytes("<html><body>page</body></html>")));
        }

        #endregion

        [Fact]
        public void IfNullOrEmpty_FallsBackOnEmptyOrUnparsableText()
        {
            // The fallback's type picks the parser: null, empty text, and text that does not parse
            // as that type all return the fallback.
            Assert.Equal(7, ((string)null).IfNullOrEmpty(7));
            Assert.Equal(7, "".IfNullOrEmpty(7));
            Assert.Equal(7, "abc".IfNullOrEmpty(7));
            Assert.Equal(-1L, "x1".IfNullOrEmpty(-1L));
            Assert.True("maybe".IfNullOrEmpty(true));

            Assert.Equal(42, "42".IfNullOrEmpty(0));
            // Text with a fraction still yields an int: "600.4" gives 600, not the fallback 0.
            Assert.Equal(600, "600.4".IfNullOrEmpty(0));
            Assert.Equal(123.5, "123.5".IfNullOrEmpty(0d));
            Assert.Equal(3600000L, "3600000".IfNullOrEmpty(0L));
            Assert.True("True".IfNullOrEmpty(false));
            var date = new DateTime(2024, 1, 2, 3, 4, 5);
            // The round trip goes through a yyyy-MM-dd HH:mm:ss string, so DateTime parsing must
            // accept that layout down to the second.
            Assert.Equal(date, date.ToString("yyyy-MM-dd HH:mm:ss").IfNullOrEmpty(DateTime.MinValue));
        }

        #region Files

        private static string NewFolder()
        {
            // A GUID suffix keeps repeated or parallel runs from sharing a folder; "sub" is made
            // up front for the nested-file checks.
            var folder = Path.Combine(Path.GetTempPath(), "coretests-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Path.Combine(folder, "sub"));
            return folder;
        }

        [Fact]
        public void ClearFolder_DeletesOldFilesAndKeepsFolders()
        {
            var folder = NewFolder();
            var old = Path.Combine(folder, "sub", "old.html");
            var recent = Path.Combine(folder, "new.html");
            File.WriteAllText(old, "o");
            File.WriteAllText(recent, "n");
            // Backdated 10 days so the 3-day limit below counts it as old, while new.html, written
            // just now, stays.
            File.SetLastWriteTime(old, DateTime.Now.AddDays(-10));

            // With an age in days, only files older than that are deleted, including those in
            // subfolders.
            AppUtils.ClearFolder(folder, 3);
            Assert.False(File.Exists(old));
            Assert.True(File.Exists(recent));

            // With no age every file goes, but the folders themselves stay.
            AppUtils.ClearFolder(folder);
            Assert.False(File.Exists(recent));
            Assert.True(Directory.Exists(Path.Combine(folder, "sub")));

            // A folder that does not exist must not throw.
            AppUtils.ClearFolder(Path.Combine(folder, "missing"));
            Directory.Delete(folder, true);
        }

        [Fact]
        public void ZipFiles_PacksTopLevelFilesButNotTheZip()
        {
            var folder = NewFolder();
            File.WriteAllText(Path.Combine(folder, "a.html"), "a");
            File.WriteAllText(Path.Combine(folder, "b.html"), "b");
            File.WriteAllText(Path.Combine(folder, "sub", "c.html"), "c");
            var zipFile = Path.Combine(folder, "books.zip");

            // The zip is written inside the folder it packs and "*.*" would match it; the expected
            // entries show it is skipped, and c.html shows that subfolders are not walked.
            AppUtils.ZipFiles(folder, zipFile, "*.*");

            using (var archive = ZipFile.OpenRead(zipFile))
            {
                // Names are sorted before the compare because archive order is not part of the
                // check.
                Assert.Equal(new[] { "a.html", "b.html" }, archive.Entries.Select(x => x.FullName).OrderBy(x => x));
            }
            Directory.Delete(folder, true);
        }

        #endregion
    }
}
