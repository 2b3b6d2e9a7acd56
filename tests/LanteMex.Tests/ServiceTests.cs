/*
 * Tests the background service's message protocol and the data tasks around it. A ServiceManager
 * is bound lazily on the first Send, and each message carries a Bundle holding one int under an
 * ExtraKeys name. Every reply is recorded by Receiver, which WaitFor polls. Each test builds its
 * feeds against its own LocalServer, which already serves the image, so requested paths can be
 * checked in server.Requests. Dispose unbinds before the server and the device go away. The task
 * tests call ArticleDataOptimizeTask, AppUpgradeTask and GetDisplayTemplate directly, with no
 * messages.
 */
using Android.App;
using Android.OS;
using LanteMex.Core.Dal.Model;
using LanteMex.Src.Base;
using LanteMex.Src.Base.Interfaces;
using LanteMex.Src.Support.Tasks;
using LanteMex.Src.Support.Utils;
using LanteMex.Src.SystemComponent.Services;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using Xunit;
using Codes = LanteMex.Src.SystemComponent.Services.ResourceService.MessageCodes;

namespace LanteMex.Tests
{
    /// <summary>
    /// The service protocol through a bound Messenger (as ServiceManager does it) against pages served
    /// from 127.0.0.1, and the data tasks around it.
    /// </summary>
    public class ServiceTests : DeviceTest
    {
        /// <summary>
        /// Fixed bytes served as the image; stored thumbnails and media are compared with them byte
        /// for byte.
        /// </summary>
        static readonly byte[] Png = { 0x89, 0x50, 0x4E, 0x47, 1, 2, 3, 4 };
        readonly LocalServer server = new LocalServer();
        readonly Receiver receiver = new Receiver();
        /// <summary>
        /// Stays null until the first Send, so tests that never message the service never bind.
        /// </summary>
        ServiceManager manager;

        public ServiceTests()
        {
            server.Add("/img.png", "image/png", Png);
        }

        public override void Dispose()
        {
            // Null-conditional because not every test binds; unbinding comes before the server and
            // the device are disposed.
            manager?.DoUnbindService();
            server.Dispose();
            base.Dispose();
        }

        [Fact]
        public void LoadData_StoresArticlesPagesThumbnailsAndMedia()
        {
            server.Add("/a1", "text/html", Page("<div class='story'><p>Story one.</p><img src='" + server.Url + "img.png'/></div><div class='other'><p>Other.</p></div>"));
            // Ninety characters of text in a plain div, which no digester targets and SmartDigest
            // must keep.
            server.Add("/b1", "text/html", Page("<div><p>" + new string('x', 90) + "</p></div>"));
            server.Add("/feed1.xml", "application/xml", Rss(Item("A1", "/a1", ""), Item("A2", "/a2", "<enclosure url='" + server.Url + "v.mp4' type='video/mp4' length='1'/>")));
            server.Add("/feed2.xml", "application/xml", Rss(Item("B1", "/b1", "<enclosure url='" + server.Url + "img.png' type='image/png' length='1'/>")));
            server.Add("/feed3.xml", "application/xml", Rss(Item("C1", "/c1", "")));
            // Digesters apply in order: the first (own agent) finds nothing, the second (no agent) wins.
            AddFeed("/feed1.xml", false, Digester(9001, "Agent/1", "//div[@class='missing']"),
                Digester(9002, "", "//div[@class='story']/p", "//div[@class='story']/img/@src"), Digester(9003, "", "//div[@class='other']/p"));
            // feed2 has SmartDigest and no digesters, while feed3 has neither, so its article
            // keeps the feed's own text and its page is never requested.
            AddFeed("/feed2.xml", true);
            AddFeed("/feed3.xml", false);

            // Feed id -1 asks for every active feed.
            Send(Codes.LoadData, -1, ResourceService.ExtraKeys.FeedId);
            // On failure, the message lists every code received so far.
            Assert.True(WaitFor(() => receiver.Has(Codes.FullLoadComplete)), string.Join(",", receiver.All));
            // One FeedLoaded arrives for each of the three active feeds.
            Assert.Equal(3, receiver.All.Count(c => c == Codes.FeedLoaded));

            var a1 = Article("A1");
            Assert.True(a1.IsHtmlDownloaded);
            // Digester 9002's content XPath keeps only the story paragraph, and its image XPath
            // gives the thumbnail URL.
            Assert.Equal("<p>Story one.</p>", Html(a1));
            Assert.Equal(server.Url + "img.png", a1.ThumbnailUrl);
            Assert.Equal(Png, File.ReadAllBytes(a1.LocalThumbnailUrl));
            // Video is neither digested nor downloaded.
            var a2 = Article("A2");
            Assert.True(a2.IsVideoContent);
            Assert.False(a2.IsMediaContentDownloaded);
            Assert.DoesNotContain("/v.mp4", server.Requests);
            // No digesters: SmartDigest when the feed asks for it, else the feed's own text.
            var b1 = Article("B1");
            Assert.Contains(new string('x', 90), Html(b1));
            Assert.Equal(server.Url + "img.png", b1.MediaContentUrl);
            Assert.Equal(Png, File.ReadAllBytes(b1.LocalMediaContentUrl));
            // An image enclosure serves as both media and thumbnail, so both local paths point at
            // the one stored file.
            Assert.Equal(b1.LocalMediaContentUrl, b1.LocalThumbnailUrl);
            // C1 is marked downloaded even though its page is never requested.
            Assert.True(Article("C1").IsHtmlDownloaded);
            Assert.DoesNotContain("/c1", server.Requests);
        }

