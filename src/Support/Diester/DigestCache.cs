/*
 * Loads, from the local database, the feeds, web page digesters and feed-digester links that still
 * have undownloaded feed content, and keeps them in static lists shared across the process.
 * InitCache runs three queries on one connection, then attaches to each cached digester the ids of
 * the feeds it applies to; WebPageDigestEngine reads exactly these lists when it picks digesters
 * for an article. ClearCache drops the lists, so InitCache has to run again before any further
 * digesting. Errors while loading are logged and swallowed, and the connection is closed either
 * way.
 */
using LanteMex.Core.Common;
using LanteMex.Core.Dal.Model;
using LanteMex.Src.Support.Database;
using NLog;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace LanteMex.Src.Support.Diester
{
    public class DigestCache
    {
        /// <summary>
        /// Feeds that have undownloaded content and at least one digester link, plus every feed
        /// with SmartDigest set; the engine reads the SmartDigest flag from here.
        /// </summary>
        public static List<Feed> FeedCache
        {
            set;
            get;
        }
        /// <summary>
        /// Digesters linked to at least one feed that still has undownloaded content; after
        /// InitCache each one carries the feed ids it applies to in ApplyToFeedIds.
        /// </summary>
        public static List<WebPageDigester> DigesterCache
        {
            set;
            get;
        }
        /// <summary>
        /// Feed-digester links whose feed has undownloaded content; the engine uses their Sequence
        /// to order a feed's digesters.
        /// </summary>
        public static List<FeedAndDigester> FeedAndDigesterCache
        {
            set;
            get;
        }
        /// <summary>
        /// If a query throws, the lists assigned before it keep their new values and the later ones
        /// keep whatever they held before; the error is only logged.
        /// </summary>
        public static void InitCache()
        {
            var conn = DatabaseHelper.OpenConnection();
            try
            {
                FeedCache =
                    conn.Query<Feed>(@"SELECT * FROM Feeds 
                                                  WHERE (
                                                            EXISTS
                                                                (SELECT 1 
                                                                  FROM FeedContents 
                                                                 WHERE FeedContents.FeedId = Feeds.Id 
                                                                   AND FeedContents.IsHtmlDownloaded=0 
                                                                 LIMIT 0,1
                                                                )
                                                            AND EXISTS
                                                                (SELECT 1 
                                                                   FROM FeedAndDigesters 
                                                                  WHERE FeedAndDigesters.FeedId = Feeds.Id 
                                                                  LIMIT 0,1
                                                                 )
                                                        ) OR Feeds.SmartDigest = 1");

                DigesterCache = conn.Query<WebPageDigester>(@"SELECT * FROM WebPageDigesters 
                                                             WHERE EXISTS
                                                                 (SELECT 1 
                                                                    FROM FeedAndDigesters 
                                                                   WHERE FeedAndDigesters.WebPageDigesterId = WebPageDigesters.Id 
                                                                     AND EXISTS
                                                                          (SELECT 1 
                                                                            FROM FeedContents 
                                                                           WHERE FeedContents.FeedId = FeedAndDigesters.FeedId 
                                                                             AND FeedContents.IsHtmlDownloaded=0 
                                                                           LIMIT 0,1
                                                                          )
                                                                     LIMIT 0,1
                                                                  )");
                FeedAndDigesterCache = conn.Query<FeedAndDigester>(@"SELECT * FROM FeedAndDigesters 
                                                  WHERE EXISTS
                                                        (SELECT 1 
                                                          FROM FeedContents 
                                                         WHERE FeedContents.FeedId = FeedAndDigesters.FeedId 
                                                           AND FeedContents.IsHtmlDownloaded=0 
                                                         LIMIT 0,1
                                                        )");
                // Builds each digester's feed list from the links. For example, links (feed 5,
                // digester 2) and (feed 7, digester 2) give digester 2 ApplyToFeedIds [5, 7]. A
                // link with no matching cached digester is skipped.
                foreach (var item in FeedAndDigesterCache)
                {
                    var webPageDigester = DigesterCache.FirstOrDefault(x => x.Id == item.WebPageDigesterId);
                    if (webPageDigester != null)
                    {
                        // The list is created on first use and entries are only appended, so a
                        // duplicate link adds the same feed id twice, which the engine's IndexOf
                        // lookup tolerates.
                        if (webPageDigester.ApplyToFeedIds == null)
                            webPageDigester.ApplyToFeedIds = new List<int>();

                        webPageDigester.ApplyToFeedIds.Add(item.FeedId);
                    }
                }
            }
            catch (Exception ex)
            {
                AppLogger.LogError(MethodBase.GetCurrentMethod().Name, ex, "");
            }
            finally
            {
                // Runs whether loading succeeded or failed.
                DatabaseHelper.CloseConnection();
            }
        }
        /// <summary>
        /// The lists are cleared together, checking only DigesterCache, which relies on InitCache
        /// setting them together.
        /// </summary>
        public static void ClearCache()
        {
            if (DigesterCache != null)
            {
                DigesterCache.TrimExcess();
                FeedCache.TrimExcess();
                // Digest(FeedContent) reads these lists directly, so InitCache must run again
                // before the next article is digested.
                DigesterCache = null;
                FeedCache = null;
                FeedAndDigesterCache = null;
            }
        }
    }
}
