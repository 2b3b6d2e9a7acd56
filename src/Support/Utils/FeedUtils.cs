/*
 * Seeds the feed database on first launch from the bundled feeds.json asset. ReadAssetFeedJson
 * parses the asset into two parallel lists: categories, and one list of feeds per category. It
 * drops any feed whose URL FeedExists finds already stored, and any category left with no feeds.
 * AddFeedsForFirstLaunch then activates and saves a few feeds from the leading categories and
 * links each one to the digesters listed for it in the JSON. Every database step opens and closes
 * its own connection through DatabaseHelper, and failures come back in a CallResult.
 */
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.OS;
using Android.Util;
using Android.Widget;
using LanteMex.Core.Common;
using LanteMex.Core.Common.Utils;
using LanteMex.Core.Dal.Model;
using LanteMex.Src.Base;
using LanteMex.Src.Support.Database;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Text;
using System.Linq;
using Environment = System.Environment;
using SQLite;
using Android.Runtime;
using Android.Webkit;

namespace LanteMex.Src.Support.Utils
{
	public class FeedUtils
	{

		/// <summary>
		/// Saves feeds only when more than two categories were parsed, and then at most four from
		/// each of the first two. For example, three categories of five feeds each store eight
		/// feeds. The first failed save returns at once, and feeds saved before it stay in the
		/// database.
		/// </summary>
		public static CallResult AddFeedsForFirstLaunch()
		{
			List<FeedCategory> categories;
			List<List<Feed>> feedList;
			var result = ReadAssetFeedJson (out categories, out feedList);
			if (!result.Success) {
				return result;
			}

			if (feedList.Count > 2) {
				try {
					for (var i = 0; i < 2; i++) {
						var k = 0;
						foreach (var f in feedList [i]) {
							// k counts the feeds saved so far in this category, so positions 0 to
							// 3 are saved and the fifth ends the loop.
							if (k > 3) {
								break;
							}

							// Description holds the serialized digester array written by
							// ReadAssetFeedJson; it is kept aside and cleared so that the JSON is
							// not saved as the feed's description.
							var description = f.Description;
							f.Description = "";

							f.IsActive = true;
							f.LastUpdate = DateTime.Now;
							f.ArticleLifeTime = 2;
							f.DownloadLimit = 10;
							f.ListMode = (int)ArticleListStatus.Excerpt;
							f.Id = -1;
							// Indexing categories by CategoryId works because ReadAssetFeedJson
							// sets each feed's CategoryId to its category's position in the list.
							result = FeedDb.AddOrReplace (f, categories [f.CategoryId].Name);

							int feedId = 0;
							if (result.Success) {
								feedId = result.Result.IfNull (0);
							} else {
								return result;
							}

							if (!string.IsNullOrEmpty (description)) {
								var conn = DatabaseHelper.OpenConnection ();
								try{
								conn.BeginTransaction ();
								// Each element needs integer "id" and "sequence" keys; if a key is
								// missing or bad, the exception is caught below and the
								// transaction is rolled back.
								var ja = JArray.Parse (description);
								var feedAndDigesterList = new List<FeedAndDigester> ();
								for (int j = 0, len = ja.Count; j < len; j++) {
									var jt = ja [j];
									var fad = new FeedAndDigester ();
									fad.FeedId = feedId;
									fad.WebPageDigesterId = jt ["id"].Value<int> ();
									fad.Sequence = jt ["sequence"].Value<int> ();
									feedAndDigesterList.Add (fad);
								}
								// Existing links for the feed are deleted before the insert, so a
								// rerun replaces them instead of duplicating them. The delete and
								// the insert share one transaction.
								conn.Execute ("DELETE FROM FeedAndDigesters WHERE FeedId=?", feedId);
								conn.InsertAll (feedAndDigesterList);
								conn.Commit ();
								DatabaseHelper.CloseConnection ();
								}catch (Exception ex) {
									conn.Rollback ();
									result.Success = false;
									result.Errormessage = ex.GetErrorMessage ();
									DatabaseHelper.CloseConnection ();
									return result;
								}
							}

							k++;
						}
					}
				} catch (Exception ex) {
					AppLogger.LogError ("AddFeedsForFirstLaunch", ex);
					result.Success = false;
					result.Errormessage = ex.GetErrorMessage ();
				}
			}

			return result;
			 
		}