        [Fact]
        public void LoadData_UnknownFeedEndsTheLoadAndNoFeedIdLoadsEveryFeed()
        {
            server.Add("/feed1.xml", "application/xml", Rss(Item("A1", "/a1", "")));
            AddFeed("/feed1.xml", false);

            // Feed 999 does not exist, yet the load still ends with FullLoadComplete.
            Send(Codes.LoadData, 999, ResourceService.ExtraKeys.FeedId);
            Assert.True(WaitFor(() => receiver.Has(Codes.FullLoadComplete)));
            // Sending no bundle at all loads every feed, the same as -1.
            Send(Codes.LoadData, null);
            Assert.True(WaitFor(() => receiver.Has(Codes.FeedLoaded)), string.Join(",", receiver.All));
        }

        [Fact]
        public void Rebind_QueuesSendsUntilTheNewServiceConnects()
        {
            // This first Send also binds the manager.
            Send(Codes.StopDataLoad, null);
            Assert.True(WaitFor(() => receiver.Has(Codes.FullLoadComplete)));
            // With the main screen gone too, the service stops once this client unbinds.
            Run("back");
            manager.DoUnbindService();
            // The wait gives the service time to stop before the rebind.
            Run("wait 0.2");

            manager.DoBindService();
            // Sent right after the rebind; it must be held until the new connection is up and then
            // delivered, which shows as a second FullLoadComplete.
            Send(Codes.StopDataLoad, null);
            Assert.True(WaitFor(() => receiver.All.Count(c => c == Codes.FullLoadComplete) == 2), string.Join(",", receiver.All));
        }

