/*
 * Describes one resource waiting to be fetched: its URL, its kind, the feed and item it belongs
 * to, and a priority, all set by the constructor.
 */
using System;


namespace LanteMex.Src.Support.FeedResources
{
    public class QueueItem
    {
        /// <summary>
        /// Members start at 1, so the default value 0 names no kind.
        /// </summary>
        public enum QueueItemTypes
        {
            FeedIcon = 1,
            Html = 2,
            Thumbnail = 3,
            Image = 4,
            MediaContent = 5,
        }

        public string Url
        {
            get;
            set;
        }

        public QueueItemTypes Type
        {
            get;
            set;
        }

        public int ItemId
        {
            get;
            set;
        }

        public int FeedId
        {
            get;
            set;
        }

        public int Priority
        {
            get;
            set;
        }

        /// <summary>
        /// Takes feedId before itemId, so callers must keep that order.
        /// </summary>
        public QueueItem(string url, QueueItemTypes type, int feedId, int itemId, int priority)
        {
            Url = url;
            Type = type;
            ItemId = itemId;
            FeedId = feedId;
            Priority = priority;
        }
    }
}
