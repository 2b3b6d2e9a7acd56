/*
 * Lists the two feed formats, RSS and Atom.
 */
namespace LanteMex.Core
{
    public enum FeedType
    {
        Rss,
        Atom
    }
}