        [Fact]
        public void LoadFeedContentAndThumb_ReportTheRequestedArticle()
        {
            server.Add("/a1", "text/html", Page("<div class='story'><p>Story one.</p></div>"));
            // A regex pattern first, with the same agent: the XPath one reads the page it fetched.
            var regex = Digester(9001, "", "Story (.*)");
            regex.DigestMethod = WebPageDigester.DigestMethods.Regex;
            int feedId = AddFeed("/none.xml", false, regex, Digester(9002, "", "//div[@class='story']/p"));
            var item = AddArticle(feedId, "A1", DateTime.Now, thumbnailUrl: server.Url + "img.png");

            Send(Codes.LoadFeedContent, item.Id);
            Send(Codes.LoadThumb, item.Id);
            // Replies carry ItemId, so Has confirms that each reply is for this article.
            Assert.True(WaitFor(() => receiver.Has(Codes.FeedContentLoaded, item.Id) && receiver.Has(Codes.ThumbLoaded, item.Id)));

            var stored = Article("A1");
            Assert.True(stored.IsHtmlDownloaded);
            // The stored page is the XPath result, so the regex digester's match is not what is
            // kept.
            Assert.Equal("<p>Story one.</p>", Html(stored));
            Assert.Equal(Png, File.ReadAllBytes(stored.LocalThumbnailUrl));
        }

        [Fact]
        public void StopDataLoad_WhenIdleCompletesAtOnce()
        {
            // With no load running, the stop is answered with FullLoadComplete at once.
            Send(Codes.StopDataLoad, null);
            Assert.True(WaitFor(() => receiver.Has(Codes.FullLoadComplete)));
        }

        [Fact]
        public void Cleanup_RemovesExpiredArticlesWithTheirFiles()
        {
            int feedId = AddFeed("/none.xml", false);
            // AddFeed gives every feed an ArticleLifeTime of 2, so a 5-day-old article is expired
            // unless it is a favourite.
            var old = AddArticle(feedId, "Old", DateTime.Now.AddDays(-5), withFiles: true);
            var favourite = AddArticle(feedId, "Favourite", DateTime.Now.AddDays(-5), favourite: true);
            var fresh = AddArticle(feedId, "Fresh", DateTime.Now, withFiles: true);
            // One second earlier than now, so that a stored archive time taken during the task
            // still passes the check.
            var before = DateTime.Now.AddSeconds(-1);

            ArticleDataOptimizeTask.PerformTask();

            Assert.Equal(new[] { "Favourite", "Fresh" }, Articles().Select(a => a.Title).OrderBy(t => t));
            Assert.False(File.Exists(MediaUtils.GetFeedContentHtmlFileName(old)));
            Assert.False(File.Exists(old.LocalThumbnailUrl));
            Assert.True(File.Exists(MediaUtils.GetFeedContentHtmlFileName(fresh)));
            Assert.True(File.Exists(fresh.LocalThumbnailUrl));
            // The task ran to its end.
            Assert.True(GlobalContext.Instance.AppSettings.PrefLastArchiveTime >= before);
        }

        [Fact]
        public void Upgrade_GivesFeedsWithoutAnyDigesterSmartDigest()
        {
            // Checked first because the test needs the app past its first launch before the
            // upgrade task runs.
            Assert.False(GlobalContext.Instance.AppSettings.PrefFirstLaunch);
            int feedId = AddFeed("/a.xml", false);

            AppUpgradeTask.PerformTask();

            Assert.True(Db(db => db.Get<Feed>(feedId)).SmartDigest);
        }

        [Fact]
        public void DisplayTemplate_UserTemplateIsReadFromTheAppFolder()
        {
            File.WriteAllText(Path.Combine(GlobalContext.Instance.UserTemplateFolder, "mine.html"), "mine");

            // A path under /user_template/ resolves to a file in UserTemplateFolder.
            Assert.Equal("mine", MediaUtils.GetDisplayTemplate(Application.Context, "/user_template/mine.html").ToString());
        }

        #region Helpers

        /// <summary>
        /// A null value sends the message with no bundle; the key defaults to ItemId.
        /// </summary>
        private void Send(Codes code, int? value, ResourceService.ExtraKeys key = ResourceService.ExtraKeys.ItemId)
        {
            if (manager == null)
            {
                manager = new ServiceManager(Application.Context, receiver);
                manager.DoBindService();
            }
            Bundle bundle = null;
            if (value != null)
            {
                bundle = new Bundle();
                bundle.PutInt(key.ToString(), value.Value);
            }
            manager.SendMessageToService(code, bundle);
        }

