using System;

using Android.Content;

using LanteMex.Core;
using LanteMex.Core.Common.Common;

using Exception = System.Exception;

using static LanteMex.Core.Common.Common.AppCommon;

namespace LanteMex.Src.Support.FeedResources
{
    /// <summary>
    /// 处理业务的任务callback接口
    /// </summary>
    public interface ResourceInterface
    {
        /// <summary>
        /// 从RSS中下完更新现有订阅源的文章信息时调用
        /// </summary>
        /// <param name="items">更新的Item Cursor</param>
        /// <param name="feedId">源Id</param>
        /// <param name="feedIconUrl">源Icon</param>
        void OnFeedRssLoaded(IFeedItem[] items, int feedId, string feedIconUrl);
        /// <summary>
        /// Error with a text detail; the overload below carries the exception instead.
        /// </summary>
        void ReportError(ErrorTypes type, string msg, string error);
        void ReportError(ErrorTypes type, string msg, Exception e);
        /// <summary>
        /// 同步订阅源下载时运行UI更新
        /// </summary>
        /// <param name="successful">是否下载成功</param>
        void OnRssLoadComplete(bool successful);
        /// <summary>
        /// 下载文章正文完毕后运行
        /// </summary>
        /// <param name="successful"></param>
        void OnFullLoadComplete(bool successful);
        /// <summary>
        /// 下载完毕后进行的操作
        /// </summary>
        /// <param name="specific">是否指定文章</param>
        /// <param name="itemId">文章Id</param>
        /// <param name="type">下载类型</param>
        /// <param name="download">下载结果</param>
        void OnItemDownloadComplete(bool specific, int itemId, QueueItem.QueueItemTypes type, Object download);
        /// <summary>
        /// 返回当前运行的上下文
        /// </summary>
        /// <returns></returns>
        Context getContext();
    }
}
