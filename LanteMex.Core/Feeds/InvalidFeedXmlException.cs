using System;

namespace LanteMex.Core
{
    /// <summary>
    /// The downloaded content is not an RSS or Atom feed.
    /// </summary>
    public class InvalidFeedXmlException : Exception
    {
        public InvalidFeedXmlException(string message)
            : base(message)
        {
        }

        public InvalidFeedXmlException(string message, Exception innerException)
            : base(message, innerException)
        {
        }
    }
}
