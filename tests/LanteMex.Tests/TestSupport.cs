using System;
using System.Collections.Concurrent;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;
using Android.App;
using Android.Content;
using LanteMex.Core.Dal.Model;
using LanteMex.Src.Base;
using LanteMex.Src.Support.Database;
using LanteMex.Src.Support.Utils;
using LanteMex.Src.UI.Activities;
using Xunit;

namespace LanteMex.Tests
{
    /// <summary>
    /// Base of the tests that drive the app: boots a device in a fresh temp root, grants the storage
    /// permission and clears the first-launch feeds, so each test starts from an empty app.
    /// </summary>
    public abstract class DeviceTest : IDisposable
    {
        // The booted device; its root is a temp folder deleted in Dispose.
        protected readonly Device dev;
        private readonly string root = Path.Combine(Path.GetTempPath(), "lmx-test-" + Guid.NewGuid().ToString("N"));

        // installed: other apps' packages the device reports as installed.
        protected DeviceTest(params string[] installed)
        {
            dev = new Device(root, installed);
            dev.Boot();
            Run("dialog positive");
            // The splash hands over after half a second, later on a busy machine.
            WaitFor(() => dev.CurrentActivity is MainActivity);
            DatabaseHelper.ClearData(false);
        }

        // Deletes the temp root, unless it holds the download folder that AppSettings keeps in a static for the process.
        public virtual void Dispose()
        {
            if (!AppSettings.prefDefaultDownloadFolder.StartsWith(root + Path.DirectorySeparatorChar))
            {
                try
                {
                    Directory.Delete(root, true);
                }
                catch (IOException)
                {
                    // A background download still writes there; the temp folder is left.
                }
            }
        }

        // Runs device commands in order and returns their joined output.
        protected string Run(params string[] commands)
        {
            var output = new StringBuilder();
            foreach (string command in commands)
            {
                output.Append(dev.Run(command));
            }
            return output.ToString();
        }

        // Pumps the device ("wait 0.5", up to 30 s) until done holds; returns done().
        protected bool WaitFor(Func<bool> done)
        {
            for (int i = 0; i < 60 && !done(); i++)
            {
                dev.Run("wait 0.5");
            }
            return done();
        }

        // Runs the commands, then pumps the device until its output holds expected (up to 30 s); returns the output.
        protected string RunUntil(string expected, params string[] commands)
        {
            string output = Run(commands);
            for (int i = 0; i < 150 && !output.Contains(expected); i++)
            {
                output += dev.Run("wait 0.2");
            }
            return output;
        }

        // Puts a fresh main screen in place of the current one, so it reads the stored data; returns its "screen".
        protected string OpenMain()
        {
            Activity started = dev.CurrentActivity;
            started.StartActivity(new Intent(started, typeof(MainActivity)));
            started.Finish();
            return Run("wait 0.2", "screen");
        }

        // Runs query on the app's shared connection, opened and closed around it.
        protected static T Db<T>(Func<SQLite.SQLiteConnection, T> query)
        {
            var conn = DatabaseHelper.OpenConnection();
            try
            {
                return query(conn);
            }
            finally
            {
                DatabaseHelper.CloseConnection();
            }
        }

        // Saves an excerpt-list feed under category; returns its id.
        protected static int AddFeed(string name, string category, string url)
        {
            return AddFeed(new Feed { Name = name, Url = url, ListMode = (int)ArticleListStatus.Excerpt }, category);
        }

        // Saves feed under category with its digesters in the given order and makes its media folder; returns its id.
        protected static int AddFeed(Feed feed, string category, params WebPageDigester[] digesters)
        {
            Assert.True(FeedDb.AddOrReplace(feed, category).Success);
            Db(db =>
            {
                for (int i = 0; i < digesters.Length; i++)
                {
                    db.InsertOrReplace(digesters[i]);
                    db.Insert(new FeedAndDigester { FeedId = feed.Id, WebPageDigesterId = digesters[i].Id, Sequence = i + 1 });
                }
                return 0;
            });
            Directory.CreateDirectory(MediaUtils.GetDownloadMediaFolderByFeedId(feed.Id));
            return feed.Id;
        }

        // Stores item; page (when given) as its downloaded page, thumbnail (when given) as its downloaded thumbnail file.
        protected static FeedContent AddArticle(FeedContent item, string page = null, byte[] thumbnail = null)
        {
            item.IsHtmlDownloaded = page != null;
            Db(db => db.Insert(item));
            string folder = MediaUtils.GetDownloadMediaFolderByFeedId(item.FeedId);
            Directory.CreateDirectory(folder);
            if (page != null)
            {
                MediaUtils.SetFeedContentHtml(item, page);
            }
            if (thumbnail != null)
            {
                item.LocalThumbnailUrl = folder + item.Id + "_thumbnail";
                File.WriteAllBytes(item.LocalThumbnailUrl, thumbnail);
                item.IsThumbnailDownloaded = true;
                Db(db => db.Update(item));
            }
            return item;
        }
    }

    /// <summary>
    /// HTTP server on a free 127.0.0.1 port: serves the added bodies (404 for others) and logs each requested path.
    /// </summary>
    public class LocalServer : IDisposable
    {
        private readonly HttpListener listener = new HttpListener();
        private readonly ConcurrentDictionary<string, (string Type, byte[] Body)> bodies = new ConcurrentDictionary<string, (string, byte[])>();
        private string delayedPrefix = "";
        private int delayMs;

        // Paths requested so far, in order.
        public readonly ConcurrentQueue<string> Requests = new ConcurrentQueue<string>();
        // Base address, ending in "/".
        public readonly string Url = "http://127.0.0.1:" + FreePort() + "/";

        public LocalServer()
        {
            listener.Prefixes.Add(Url);
            listener.Start();
            Task.Run(Serve);
        }

        // A port on 127.0.0.1 that nothing listens on.
        public static int FreePort()
        {
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            return port;
        }

        // Serves body with content type at path (e.g. "/feed.xml").
        public void Add(string path, string type, byte[] body) => bodies[path] = (type, body);

        // Answers paths that start with pathPrefix only after milliseconds.
        public void Delay(string pathPrefix, int milliseconds)
        {
            delayedPrefix = pathPrefix;
            delayMs = milliseconds;
        }

        private async Task Serve()
        {
            while (true)
            {
                HttpListenerContext context;
                try
                {
                    context = await listener.GetContextAsync();
                }
                catch (Exception)
                {
                    return;
                }
                _ = Task.Run(async () =>
                {
                    var path = context.Request.Url.AbsolutePath;
                    Requests.Enqueue(path);
                    if (delayMs > 0 && path.StartsWith(delayedPrefix)) await Task.Delay(delayMs);
                    if (bodies.TryGetValue(path, out var body))
                    {
                        context.Response.ContentType = body.Type;
                        context.Response.OutputStream.Write(body.Body, 0, body.Body.Length);
                    }
                    else
                    {
                        context.Response.StatusCode = 404;
                    }
                    context.Response.Close();
                });
            }
        }

        public void Dispose() => listener.Close();
    }
}
