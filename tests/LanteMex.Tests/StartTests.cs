/*
 * These tests drive a simulated device through text commands such as "screen", "dialog positive",
 * "menu ...", "alarm" and "offline on", then assert on the returned screen text, on database rows
 * read through Db, and on the paths the LocalServer recorded. The first two tests boot separate
 * Device objects on one shared root folder to model two starts on the same storage. The other
 * tests use the inherited device through OpenMain and Run. Anything that finishes in the
 * background is polled with WaitFor or given explicit "wait" commands.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using Android.App;
using LanteMex.Core.Dal.Model;
using LanteMex.Src.Base;
using LanteMex.Src.UI.Activities;
using Xunit;

namespace LanteMex.Tests
{
    /// <summary>
    /// Start (first launch and a second start on the same storage), the background refresh by alarm
    /// with its clean-up, and the refresh's stop and offline paths from the main screen.
    /// </summary>
    public class StartTests : DeviceTest
    {
        [Fact]
        public void Start_FirstLaunchAsksPermissionAndSeedsThenSecondStartSkipsTheUpgrade()
        {
            // Inside this test's device root, so Dispose removes it.
            string root = Path.Combine(Android.OS.Environment.ExternalStorageDirectory.Path, "phone");
            var phone = new Device(root);
            phone.Boot();
            string splash = phone.Run("screen");
            Assert.Contains("mVersionText (TextView): Version 1.0 Build 1", splash);
            Assert.Contains("android.permission.WRITE_EXTERNAL_STORAGE", splash);

            // Accepting the dialog grants the storage permission and lets start-up seed the data,
            // which shows up as four Technology digesters.
            string main = phone.Run("dialog positive") + MainScreen(phone);
            Assert.Contains("== MainActivity", main);
            Assert.Contains("Technology | Technology 4", main);
            Assert.True(Directory.Exists(GlobalContext.Instance.ArchiveFolder));
            Assert.Equal(4, Db(db => db.Table<WebPageDigester>().Count()));
            // Removing one seeded row makes a repeated seed visible: the count should go from 4 to
            // 3 and stay at 3 after the second start.
            Db(db => db.Execute("DELETE FROM WebPageDigesters WHERE Id = ?", 1));

            // A new Device on the same root keeps the earlier storage, so the granted permission
            // and the seeded data carry over.
            var again = new Device(root);
            again.Boot();
            string second = MainScreen(again);
            Assert.DoesNotContain("dialog:", second);
            Assert.Contains("== MainActivity", second);
            // An upgrade would have imported the deleted digester again.
            Assert.Equal(3, Db(db => db.Table<WebPageDigester>().Count()));
        }

        [Fact]
        public void Start_AfterADenialAsksAgainOnTheNextStart()
        {
            string root = Path.Combine(Android.OS.Environment.ExternalStorageDirectory.Path, "phone");
            var phone = new Device(root);
            phone.Boot();
            phone.Run("dialog negative");

            var again = new Device(root);
            again.Boot();
            // The rationale first, then the permission dialog again.
            string output = again.Run("dialog positive") + again.Run("dialog positive") + MainScreen(again);
            Assert.Contains("== MainActivity", output);
        }

        [Fact]
        public void Alarm_WithNoScreenBoundRefreshesThenCleansUpOldArticles()
        {
            using (var server = new LocalServer())
            {
                server.Add("/feed.xml", "application/rss+xml", Rss(server, 1));
                int feedId = AddFeed("Local", "Tests", server.Url + "feed.xml");
                // The article dated five days back should be gone once the alarm's refresh and
                // clean-up have run, leaving only the feed's fresh "Story 1".
                AddArticle(new FeedContent { FeedId = feedId, Title = "Old", Link = server.Url + "old", CreatedDate = DateTime.Now.AddDays(-5) }, "<p>old</p>");
                // One second of slack, so that an archive time stamped within the same clock tick
                // still counts as not earlier than before.
                DateTime before = DateTime.Now.AddSeconds(-1);
                OpenMain();

                // Going back leaves no main screen bound when the alarm is delivered.
                Run("back");
                Assert.Contains("[alarm] 1 alarm(s) delivered", Run("alarm"));

                Assert.True(WaitFor(() => GlobalContext.Instance.AppSettings.PrefLastArchiveTime >= before));
                Assert.Equal(new[] { "Story 1" }, Db(db => db.Table<FeedContent>().ToList().Select(x => x.Title).ToArray()));
            }
        }

        [Fact]
        public void StopRefresh_FromTheMenuSkipsTheRestAndCompletesOnce()
        {
            using (var server = new LocalServer())
            {
                server.Delay("/a", 1500);
                server.Add("/feed.xml", "application/rss+xml", Rss(server, 12));
                byte[] page = Encoding.UTF8.GetBytes("<html><body><p>" + new string('x', 90) + "</p></body></html>");
                for (int i = 1; i <= 12; i++)
                {
                    server.Add("/a" + i, "text/html", page);
                }
                AddFeed(new Feed { Name = "Slow", Url = server.Url + "feed.xml", SmartDigest = true, DownloadLimit = -1 }, "Tests");
                OpenMain();

                Run("menu menu_refreshFeeds");
                Assert.True(WaitFor(() => server.Requests.Any(p => p.StartsWith("/a"))));
                // The second menu_refreshFeeds press acts as stop, and the final "menu" dumps the
                // menu to check that the item has returned to "Refresh".
                string output = Run("menu menu_refreshFeeds", "wait 3", "menu");

                string done = Application.Context.GetString(Resource.String.msg_refresh_complete);
                // Split gives one more piece than there are matches, so a single completion
                // message gives 2 - 1 = 1.
                Assert.Equal(1, output.Split(done).Length - 1);
                Assert.Contains("menu_refreshFeeds: Refresh", output);
                Assert.True(server.Requests.Count(p => p.StartsWith("/a")) < 12);
            }
        }

        [Fact]
        public void StopRefresh_WhileTheFeedIsReadThenRefreshAgainReadsItOnce()
        {
            using (var server = new LocalServer())
            {
                server.Delay("/feed.xml", 1500);
                server.Add("/feed.xml", "application/rss+xml", Rss(server, 1));
                AddFeed("Slow", "Tests", server.Url + "feed.xml");
                OpenMain();

                Run("menu menu_refreshFeeds");
                Assert.True(WaitFor(() => server.Requests.Contains("/feed.xml")));
                // Stopped and refreshed again while the first read of the feed is still running.
                Run("menu menu_refreshFeeds", "wait 0.2", "menu menu_refreshFeeds", "wait 3");

                // The stop and the second refresh both came while the delayed first read was
                // pending, yet the server logged only one feed request.
                Assert.Equal(1, server.Requests.Count(p => p == "/feed.xml"));
                Assert.Contains("Story 1", Run("screen"));
            }
        }

        [Fact]
        public void Refresh_OfflineReportsNoNetwork()
        {
            AddFeed("Local", "Tests", "http://127.0.0.1:9/feed.xml");
            OpenMain();

            // With the device offline, the refresh should report the network error and then return
            // the menu item to "Refresh".
            string output = Run("offline on", "menu menu_refreshFeeds", "wait 0.5", "menu");

            Assert.Contains(Application.Context.GetString(Resource.String.network_error), output);
            Assert.Contains("menu_refreshFeeds: Refresh", output);
        }

        // Pumps phone until the splash has handed over to the main screen (longer on a busy machine); returns "screen".
        private static string MainScreen(Device phone)
        {
            // At most 20 waits of 0.5 s, about 10 s in all; the screen is returned even on
            // timeout, so the test's own assertion reports the failure.
            for (int i = 0; i < 20 && !(phone.CurrentActivity is MainActivity); i++)
            {
                phone.Run("wait 0.5");
            }
            return phone.Run("screen");
        }

        /// <summary>
        /// Item i links to server.Url plus "a" and i and carries a pubDate i minutes before now in
        /// RFC 1123 form, so Story 1 is the newest; with items = 2 the links are a1 and a2.
        /// </summary>
        private static byte[] Rss(LocalServer server, int items) => Encoding.UTF8.GetBytes("<rss version=\"2.0\"><channel><title>T</title>"
            + string.Concat(Enumerable.Range(1, items).Select(i => $"<item><title>Story {i}</title><link>{server.Url}a{i}</link><pubDate>{DateTime.UtcNow.AddMinutes(-i):r}</pubDate></item>"))
            + "</channel></rss>");
    }
}
