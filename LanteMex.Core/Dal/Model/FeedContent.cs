/*
 * Maps one stored feed entry to the FeedContents table through sqlite-net attributes. Besides the
 * stored columns, three computed checks sort the media into image, video or audio, all through the
 * shared IsMediaOf rule.
 */
using SQLite;
using System;
using System.IO;

namespace LanteMex.Core.Dal.Model
{
    [Table("FeedContents")]
    public class FeedContent
    {
        /// <summary>
        /// SQLite assigns this key on insert.
        /// </summary>
        [PrimaryKey, AutoIncrement]
        public int Id { get; set; }

        public int FeedId { get; set; }

        public string Title { get; set; }

        public string Link { get; set; }

        public string Description { get; set; }

        public string ThumbnailUrl { get; set; }

        public bool IsThumbnailDownloaded { get; set; }

        public string LocalThumbnailUrl { get; set; }

        public long ThumbnailSize { get; set; }

        public string ThumbnailDescription { get; set; }

        public string MediaContentUrl { get; set; }

        public string MediaContentMimeType { get; set; }

        public bool IsMediaContentDownloaded { get; set; }

        public string LocalMediaContentUrl { get; set; }

        public long MediaContentSize { get; set; }

        public bool IsVideoContent { get; set; }

        public bool IsHtmlDownloaded { get; set; }

        public bool IsImageDownloaded { get; set; }

        public bool IsFavorite { get; set; }

        public DateTime? ReadDate { get; set; }

        public DateTime CreatedDate { get; set; }

        public DateTime PublishDate { get; set; }

        public bool MediaIsImage => IsMediaOf("image/", ".jpg", ".jpeg", ".png", ".gif", ".bmp", ".webp");

        public bool MediaIsVideo => IsMediaOf("video/", ".mp4", ".m4v", ".3gp", ".webm", ".mkv", ".avi", ".mov");

        public bool MediaIsAudio => IsMediaOf("audio/", ".mp3", ".m4a", ".aac", ".ogg", ".oga", ".wav", ".flac");

        /// <summary>
        /// By the MIME type, or by the URL's extension when the type is not given.
        /// </summary>
        private bool IsMediaOf(string mimePrefix, params string[] extensions)
        {
            // A non-empty MIME type decides alone, even when the URL has a known extension: type
            // application/octet-stream with a .mp4 URL is not video.
            if (!string.IsNullOrEmpty(MediaContentMimeType))
            {
                return MediaContentMimeType.Trim().ToLowerInvariant().StartsWith(mimePrefix);
            }
            if (string.IsNullOrEmpty(MediaContentUrl))
            {
                return false;
            }

            var path = MediaContentUrl;
            // The query and fragment are cut off first, so a URL ending in clip.MP4?t=5 yields
            // .MP4, which is lowered to .mp4 and matches.
            var end = path.IndexOfAny(new[] { '?', '#' });
            if (end >= 0)
            {
                path = path.Substring(0, end);
            }
            // Path.GetExtension gives an empty string when the path has no extension, which
            // matches no entry, so the result is false.
            return Array.IndexOf(extensions, Path.GetExtension(path).ToLowerInvariant()) >= 0;
        }
    }
}
