using NLog;
using System;

namespace LanteMex.Core.Common
{
    /// <summary>
    /// Writes errors to the NLog targets configured by the application.
    /// </summary>
    public static class AppLogger
    {
        private static readonly Logger logger = LogManager.GetLogger("LanteMex");

        /// <summary>
        /// Called from catch blocks on any thread, so it never throws.
        /// </summary>
        public static void LogError(string where, Exception ex, string extra = "")
        {
            try
            {
                logger.Error(ex, "{0} {1}", where, extra);
            }
            catch (Exception)
            {
            }
        }
    }
}
