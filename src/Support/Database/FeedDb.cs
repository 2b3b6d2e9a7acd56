/*
 * Saves a feed on the shared connection inside one transaction, first turning an optional category
 * name into an id and creating the category when none exists.
 */
using LanteMex.Core.Common;
using LanteMex.Core.Dal.Model;
using SQLite;
using System;

namespace LanteMex.Src.Support.Database {
	public class FeedDb {
		public static CallResult AddOrReplace(Feed feed, string categoryName = "") {
			var result = new CallResult();
			var conn = DatabaseHelper.OpenConnection();
			try {

				conn.BeginTransaction();

				// An empty name leaves the feed's CategoryId as the caller set it.
				if(!String.IsNullOrEmpty(categoryName)) {
					var category = FeedCategoryDb.GetFeedCategoryByName(categoryName);
					int catId = 0;
					if (category == null) {
						category = new FeedCategory();
						category.Name = categoryName;
						conn.Insert(category);
						// sqlite-net fills in the generated Id on the object during Insert.
						catId = category.Id;
					} else {
						catId = category.Id;
					}
					feed.CategoryId = catId;
				}

				feed.IsActive = true;

				// An Id above 0 updates the existing row, and any other Id inserts a new row that
				// receives its id.
				if (feed.Id > 0) {
					conn.Update(feed);
				}else {
					conn.Insert(feed);
				}

				conn.Commit();

				result.Result = feed.Id;
			}catch(Exception ex) {
				// The rollback also undoes a category inserted in this call. CloseConnection runs
				// in finally so the shared count stays balanced.
				conn.Rollback();
				AppLogger.LogError("Add Feed", ex);
				result.Success = false;
				result.Errormessage = AppUtils.GetErrorMessage(ex);
			}finally {
				DatabaseHelper.CloseConnection();
			}

			return result;
		}
	}
}
