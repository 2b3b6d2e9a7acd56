namespace LanteMex.Core.Common.Common
{
    public static class AppCommon
    {
        /// <summary>
        /// Kinds of error the service reports to its clients (sent as int).
        /// </summary>
        public enum ErrorTypes
        {
            Info,
            Error,
            ParseRSS,
            DownloadError
        }
    }
}
