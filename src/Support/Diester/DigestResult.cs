/*
 * Carries one digest outcome: extracted content, image URL and caption, a success flag, and a
 * message that AppendMessage creates on first use and then extends.
 */
using System.Text;

namespace LanteMex.Src.Support.Diester
{
    public class DigestResult
    {
        public bool RetrieveThumbnailUrlFromImageUrl;
        public StringBuilder Content;
        public string ImageUrl;
        public StringBuilder ImageDescription;
        public bool Success;
        public StringBuilder Message;

        public void AppendMessage(string message)
        {
            if (Message == null)
            {
                Message = new StringBuilder();
            }
            Message.Append(message);
        }
    }
}
