using System;

namespace LanteMex.Core
{
    public interface IFeedItem
    {
        /// <summary>
        /// The item's date; an item without one gets the time it was read.
        /// </summary>
        DateTime DatePublished { get; }

        string Title { get; }

        string Link { get; }

        /// <summary>
        /// The item's body HTML: the full content when the feed has it, else the description.
        /// </summary>
        string Content { get; }

        string ThumbnailUrl { get; }

        string MediaContentUrl { get; }

        string MediaContentMimeType { get; }
    }
}
