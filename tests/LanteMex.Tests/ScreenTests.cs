/*
 * Device tests of the main, article, digester-order, push and clear-data screens. Each test adds
 * its own feeds and articles, opens the main screen, and drives it with Run command strings. It
 * then reads back the rendered screen text, the logged intents and the database. Page, feed and
 * mail servers run on the loopback address inside using blocks, so they stop when their test ends.
 */
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using Android.Content;
using LanteMex.Core.Dal.Model;
using LanteMex.Src.Base;
using LanteMex.Src.Support.Utils;
using LanteMex.Src.SystemComponent.Services;
using LanteMex.Src.UI.Activities;
using LanteMex.Src.UI.Activities.FeedUI;
using LanteMex.Src.UI.Fragments;
using netDumbster.smtp;
using Xunit;

namespace LanteMex.Tests
{
    /// <summary>
    /// The main screen, the article screen, the feed's digesters, push and clear data, driven
    /// through the device as a person would. Each test starts from a booted app whose
    /// first-launch feeds are cleared away, so nothing leaves 127.0.0.1.
    /// </summary>
    public class ScreenTests : DeviceTest
    {
        /// <summary>
        /// The package name passed to DeviceTest is the one the article look-up's search intent
        /// targets in ReadArticle.
        /// </summary>
        public ScreenTests() : base("com.socialnmobile.colordict")
        {
        }

        [Fact]
        public void MainScreen_OpensOnLastReadFeedAndSwitchesFeedAndArticle()
        {
            int world = AddFeed("Alpha News", "World", "http://127.0.0.1:9/a.xml");
            int tech = AddFeed("Beta Blog", "Tech", "http://127.0.0.1:9/b.xml");
            AddArticle(world, "First story", "<p>Hello &amp;\n welcome</p>", null);
            AddArticle(tech, "Beta post", "", "<p>page</p>");
            // The last-read feed id decides which feed the main screen opens on.
            GlobalContext.Instance.AppSettings.PrefLastReadFeedId = tech;

            string screen = OpenMain();
            Assert.Contains("== MainActivity: Beta Blog", screen);
            Assert.Contains("World | Alpha News", screen);
            Assert.Contains("Beta post", screen);

            screen = Run("row feedList 0", "screen");
            Assert.Contains("== MainActivity: Alpha News", screen);
            Assert.Contains("First story | ", screen);
            // The list excerpt is the description with tags removed, entities decoded and
            // whitespace collapsed: "<p>Hello &amp;\n welcome</p>" shows as "Hello & welcome".
            Assert.Contains("| Hello & welcome", screen);
            Assert.DoesNotContain("Beta post", screen);
            // Choosing a feed also stores it as the last read.
            Assert.Equal(world, GlobalContext.Instance.AppSettings.PrefLastReadFeedId);

            Run("row list 0");
            Assert.IsType<FeedContentActivity>(dev.CurrentActivity);
        }

        [Fact]
        public void Refresh_FromMenuListsTheServedArticles()
        {
            using (var server = new LocalServer())
            {
                string rss = "<?xml version=\"1.0\"?><rss version=\"2.0\"><channel><title>Local</title><link>http://127.0.0.1/</link><description>d</description>"
                    + "<item><title>Served one</title><link>" + server.Url + "1</link><description>One body</description><pubDate>Mon, 01 Jan 2024 10:00:00 GMT</pubDate></item>"
                    + "<item><title>Served two</title><link>" + server.Url + "2</link><description>Two body</description><pubDate>Tue, 02 Jan 2024 10:00:00 GMT</pubDate></item>"
                    + "</channel></rss>";
                server.Add("/feed.xml", "application/rss+xml; charset=utf-8", Encoding.UTF8.GetBytes(rss));
                AddFeed("Local Feed", "Local", server.Url + "feed.xml");
                OpenMain();

                string output = Run("menu menu_refreshFeeds");
                string done = GlobalContext.Instance.GetString(Resource.String.msg_refresh_complete);
                // Polls up to 60 half-second waits, about 30 seconds, for the refresh-complete
                // message.
                for (int i = 0; i < 60 && !output.Contains(done); i++)
                {
                    output += Run("wait 0.5");
                }

                Assert.Contains(done, output);
                string screen = Run("screen");
                Assert.Contains("Served two", screen);
                Assert.Contains("Served one", screen);
            }
        }

