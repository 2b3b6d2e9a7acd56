/*
 * Covers the look-up on a device with no dictionary app and the book content of the pushed zip.
 * Unlike ScreenTests, this class uses DeviceTest's default constructor and passes no package name.
 */
using System;
using System.IO;
using System.IO.Compression;
using LanteMex.Core.Common;
using LanteMex.Core.Dal.Model;
using LanteMex.Src.Support.Kindle;
using Xunit;

namespace LanteMex.Tests
{
    /// <summary>
    /// What the screen tests of reading and pushing leave out: the look-up on a device with no
    /// dictionary app, and the books that go into the pushed zip.
    /// </summary>
    public class ReadPushClearTests : DeviceTest
    {
        [Fact]
        public void LookUp_WithoutDictionaryAppOffersItsInstall()
        {
            int feed = AddFeed("Reading", "Books", "http://127.0.0.1:9/r.xml");
            AddArticle(Article(feed, "Story"), "<p>text</p>");
            OpenMain();

            // The page script's look-up is called with a point and a word; the output must offer
            // the install instead of sending the search intent.
            string output = RunUntil("Install ColorDict now?", "row list 0", "js LookUpDictionary 10 20 word");
            Assert.Contains("Install ColorDict now?", output);
            Assert.DoesNotContain("colordict.intent.action.SEARCH", output);
            // Accepting the dialog sends a VIEW intent to the app's store page.
            Assert.Contains("[intent] android.intent.action.VIEW market://details?id=com.socialnmobile.colordict",
                Run("dialog positive"));
        }

        [Fact]
        public void PushToKindle_BooksOnlyFeedsWithDownloadedArticlesNewestFirst()
        {
            // The slash in this feed's name becomes an underscore in the book's file name.
            int pushed = AddFeed("Pushed/Daily", "Books", "http://127.0.0.1:9/p.xml");
            int waiting = AddFeed("Waiting", "Books", "http://127.0.0.1:9/w.xml");
            AddArticle(Article(pushed, "Older"), "<p>Old text</p><script>hidden()</script>");
            AddArticle(Article(pushed, "Newer"), "<p>New text</p>");
            // This article has no stored page, so its feed gives no book and the zip holds a
            // single entry.
            AddArticle(Article(waiting, "Not downloaded"));

            // The result's Result field carries the zip path opened below.
            CallResult result = KindlePush.PushToKindle(dev.CurrentActivity, -1);

            Assert.True(result.Success, result.Errormessage);
            using (ZipArchive zip = ZipFile.OpenRead(result.Result.ToString()))
            {
                ZipArchiveEntry book = Assert.Single(zip.Entries);
                Assert.EndsWith("-Books-Pushed_Daily.html", book.Name);
                string html = new StreamReader(book.Open()).ReadToEnd();
                // The newer article is chapter 1 in the contents, the older one keeps its body,
                // and script elements are stripped from it.
                Assert.Contains("<a href=\"#chap1\"><h3>1:Newer</h3></a>", html);
                Assert.Contains("<h2>Older</h2>\n\t<p>Old text", html);
                Assert.DoesNotContain("hidden()", html);
            }
        }

        private static FeedContent Article(int feedId, string title)
        {
            // The thumbnail and media flags are set to true, so only the page passed to AddArticle
            // decides whether the article is downloaded.
            return new FeedContent
            {
                FeedId = feedId, Title = title, Link = "http://127.0.0.1:9/" + title, Description = "",
                PublishDate = DateTime.Now, CreatedDate = DateTime.Now, IsThumbnailDownloaded = true, IsMediaContentDownloaded = true
            };
        }
    }
}
