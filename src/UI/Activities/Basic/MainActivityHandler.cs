/*
 * Callbacks for clicks on a feed entry or article entry, passing its id.
 */
namespace LanteMex.Src.UI.Activities.Basic
{
    public interface MainActivityHandler
    {
        void OnFeedListClick(int feedId);
        void OnFeedItemListClick(int articleId);
    }
}
