/*
 * Screen tests for the digester list with its detail screen and for the settings screen. Each test
 * starts with OpenMain, drives the menus through Run command strings, and checks both the screen
 * text and the rows read through Db. A digester's list row is found by its index in Rows(), which
 * reads the table in stored order. The list must therefore show digesters in that same order for
 * the row commands to hit the intended digester.
 */
using System.Collections.Generic;
using System.Linq;
using LanteMex.Core.Dal.Model;
using LanteMex.Src.Base;
using Xunit;

namespace LanteMex.Tests
{
    /// <summary>
    /// The digester list with its detail screen, and the settings screen, driven from the main screen's menu.
    /// </summary>
    public class DigesterAndSettingsTests : DeviceTest
    {
        [Fact]
        public void Digesters_AddEditAndDeleteFromTheList()
        {
            OpenMain();
            // Spinners are picked by position: user agent 2 and encoding 1 are stored as the
            // values asserted below; the final wait gives the save time to land before the table
            // is read.
            Run("menu menu_digester", "menu menu_newfeed", "type fd_edittext_name Mine", "type fd_edittext_description First",
                "pick fd_spinner_user_agent 2", "type fd_edittext_content_pattern //div[@id='story']", "pick fd_spinner_encoding 1",
                "menu menuitem_save", "wait 0.6");
            // Single fails on zero or several matches, so the save inserted exactly one row.
            WebPageDigester added = Db(c => c.Table<WebPageDigester>().Where(d => d.Name == "Mine").Single());
            Assert.Equal(WebPageDigester.DigesterTypes.Digester, added.DigesterType);
            Assert.StartsWith("Mozilla/5.0 (Linux; U; Android", added.UserAgent);
            Assert.Equal("//div[@id='story']", added.ContentPattern);
            Assert.Equal("gb2312", added.Encoding);

            // The row index is looked up after the save, so it matches the list as it now stands.
            int row = Rows().FindIndex(d => d.Id == added.Id);
            string screen = Run("row android:list " + row, "type fd_edittext_description Second", "pick fd_spinner_encoding 0",
                "menu menuitem_save", "screen");
            Assert.Contains("Mine | Second", screen);
            // Encoding position 0 is stored as an empty string, not null.
            Assert.Equal("", Db(c => c.Get<WebPageDigester>(added.Id)).Encoding);

            // A feed link to the new digester is added so the delete below can be shown to remove
            // it too; menu id 10 is the context menu's delete entry.
            Db(c => c.Insert(new FeedAndDigester { FeedId = 1, WebPageDigesterId = added.Id, Sequence = 1 }));
            // The list shows the change at once.
            screen = Run("hold android:list " + row, "menu 10", "dialog positive", "screen");
            Assert.DoesNotContain("Mine", screen);
            Assert.Equal(0, Db(c => c.Table<WebPageDigester>().Where(d => d.Id == added.Id).Count()));
            // The link table ends empty, so deleting a digester also deletes its FeedAndDigester
            // rows.
            Assert.Equal(0, Db(c => c.Table<FeedAndDigester>().Count()));
        }

        [Fact]
        public void Digesters_SystemDeleteRefusedAndDefaultOpensWithoutSave()
        {
            OpenMain();
            List<WebPageDigester> rows = Rows();
            int system = rows.FindIndex(d => d.DigesterType == WebPageDigester.DigesterTypes.System);
            // An edited system digester stays a system one.
            string output = Run("menu menu_digester", "row android:list " + system, "type fd_edittext_description Mine",
                "menu menuitem_save", "hold android:list " + system, "menu 10", "dialog positive");
            // The refusal text is shown and the row count is unchanged, so a System digester
            // survives both the edit and the delete.
            Assert.Contains(GlobalContext.Instance.GetString(Resource.String.system_feeds_cannot_modified), output);
            Assert.Equal(rows.Count, Rows().Count);

            // A Default digester opens read-only: its screen has no save item, which the run
            // output reports as missing.
            int shipped = rows.FindIndex(d => d.DigesterType == WebPageDigester.DigesterTypes.Default);
            output = Run("row android:list " + shipped, "menu menuitem_save");
            Assert.Contains("no menu item menuitem_save", output);
        }

        [Fact]
        public void Settings_SummariesFollowTypedValuesAndValuesAreStored()
        {
            OpenMain();
            string screen = Run("menu menu_settings", "screen");
            // Before anything is typed, the e-mail preference shows its stock summary text.
            Assert.Contains(GlobalContext.Instance.GetString(Resource.String.PrefKindleEmailSummary), screen);

            // Each typed value is appended to its summary after a dash, except the password, which
            // never appears as typed.
            screen = Run("type kindle_email reader@example.com", "type smtp_host 127.0.0.1", "type smtp_port 2525",
                "type smtp_username me", "type smtp_password secret", "screen");
            Assert.Contains("— reader@example.com", screen);
            Assert.Contains("— 127.0.0.1", screen);
            Assert.Contains("— me", screen);
            Assert.DoesNotContain("secret", screen);

            AppSettings settings = GlobalContext.Instance.AppSettings;
            Assert.Equal("reader@example.com", settings.PrefKindleEmail);
            // The port is stored as an int, parsed from the typed text.
            Assert.Equal(2525, settings.PrefSmtpPort);
            Assert.Equal("secret", settings.PrefSmtpPassword);

            // Reopening builds the summaries from stored values, and the stored password is shown
            // masked with asterisks.
            screen = Run("back", "menu menu_settings", "screen");
            Assert.Contains("— 2525", screen);
            Assert.Contains("— *********", screen);
        }

        private static List<WebPageDigester> Rows()
        {
            // Read in table order, since the tests use these indexes as list rows.
            return Db(c => c.Table<WebPageDigester>().ToList());
        }
    }
}
