/*
 * Screen tests for adding a feed by URL, editing an existing feed, and subscribing from the
 * recommended list. Each test drives the device from the main screen and then reads the stored
 * Feed, FeedCategory and FeedAndDigester rows through Db to check what the screens saved.
 */
using System.Linq;
using LanteMex.Core.Dal.Model;
using LanteMex.Src.Base;
using LanteMex.Src.UI.Fragments;
using Xunit;

namespace LanteMex.Tests
{
    /// <summary>
    /// Adding and editing a feed, and the recommended feeds, driven through the device from the main screen's menus.
    /// </summary>
    public class FeedScreensTests : DeviceTest
    {
        [Fact]
        public void AddFeed_EmptyNameRefusedThenSaveWithNewCategoryAndTemplate()
        {
            OpenMain();
            // Saving with no name shows the FeedNameNull message and stores nothing.
            string output = Run("menu menu_add_feed_by_url", "type urlEditText http://127.0.0.1:9/f.xml",
                "menu action_save_feed_detail", "dialog positive");
            Assert.Contains(GlobalContext.Instance.GetString(Resource.String.FeedNameNull), output);
            Assert.Equal(0, Db(c => c.Table<Feed>().Count()));

            // A new category is named in its dialog, the first template is chosen, and both
            // spinners are picked by position.
            string screen = Run("type nameEditText Local", "tap btnAddCategory", "type dialog Mine", "dialog positive",
                "tap selectTemplateButton", "dialog 0", "pick downloadLimitSpinner 2", "pick articleLifeTimeSpinner 0",
                "tap chkSmartDigest", "menu action_save_feed_detail", "screen");

            Assert.Contains("Mine | Local", screen);
            Feed feed = Db(c => c.Table<Feed>().Single());
            Assert.Equal("Mine", Db(c => c.Get<FeedCategory>(feed.CategoryId)).Name);
            Assert.Equal("article_template.html", feed.TemplateFile);
            // Download position 2 is stored as 20 and lifetime position 0 as -1, so the spinners
            // map positions to values rather than storing the index.
            Assert.Equal(20, feed.DownloadLimit);
            Assert.Equal(-1, feed.ArticleLifeTime);
            Assert.True(feed.SmartDigest);
        }

        [Fact]
        public void EditFeed_ShowsStoredValuesAndUpdatesTheSameFeed()
        {
            int id = AddFeed(new Feed { Name = "Old", Url = "http://127.0.0.1:9/o.xml", DownloadLimit = 50, ArticleLifeTime = 5 }, "Tech");
            OpenMain();

            // The edit screen opens from the feed's context menu, and the spinners show the stored
            // 50 and 5 by value.
            string screen = Run("hold feedList 0", "menu " + FeedListFragment.CONTEXTMENU_EDIT_ID, "screen");
            Assert.Contains("downloadLimitSpinner (Spinner): 50", screen);
            Assert.Contains("articleLifeTimeSpinner (Spinner): 5", screen);
            Run("type nameEditText Renamed", "menu action_save_feed_detail");

            Feed feed = Db(c => c.Table<Feed>().Single());
            // The same id shows the edit updated the existing row instead of inserting a copy; the
            // untouched limit keeps its value.
            Assert.Equal(id, feed.Id);
            Assert.Equal("Renamed", feed.Name);
            Assert.Equal(50, feed.DownloadLimit);
        }

        [Fact]
        public void RecommendedFeeds_TickedFeedsSavedOnBackWithTheirDigesters()
        {
            OpenMain();
            // The second feed's box is tapped twice and ends unticked, which is why "Science 2" is
            // absent below.
            Run("menu menu_add_feed_recommend", "row list_view_recommended_feed_categories 2", "wait 0.3",
                "tap list_view_recommended_feeds 0 checkbox_recommended_feed",
                "tap list_view_recommended_feeds 1 checkbox_recommended_feed",
                "tap list_view_recommended_feeds 1 checkbox_recommended_feed", "screen",
                // The grid shows the next category's feeds at once.
                "row list_view_recommended_feed_categories 3", "tap list_view_recommended_feeds 0 checkbox_recommended_feed");
            // Going back saves the feeds ticked in both categories together.
            string screen = Run("back", "screen");

            Assert.Contains("Science | Science 1", screen);
            Assert.Contains("Blogs | Blogs 1", screen);
            Assert.DoesNotContain("Science 2", screen);
            Assert.Equal(2, Db(c => c.Table<Feed>().Count()));
            Feed feed = Db(c => c.Table<Feed>().Single(x => x.Name == "Science 1"));
            // A recommended feed comes with its digester link, here to digester id 3.
            Assert.Equal(3, Db(c => c.Table<FeedAndDigester>().Single(x => x.FeedId == feed.Id)).WebPageDigesterId);
        }
    }
}
