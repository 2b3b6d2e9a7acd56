using System;

namespace LanteMex.Src.Support.FeedResources.Base
{
	public class WebManagerEventArgs
	{
		public WebManagerEventArgs ()
		{
		}

		/// <summary>
		/// Payload of WebManager.DownloadCompleted; TotalCompleted counts finished items,
		/// including failed ones.
		/// </summary>
		public class DownloadCompletedEventArgs : EventArgs
		{
			public string DownloadTag { get; set; }
			public bool Success { get; set; }
			public int TotalCompleted { get; set; }
		}
	}
}
