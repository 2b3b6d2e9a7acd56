namespace LanteMex.Src.Support.FeedResources
{
    /// <summary>
    /// 媒体下载结果
    /// </summary>
    public class MediaDownloadResult
    {
        /// <summary>
        /// 本地URL
        /// </summary>
        public string MediaLocalUrl { get; set; }
        /// <summary>
        /// 媒体大小
        /// </summary>
        public long MediaSize { get; set; }
        /// <summary>
        /// 是否成功
        /// </summary>
        public bool Success { get; set; }
    }
}
