using SQLite;

namespace LanteMex.Core.Dal.Model
{
    [Table("FeedCategories")]
    public class FeedCategory
    {
        [PrimaryKey, AutoIncrement]
        public int Id { get; set; }

        public string Name { get; set; }

        /// <summary>
        /// File name of the icon under the feed_icons asset folder.
        /// </summary>
        public string Icon { get; set; }
    }
}
