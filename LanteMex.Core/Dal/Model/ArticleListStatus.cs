namespace LanteMex.Core.Dal.Model
{
    /// <summary>
    /// How a feed's article list shows each article (Feed.ListMode).
    /// </summary>
    public enum ArticleListStatus
    {
        Excerpt = 1
    }
}
