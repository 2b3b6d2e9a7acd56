using LanteMex.Core.Dal.Model;

namespace LanteMex.Src.Support.Database {
	public class FeedCategoryDb {
		/// <summary>
		/// The category with that name, or null. Uses the shared connection, so it can run inside
		/// the caller's transaction.
		/// </summary>
		public static FeedCategory GetFeedCategoryByName(string name) {
			var conn = DatabaseHelper.OpenConnection();
			try {
				return conn.FindWithQuery<FeedCategory>("SELECT * FROM FeedCategories WHERE Name = ?", name);
			} finally {
				DatabaseHelper.CloseConnection();
			}
		}
	}
}
