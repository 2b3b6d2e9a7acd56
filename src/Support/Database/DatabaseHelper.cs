/*
 * Shares one process-wide SQLite connection through a reference count, creates the schema when the
 * database file is missing, and wipes stored data on request. OpenConnection and CloseConnection
 * must be called in pairs, as FeedDb does in try/finally. The connection opens on the first
 * outstanding open and closes when the last one is released. ClearData uses its own short-lived
 * connections instead of the shared one.
 */
using Java.IO;
using LanteMex.Core.Common;
using LanteMex.Core.Common.Db;
using LanteMex.Core.Dal.Model;
using LanteMex.Src.Base;
using LanteMex.Src.Support.Utils;
using NLog;
using SQLite;
using System;
using System.IO;
using System.Linq;
using System.Threading;

namespace LanteMex.Src.Support.Database {
	/// <summary>
	/// Used for creating the database if it doesn't exist
	/// </summary>
	public class DatabaseHelper : ISQLite {
		public static SQLiteConnection connection;

		public static bool isConnectionOpened = false;
		/// <summary>
		/// This counts outstanding opens. For example, open, open, close, close moves it through 1,
		/// 2, 1, 0: the connection is created at the first step and closed at the last. An
		/// unmatched close leaves the count negative, so the next open never reaches 1 and returns
		/// the old connection object.
		/// </summary>
		protected static int openCounter = 0;

		/// <summary>
		/// These are lifetime totals, and a close also requires them to be equal before disposing.
		/// </summary>
		protected static long openedConnections = 0;
		protected static long closedConnections = 0;

		/// <summary>
		/// Use this method to open db connection. Must close connection when finish using. DO NOT Forget to close when finish
		/// use.
		/// </summary>
		/// <returns></returns>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public static SQLiteConnection OpenConnection() {
			// Synchronized on a static method locks the type, so opens and closes do not
			// interleave. A missing file gets its tables created before the shared connection is
			// opened.
			if (!System.IO.File.Exists(GlobalContext.Instance.DatabaseFile))
				DatabaseHelper.CheckAndCreateTables();

			Interlocked.Increment(ref openCounter);
			Interlocked.Increment(ref openedConnections);
			if (openCounter == 1) {
				connection = new SQLiteConnection(GlobalContext.Instance.DatabaseFile);
				isConnectionOpened = true;
			}

			return connection;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public static void CloseConnection() {
			Interlocked.Decrement(ref openCounter);
			Interlocked.Increment(ref closedConnections);

			if (openCounter ==0 && closedConnections == openedConnections) {
				connection.Close();
				connection.Dispose();
				isConnectionOpened = false;
			}
		}

		public static void CheckAndCreateTables() {
			// This uses a separate connection, which creates the file if it is absent. CreateTable
			// adds each table only when it is missing.
			using (SQLiteConnection conn = new SQLiteConnection(GlobalContext.Instance.DatabaseFile)) {
				conn.CreateTable<Feed>();
				conn.CreateTable<FeedAndDigester>();
				conn.CreateTable<FeedCategory>();
				conn.CreateTable<FeedContent>();
				conn.CreateTable<WebPageDigester>();
			}
		}

		public static CallResult ClearData(bool feedContentOnly) {
			var result = new CallResult();

			try {
				using (var conn = new SQLiteConnection(GlobalContext.Instance.DatabaseFile)) {
					conn.DeleteAll<FeedContent>();
					// Feed rows survive in content-only mode, so their load markers are reset to
					// 0.
					conn.Execute("UPDATE Feeds SET LastFeedPublishDate=0, LastUpdate=0");

					if (!feedContentOnly) {
						conn.DeleteAll<Feed>();
						conn.DeleteAll<FeedAndDigester>();
						conn.DeleteAll<FeedCategory>();
						// Emptying sqlite_sequence restarts AUTOINCREMENT ids at 1, while
						// content-only mode resets only the FeedContents counter. WebPageDigester
						// rows are kept in both modes.
						conn.Execute("DELETE FROM sqlite_sequence");
					} else {
						conn.Execute("DELETE FROM sqlite_sequence WHERE name = 'FeedContents'");
					}


				}
			} catch(Exception ex) {
				result.Success = false;
				result.Errormessage = ex.Message;
				AppLogger.LogError("ClearData", ex);
				// A database failure returns here, before any media folder is touched.
				return result;
			}

			try {
				if (!feedContentOnly) {
					AppUtils.ClearFolder(MediaUtils.GetDownloadMediaFolder());
				} else {
					using (var conn = new SQLiteConnection(GlobalContext.Instance.DatabaseFile)) {
						// Each feed still present after the content wipe gets its media folder
						// emptied. A folder error sets Success false and ends the loop, but the
						// database changes remain.
						var feeds = conn.Table<Feed>().ToList();
						foreach(var feed in feeds) {
							AppUtils.ClearFolder(MediaUtils.GetDownloadMediaFolderByFeedId(feed.Id));
						}
					}
				}
			} catch(Exception ex) {
				result.Success = false;
				result.Errormessage = ex.Message;
				AppLogger.LogError("ClearData-EmptyFolder", ex);
			}

			return result;
		}


	}


}