		/// <summary>
		/// Categories are numbered 0, 1, 2 in the order they are kept, and feeds from 0 within each
		/// category. The two lists grow together, so feedList[i] holds the feeds of
		/// categoryList[i]. After an exception, the lists keep only the categories finished before
		/// it.
		/// </summary>
		public static CallResult ReadAssetFeedJson(out List<FeedCategory> categoryList, out List<List<Feed>> feedList)
		{
			categoryList = new List<FeedCategory> ();
			feedList = new List<List<Feed>> ();
			var result = new CallResult ();
			var json = AppUtils.ReadAssetFile (GlobalContext.Instance, "feeds.json");

			// An empty asset read is treated the same as a missing file.
			if (json.Length == 0) {
				result.Success = false;
				result.Errormessage = "Feed.json not exists";
				return result;
			}

			try{
				var categoryArray = JArray.Parse (json.ToString ());
				// categoryId advances only when a category is kept, so a dropped category leaves
				// no gap in the numbering.
				var categoryId = 0;
				for (int i = 0, len = categoryArray.Count; i < len; i++) {
					var categoryJson = categoryArray [i];
					var feedCategory = new FeedCategory () { 
						Id  = categoryId,
						Name = categoryJson ["title"].Value<string>(),
						Icon = categoryJson ["icon"].Value<string>()
					};
					// If a category has no "feeds" array, feedArray is null; the loop then throws,
					// and the exception is caught below.
					var feedArray = categoryJson["feeds"] as JArray;
                    var feeds = new List<Feed>();

					var feedIndex = 0;
					for (int j = 0, feedCount = feedArray.Count; j < feedCount; j++) {
						var feedJson = feedArray [j];
						var url = feedJson ["url"].Value<string>();
						if (!FeedExists (url)) {
                            var f = new Feed
                            {
                                Id = feedIndex,
                                CategoryId = categoryId,
                                Name = feedJson["title"].Value<string>(),
                                Url = url
                            };
                            if (feedJson["digesters"] != null)
                            {
                                // The digester array is stored as JSON text in Description, and
                                // AddFeedsForFirstLaunch parses it back.
                                f.Description = JsonConvert.SerializeObject(feedJson["digesters"]);
                            }

                            if (feedJson["template"] != null)
                            {
                                f.TemplateFile = feedJson["template"].Value<string>();
                            }

                            if (feedJson["smartDigest"] != null)
                            {
                                f.SmartDigest = feedJson["smartDigest"].Value<bool>();
                            }
                            
							// Parsed feeds start inactive; AddFeedsForFirstLaunch activates only
							// the ones it saves.
							f.IsActive = false;
							feeds.Add (f); 
							feedIndex++;
						}
					}
					if (feeds.Count > 0) {

						categoryList.Add (feedCategory);
						feedList.Add (feeds);
						categoryId++;
					}
				}
			} catch (Exception ex) {
				AppLogger.LogError ("Get rss feed from json", ex);
				result.Success = false;
				result.Errormessage = ex.GetErrorMessage ();
			}
			return result;
		}

        /// <summary>
        /// Returns true when any stored feed has exactly this URL. If the query fails, the error is
        /// logged and the feed counts as absent. The connection is closed in every case.
        /// </summary>
        public static bool FeedExists(string url)
        {
            bool result = true;
            var conn = DatabaseHelper.OpenConnection();
            try
            {
                result = conn.Table<Feed>().Count(x => x.Url == url) > 0;
            }
            catch (Exception ex)
            {
                AppLogger.LogError("Check feed exists", ex);
                result = false;
            }
            finally
            {
                DatabaseHelper.CloseConnection();
            }
            return result;
        }

		
	}
}
