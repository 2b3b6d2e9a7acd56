using LanteMex.Core.Dal.Model;

namespace LanteMex.Src.Support.Tasks
{
    public partial class AppUpgradeTask
    {
        /// <summary>
        /// Feeds kept from a version without digesters have no FeedAndDigesters rows at all, so
        /// only their feed text would be stored; they get SmartDigest so their pages are digested.
        /// A fresh database has no feeds yet and is left as it is.
        /// </summary>
        static void UpgradeFromNonDigestVersion(SQLite.SQLiteConnection db)
        {
            if (db.Table<FeedAndDigester>().Count() == 0)
            {
                db.Execute("UPDATE Feeds SET SmartDigest = 1");
            }
        }
    }
}
