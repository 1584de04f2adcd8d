/*
 * Tests FileDownloader.DownloadFileBlocking against a local HttpListener on a free loopback port.
 * A served archive is stored under its unescaped name in the download folder. An empty answer
 * still returns the name but leaves the existing file as it was. A port with no server yields null
 * instead of an exception.
 */
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading.Tasks;
using Dorrador.App.UnicView.AD.Updater;
using Xunit;

namespace Updater.Tests
{
    public class FileDownloaderTests
    {
        /// <summary>
        /// Binding to port 0 lets the OS pick a free port. The listener is stopped so the port can
        /// be reused or left unanswered.
        /// </summary>
        private static int FreePort()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            var port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }

        private static string NewFolder()
        {
            var folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(folder);
            return folder;
        }

        [Fact]
        public async Task ServedFileIsStoredInDownloadFolderAndEmptyAnswerKeepsOldCopy()
        {
            var port = FreePort();
            var server = new HttpListener();
            server.Prefixes.Add($"http://127.0.0.1:{port}/");
            server.Start();
            var serving = Task.Run(() =>
            {
                // Serves exactly two requests, one for each download call, then ends so the await
                // can finish.
                for (var i = 0; i < 2; i++)
                {
                    var context = server.GetContext();
                    // Only paths ending in .rar get a body; every other request gets an empty
                    // answer.
                    var body = context.Request.Url.AbsolutePath.EndsWith(".rar") ? new byte[] { 1, 2, 3 } : new byte[0];
                    context.Response.OutputStream.Write(body, 0, body.Length);
                    context.Response.Close();
                }
            });
            var folder = NewFolder();
            var temp = new DirectoryInfo(NewFolder());
            File.WriteAllText(Path.Combine(folder, "old.txt"), "kept");

            // The URL carries %20, and the expected name "Setup Pack.rar" shows it is decoded.
            var name = FileDownloader.DownloadFileBlocking($"http://127.0.0.1:{port}/Setup%20Pack.rar", folder, temp);
            var emptyName = FileDownloader.DownloadFileBlocking($"http://127.0.0.1:{port}/old.txt", folder, temp);
            // Awaiting the serving task makes sure both requests were answered before the listener
            // stops.
            await serving;
            server.Stop();

            Assert.Equal("Setup Pack.rar", name);
            Assert.Equal(new byte[] { 1, 2, 3 }, File.ReadAllBytes(Path.Combine(folder, name)));
            Assert.Equal("old.txt", emptyName);
            Assert.Equal("kept", File.ReadAllText(Path.Combine(folder, "old.txt")));
        }

        [Fact]
        public void NoServerReportsFailureWithoutThrowing()
        {
            // Nothing listens on the freed port, so the connection fails.
            var name = FileDownloader.DownloadFileBlocking($"http://127.0.0.1:{FreePort()}/Setup.rar", NewFolder(), new DirectoryInfo(NewFolder()));

            Assert.Null(name);
        }
    }
}
