using System.Collections.Generic;

namespace LanteMex.Core
{
    public interface IFeed
    {
        List<BaseFeedItem> Items { get; }

        /// <summary>
        /// URL of the feed's image or icon, as the feed gives it (may be relative or null).
        /// </summary>
        string FeedIconUri { get; }
    }
}