        [Fact]
        public void ReadArticle_ShowsStoredPageAndItsScriptLooksUpAndViewsPictures()
        {
            int feed = AddFeed("Reading", "Books", "http://127.0.0.1:9/r.xml");
            // Both a description and a stored page are given; the page is shown and the
            // description is not.
            AddArticle(feed, "Readable & calm", "only the description", "<p>Stored page text</p><img src=\"http://127.0.0.1/pic.png\">");
            GlobalContext.Instance.AppSettings.PrefLookUpDictionary = "COLORDICT";
            OpenMain();

            string page = Run("row list 0", "screen");
            Assert.Contains("Readable & calm", page);
            Assert.Contains("Stored page text", page);
            Assert.DoesNotContain("only the description", page);

            // The page script's LookUpDictionary, given a point and a word, sends the search
            // intent for the chosen dictionary with the word.
            string output = RunUntil("[intent] colordict.intent.action.SEARCH", "js LookUpDictionary 10 20 serendipity");
            Assert.Contains("[intent] colordict.intent.action.SEARCH", output);
            Assert.Contains("serendipity", output);
            // ViewPicture passes the image URL to a VIEW intent.
            output = Run("js ViewPicture http://127.0.0.1/pic.png");
            Assert.Contains("[intent] android.intent.action.VIEW http://127.0.0.1/pic.png", output);
        }

        [Fact]
        public void ReadArticle_MissingArticleWarnsAndCloses()
        {
            OpenMain();
            // No article has id 9999, so the screen warns and finishes, leaving MainActivity on
            // top.
            var intent = new Intent(dev.CurrentActivity, typeof(FeedContentActivity));
            intent.PutExtra(ResourceService.ExtraKeys.ItemId.ToString(), 9999);
            dev.CurrentActivity.StartActivity(intent);

            Assert.Contains("Article not found: 9999", Run("wait 0.2", "screen"));
            Assert.IsType<MainActivity>(dev.CurrentActivity);
        }

        [Fact]
        public void FeedDigesters_DragReordersAndBackSaves()
        {
            using (var server = new LocalServer())
            {
                server.Add("/d.xml", "application/rss+xml", Encoding.UTF8.GetBytes("<rss version=\"2.0\"><channel><title>D</title>"
                    + "<item><title>Two blocks</title><link>" + server.Url + "page</link><description>d</description></item></channel></rss>"));
                server.Add("/page", "text/html", Encoding.UTF8.GetBytes("<html><body><article>Article text</article><main>Main text</main></body></html>"));
                int feed = AddFeed("Digested", "Tech", server.Url + "d.xml");
                // Ids in table order; the list rows used below follow this order.
                int[] digesters = Db(c => c.Table<WebPageDigester>().ToList().Select(x => x.Id).ToArray());
                OpenMain();

                // The digester screen opens from the feed's edit screen menu.
                Run("hold feedList 0", "menu " + FeedListFragment.CONTEXTMENU_EDIT_ID, "menu action_feed_digester");
                Assert.IsType<FeedAndDigestersActivity>(dev.CurrentActivity);
                // Ticked rows move up on a drop; the last row, ticked after the drop, is saved last as shown.
                Run("row android:list 0", "row android:list 1", "row android:list 3", "drag android:list 0 1", "row android:list 3", "back");

                int[] saved = Db(c => c.Table<FeedAndDigester>().Where(x => x.FeedId == feed).OrderBy(x => x.Sequence)
                    .ToList().Select(x => x.WebPageDigesterId).ToArray());
                // Trace: d0, d1 and d3 are ticked, and the drop swaps d0 and d1 while ticked d3
                // rises above d2, giving d1, d0, d3, d2; the second tap on row 3 then ticks d2, so
                // all four are saved in that order.
                Assert.Equal(new[] { digesters[1], digesters[0], digesters[3], digesters[2] }, saved);

                // The "main" digester, dragged first, is tried before the "article" one.
                RunUntil(GlobalContext.Instance.GetString(Resource.String.msg_refresh_complete), "back", "menu menu_refreshFeeds");
                string page = Run("row feedList 0", "row list 0", "screen");
                // Only the first digester in sequence that matches supplies the stored page.
                Assert.Contains("Main text", page);
                Assert.DoesNotContain("Article text", page);
            }
        }

