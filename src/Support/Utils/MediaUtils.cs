/*
 * Resolves file paths and text for display templates and for the HTML of each downloaded article.
 * A template lookup prefers a copy on disk and falls back to the packaged asset of the same name.
 * Article HTML is written and read at a path built from the download folder setting, a "medias/"
 * subfolder, the feed id and the content id with ".html".
 */
using Android.Content;
using LanteMex.Core.Common;
using LanteMex.Src.Base;
using System;
using System.IO;
using System.Text;
using LanteMex.Core.Dal.Model;

namespace LanteMex.Src.Support.Utils
{
	public class MediaUtils
	{
		public static StringBuilder GetDisplayTemplate(Context context, string fileName)
		{
			// Leading slashes are trimmed because Path.Combine returns a rooted second argument
			// unchanged, which would drop AppFolder.
			var templatePath = Path.Combine (GlobalContext.Instance.AppFolder, fileName.TrimStart ('/'));
			if (File.Exists (templatePath)) {
				return new StringBuilder (AppUtils.ReadTextFile (templatePath));

			}
			// The asset fallback keeps only the last path segment; for example, "templates/a.html"
			// reads the asset "a.html".
			fileName = fileName.Substring (fileName.LastIndexOf ("/")+1);
			return AppUtils.ReadAssetFile (context, fileName);
		}

		public static StringBuilder GetTemplate(Context context, string fileName)
		{
			var templatePath = Path.Combine (GlobalContext.Instance.UserTemplateFolder, fileName);
			if (File.Exists (templatePath)) {
				return new StringBuilder (AppUtils.ReadTextFile (templatePath));

			}
			// Unlike GetDisplayTemplate, the asset fallback here uses fileName unchanged.
			return AppUtils.ReadAssetFile (context, fileName);
		}

		public static StringBuilder GetFeedContentHtml(FeedContent feedContent)
		{
			return new StringBuilder(AppUtils.ReadTextFile (GetFeedContentHtmlFileName(feedContent.FeedId, feedContent.Id)));
		}

		public static void SetFeedContentHtml(FeedContent feedContent, string html)
		{
			File.WriteAllText(GetFeedContentHtmlFileName(feedContent.FeedId, feedContent.Id), html);
		}

		public static string GetFeedContentHtmlFileName(FeedContent feedContent)
		{
			return GetFeedContentHtmlFileName (feedContent.FeedId, feedContent.Id);
		}

		public static string GetFeedContentHtmlFileName(int feedId, int feedContentId)
		{
			return new StringBuilder(GetDownloadMediaFolderByFeedId(feedId)).Append (feedContentId).Append(".html").ToString();	
		}

		public static string GetDownloadFolder()
		{
			// Appends "/" only when it is missing, so "x" and "x/" both give "x/".
			return	GlobalContext.Instance.AppSettings.PrefDownloadFolder +
				(GlobalContext.Instance.AppSettings.PrefDownloadFolder.EndsWith("/")?"" :"/");
		}

		public static string GetDownloadMediaFolder()
		{
			return GetDownloadFolder ()+"medias/";
		}

		public static string GetDownloadMediaFolderByFeedId(int feedId)
		{
			return string.Format ("{0}/{1}/", GetDownloadMediaFolder (), feedId);
		}

		public static string RemoveHtmlTags(string input)
		{
			// The non-greedy pattern removes each tag on its own, so "<b>hi</b>" becomes "hi" and
			// the text between tags is kept.
			return System.Text.RegularExpressions.Regex.Replace (input, "<.*?>", string.Empty);
		}

		public static string ToEllipsis(string input, int maxCharacters)
		{
			// A null input, or one shorter than the limit, is returned unchanged. An input of
			// exactly the limit length still gets "..." appended: ten characters with a limit of
			// 10 give the same ten characters plus "...".
			if (input == null || input.Length < maxCharacters) {
				return input;
			}
			return input.Substring (0, maxCharacters) + "...";
		}
	}

}
