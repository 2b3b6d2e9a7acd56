/*
 * Holds a parsed feed: its icon URI and its items in document order.
 */
using System.Collections.Generic;

namespace LanteMex.Core
{
    public class BaseFeed : IFeed
    {
        public List<BaseFeedItem> Items { get; } = new List<BaseFeedItem>();

        public string FeedIconUri { get; set; }
    }
}
