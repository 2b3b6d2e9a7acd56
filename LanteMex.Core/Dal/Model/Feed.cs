using SQLite;
using System;

namespace LanteMex.Core.Dal.Model
{
    [Table("Feeds")]
    public class Feed
    {
        [PrimaryKey, AutoIncrement]
        public int Id { get; set; }

        public string Name { get; set; }

        public string Url { get; set; }

        public string Description { get; set; }

        public int CategoryId { get; set; }

        public bool IsActive { get; set; }

        /// <summary>
        /// Digest the article pages without digesters when the feed has none.
        /// </summary>
        public bool SmartDigest { get; set; }

        public string TemplateFile { get; set; }

        public DateTime LastUpdate { get; set; }

        /// <summary>
        /// Publish date of the newest article stored; older items are not read again.
        /// </summary>
        public DateTime LastFeedPublishDate { get; set; }

        /// <summary>
        /// Days an article is kept: 0 means 2 days, -1 forever.
        /// </summary>
        public int ArticleLifeTime { get; set; }

        /// <summary>
        /// New articles stored per refresh: 0 means 10, -1 all.
        /// </summary>
        public int DownloadLimit { get; set; }

        /// <summary>
        /// An ArticleListStatus value.
        /// </summary>
        public int ListMode { get; set; }

        /// <summary>
        /// The icon's URL, then its local path once downloaded.
        /// </summary>
        public string Icon { get; set; }

        public bool IsIconDownloaded { get; set; }
    }
}
