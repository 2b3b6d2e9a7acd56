using System;

namespace LanteMex.Core
{
    public interface IFeedFactory
    {
        /// <summary>
        /// Reads the feed at feedUri.
        /// </summary>
        /// <exception cref="InvalidFeedXmlException">The content is not an RSS or Atom feed.</exception>
        IFeed CreateFeed(Uri feedUri);
    }
}