        private static List<FeedContent> Articles() => Db(db => db.Table<FeedContent>().ToList());

        private static FeedContent Article(string title) => Articles().Single(a => a.Title == title);

        private static string Html(FeedContent article) => File.ReadAllText(MediaUtils.GetFeedContentHtmlFileName(article));

        /// <summary>
        /// XPath by default; the Id is set by hand so the stored digester order can be checked by
        /// id.
        /// </summary>
        private static WebPageDigester Digester(int id, string userAgent, string content, string image = null) => new WebPageDigester
        {
            Id = id, Name = "d" + id, UserAgent = userAgent, ContentPattern = content, ImageUrlPattern = image,
            DigestMethod = WebPageDigester.DigestMethods.XPath, DigesterType = WebPageDigester.DigesterTypes.Digester
        };

        /// <summary>Saves an active feed served at path, with its digesters in the given order.</summary>
        private int AddFeed(string path, bool smartDigest, params WebPageDigester[] digesters) => AddFeed(new Feed
        {
            Name = path, Url = server.Url.TrimEnd('/') + path, SmartDigest = smartDigest, DownloadLimit = -1, ArticleLifeTime = 2
        }, "Tests", digesters);

        /// <summary>
        /// With withFiles, the base AddArticle also stores a page and the image bytes; otherwise
        /// only the row is stored.
        /// </summary>
        private FeedContent AddArticle(int feedId, string title, DateTime created, bool favourite = false, bool withFiles = false, string thumbnailUrl = null)
        {
            var item = new FeedContent
            {
                FeedId = feedId, Title = title, Link = server.Url + title.ToLower(), CreatedDate = created, PublishDate = created,
                IsFavorite = favourite, ThumbnailUrl = thumbnailUrl, IsMediaContentDownloaded = true
            };
            return withFiles ? AddArticle(item, "<p>" + title + "</p>", Png) : AddArticle(item);
        }

        private static byte[] Page(string body) => Encoding.UTF8.GetBytes("<html><body>" + body + "</body></html>");

        /// <summary>
        /// pubDate is the current time minus the title's length in minutes, so items with longer
        /// titles are older: "A1" is two minutes old.
        /// </summary>
        private string Item(string title, string path, string extra) =>
            $"<item><title>{title}</title><link>{server.Url.TrimEnd('/')}{path}</link><description>Text of {title}</description>" +
            $"<pubDate>{DateTime.UtcNow.AddMinutes(-title.Length).ToString("r")}</pubDate>{extra}</item>";

        private static byte[] Rss(params string[] items) =>
            Encoding.UTF8.GetBytes("<?xml version=\"1.0\"?><rss version=\"2.0\"><channel><title>T</title>" + string.Concat(items) + "</channel></rss>");

        private class Receiver : MessageReceiver
        {
            /// <summary>
            /// Each reply's code with its ItemId; GetInt gives 0 when the key is absent, and the
            /// null-conditional gives 0 when there is no data at all.
            /// </summary>
            private readonly List<(Codes Code, int ItemId)> got = new List<(Codes, int)>();

            public void HandleMessage(Message msg)
            {
                // Locked because HandleMessage and the test's readers may run on different
                // threads.
                lock (got) got.Add(((Codes)msg.What, msg.Data?.GetInt(ResourceService.ExtraKeys.ItemId.ToString()) ?? 0));
            }

            public List<Codes> All { get { lock (got) return got.Select(m => m.Code).ToList(); } }

            /// <summary>
            /// A negative itemId, the default, matches a reply for any item.
            /// </summary>
            public bool Has(Codes code, int itemId = -1)
            {
                lock (got) return got.Any(m => m.Code == code && (itemId < 0 || m.ItemId == itemId));
            }
        }

        #endregion
    }
}
