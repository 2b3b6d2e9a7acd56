using SQLite;
using System.Collections.Generic;

namespace LanteMex.Core.Dal.Model
{
    /// <summary>
    /// Rules that pull an article's text and images out of its web page.
    /// </summary>
    [Table("WebPageDigesters")]
    public class WebPageDigester
    {
        public enum DigestMethods
        {
            XPath,
            Regex
        }

        /// <summary>
        /// Default: shipped, read-only; Digester: saved by the user; System: shipped, cannot be deleted.
        /// </summary>
        public enum DigesterTypes
        {
            Default,
            Digester,
            System
        }

        [PrimaryKey, AutoIncrement]
        public int Id { get; set; }

        public string Name { get; set; }

        public string Description { get; set; }

        public string UserAgent { get; set; }

        public string ContentPattern { get; set; }

        public string ImageUrlPattern { get; set; }

        public string ImageCaptionPattern { get; set; }

        public string Encoding { get; set; }

        public DigestMethods DigestMethod { get; set; }

        public DigesterTypes DigesterType { get; set; }

        /// <summary>
        /// Feeds the digester is applied to (filled by the digest cache).
        /// </summary>
        [Ignore]
        public List<int> ApplyToFeedIds { get; set; }

        [Ignore]
        public bool Selected { get; set; }

        [Ignore]
        public int Sequence { get; set; }
    }
}
