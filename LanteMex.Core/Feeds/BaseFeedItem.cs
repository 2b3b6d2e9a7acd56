/*
 * Carries one parsed feed entry. Unset fields stay null, but HttpFeedFactory always fills the
 * publish date.
 */
using System;

namespace LanteMex.Core
{
    public class BaseFeedItem : IFeedItem
    {
        public DateTime DatePublished { get; set; }

        public string Title { get; set; }

        public string Link { get; set; }

        public string Content { get; set; }

        public string ThumbnailUrl { get; set; }

        public string MediaContentUrl { get; set; }

        public string MediaContentMimeType { get; set; }
    }
}
