/*
 * Saves a media resource to a randomly named file in the download temp folder and returns that
 * file's path, or null when an exception is caught. A string starting with data:image/ is treated
 * as an inline image: its base64 payload is decoded to a bitmap and re-encoded as PNG. Any other
 * string is requested with an HTTP GET, and the response body is copied to the file unchanged.
 * Failures are logged rather than thrown.
 */
using Android.Graphics;
using Android.Util;
using LanteMex.Core.Common;
using LanteMex.Src.Base;
using System;
using System.IO;
using System.Net;

namespace LanteMex.Src.Support.FeedResources
{
    /// <summary>
    /// 媒体文件下载器
    /// </summary>
    public class MediaDownloader
    {
        /// <summary>
        /// 下载媒体
        /// </summary>
        /// <param name="url">URL</param>
        /// <returns>URL Path</returns>
        public static string DownloadMedia(string url)
        {
            string fileName = string.Empty;
            try
            {
                // The temp name is built before the download, so the path is returned even when
                // a non-200 answer wrote nothing; callers must check the file exists. A failed
                // download returns null.
                fileName = System.IO.Path.Combine(GlobalContext.Instance.DownloadTempFolder, System.IO.Path.GetRandomFileName());
                if (url.StartsWith("data:image/"))
                {
                    // The search starts at index 2 to step past the leading prefix. If a second
                    // data URI follows, everything from it on is cut, so only the first image is
                    // decoded.
                    if (url.IndexOf("data:image/", 2) > -1)
                    {
                        url = url.Substring(0, url.IndexOf("data:image/", 2));
                    }

                    // For data:image/png;base64,AAAA the second ';' part is base64,AAAA, and
                    // Substring(7) drops the seven characters of "base64,", leaving AAAA.
                    byte[] bytes = Base64.Decode(url.Split(';')[1].Substring(7), Base64Flags.Default);
                    Bitmap bitmap = BitmapFactory.DecodeByteArray(bytes, 0, bytes.Length);
                    using (FileStream stream = new FileStream(fileName, FileMode.OpenOrCreate))
                    {
                        bitmap.Compress(Bitmap.CompressFormat.Png, 100, stream);
                    }
                }
                else
                {
                    // A URL with a data:image part appended is trimmed to the text before it, so
                    // only the web address is requested.
                    if (url.IndexOf("data:image") > -1)
                    {
                        url = url.Substring(0, url.IndexOf("data:image"));
                    }

                    Stream resMediaStream = null;
                    FileStream mediaFile = null;
                    try
                    {
                        try
                        {
                            HttpWebRequest request = WebRequest.Create(url) as HttpWebRequest;
                            request.Method = "GET";
                            // Timeout is in milliseconds, so the request waits at most 20 seconds
                            // for a response.
                            request.Timeout = 20000;
                            HttpWebResponse response = (HttpWebResponse)request.GetResponse();

                            if (response.StatusCode == HttpStatusCode.OK)
                            {
                                resMediaStream = response.GetResponseStream();

                                int bufferSize = 1024;
                                byte[] nbytes = new byte[bufferSize];
                                int nReadSize = 0;
                                mediaFile = File.Create(fileName);

                                // Read returns 0 only at the end of the body, so the loop copies
                                // 1024-byte chunks, or fewer on the last read, until the stream is
                                // exhausted.
                                while ((nReadSize = resMediaStream.Read(nbytes, 0, bufferSize)) != 0)
                                {
                                    mediaFile.Write(nbytes, 0, nReadSize);
                                }
                                mediaFile.Flush();
                            }
                            else
                            {
                                AppLogger.LogError("Download Media :" + url, new Exception(string.Format("Status({0}):{1}", response.StatusCode, response.StatusDescription)));
                            }
                        }
                        catch (Exception ex)
                        {
                            AppLogger.LogError("Download Media :" + url, ex);
                            fileName = null;
                        }
                    }
                    finally
                    {
                        // Each stream is closed inside its own empty catch. A failure closing the
                        // file still lets the response stream close, and it never changes the
                        // returned value.
                        try
                        {
                            if (mediaFile != null)
                            {
                                mediaFile.Close();
                                mediaFile.Dispose();//释放资源
                            }
                        }
                        catch
                        {
                        }
                        try
                        {
                            if (resMediaStream != null)
                            {
                                resMediaStream.Close();
                                resMediaStream.Dispose();
                            }
                        }
                        catch
                        {
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // This catch also covers the data URI branch, such as a string without ';', whose
                // Split leaves no second part to index.
                AppLogger.LogError("Download Media :" + url, ex);
                fileName = null;
            }
            return fileName;
        }
    }
}