        [Fact]
        public void PushToEReader_MailsTheZipToTheConfiguredAddress()
        {
            // The mail server binds a free loopback port from LocalServer, and the app's settings
            // are pointed at that port below.
            using (var smtp = Configuration.Configure().WithAddress(IPAddress.Loopback).WithPort(LocalServer.FreePort()).Build())
            {
                int feed = AddFeed("Pushed", "Books", "http://127.0.0.1:9/p.xml");
                AddArticle(feed, "Chapter one", "", "<p>Book text</p>");
                AppSettings settings = GlobalContext.Instance.AppSettings;
                settings.PrefKindleEmail = "reader@example.com";
                settings.PrefSmtpHost = "127.0.0.1";
                settings.PrefSmtpPort = smtp.Configuration.Port;
                OpenMain();

                string output = Run("menu menu_push_to_kindle");
                // Polls up to 40 half-second waits for the mail, then waits once more so the
                // success message reaches the output.
                for (int i = 0; i < 40 && smtp.ReceivedEmailCount == 0; i++)
                {
                    output += Run("wait 0.5");
                }
                output += Run("wait 0.5");

                var mail = Assert.Single(smtp.ReceivedEmail);
                Assert.Equal("reader@example.com", mail.ToAddresses[0].Address);
                // The zip attachment is found by its name in a part's header.
                Assert.Contains(mail.MessageParts, p => p.HeaderData.Contains(".zip"));
                Assert.Contains(GlobalContext.Instance.GetString(Resource.String.msg_success), output);
            }
        }

        [Fact]
        public void PushToEReader_WithoutAddressWarns()
        {
            OpenMain();
            // Cleared after OpenMain so the push reads an empty address.
            GlobalContext.Instance.AppSettings.PrefKindleEmail = "";

            string output = Run("menu menu_push_to_kindle", "screen");
            Assert.Contains(GlobalContext.Instance.GetString(Resource.String.please_define_kindle_push_email), output);
        }

        [Fact]
        public void ClearData_ArticlesOnlyKeepsFeedsThenEverythingRemovesThem()
        {
            int feed = AddFeed("Kept Feed", "Misc", "http://127.0.0.1:9/k.xml");
            int article = AddArticle(feed, "Old story", "", "<p>old</p>");
            OpenMain();

            // The positive choice deletes articles and their page files but keeps feeds; the
            // negative choice then removes the feeds too.
            string screen = Run("menu menu_clear_all_data", "dialog positive", "screen");
            Assert.Contains("Kept Feed", screen);
            Assert.DoesNotContain("Old story", screen);
            Assert.False(File.Exists(MediaUtils.GetFeedContentHtmlFileName(feed, article)));

            screen = Run("menu menu_clear_all_data", "dialog negative", "screen");
            Assert.DoesNotContain("Kept Feed", screen);
            Assert.Equal(0, Db(c => c.Table<Feed>().Count()));
        }

        #region Helpers

        /// <summary>An article with an excerpt; page, when given, is its downloaded page.</summary>
        private static int AddArticle(int feedId, string title, string description, string page)
        {
            // The link is built from the feed id, so every article of one feed shares it; the
            // returned Id comes from the stored row.
            return AddArticle(new FeedContent
            {
                FeedId = feedId, Title = title, Link = "http://127.0.0.1:9/" + feedId, Description = description,
                PublishDate = DateTime.Now, CreatedDate = DateTime.Now, IsThumbnailDownloaded = true, IsMediaContentDownloaded = true
            }, page).Id;
        }

        #endregion
    }
}
