using SQLite;

namespace LanteMex.Core.Dal.Model
{
    /// <summary>
    /// A digester applied to a feed, in the order of Sequence.
    /// </summary>
    [Table("FeedAndDigesters")]
    public class FeedAndDigester
    {
        [PrimaryKey, AutoIncrement]
        public int Id { get; set; }

        public int FeedId { get; set; }

        public int WebPageDigesterId { get; set; }

        public int Sequence { get; set; }
    }
}
