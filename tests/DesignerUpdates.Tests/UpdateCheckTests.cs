/*
 * Tests the online update check against a small HTTP listener on a free loopback port. The
 * listener serves files from the repository's stubs folder or fixed bodies. RunUpdateCheck points
 * the SoftwareResourcesAddress setting at the listener, runs SoftwareInfo.UpdateInfo synchronously
 * and then closes the listener. The results are flags, so the tests check single flags with
 * HasFlag. The last test calls the version comparison directly.
 */
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Runtime.CompilerServices;
using System.Text;
using System.Threading.Tasks;
using Dorrador.App.UnicView.AD.UnicViewAD;
using Dorrador.App.UnicView.AD.UnicViewAD.InternetUpdates;
using Dorrador.App.UnicView.AD.UnicViewAD.Properties;
using Xunit;
using UpdateResults = Dorrador.App.UnicView.AD.UnicViewAD.InternetUpdates.SoftwareInfo.UpdateResults;

namespace DesignerUpdates.Tests
{
    public class UpdateCheckTests
    {
        /// <summary>
        /// CallerFilePath fills in this source file's path at compile time; two folders up from its
        /// directory is the repository root, which holds stubs/UpdateServer.
        /// </summary>
        private static string StandInServerFolder([CallerFilePath] string path = "")
        {
            return Path.Combine(Path.GetDirectoryName(path), "..", "..", "stubs", "UpdateServer");
        }

        /// <summary>
        /// Serves each request's file name through answer (null: 404) on a free loopback port,
        /// points the index setting at it and runs the update check.
        /// </summary>
        private static UpdateResults RunUpdateCheck(Func<string, int, string> answer)
        {
            var port = Loopback.FreePort();
            var server = new HttpListener();
            server.Prefixes.Add($"http://127.0.0.1:{port}/");
            server.Start();
            Task.Run(() =>
            {
                while (server.IsListening)
                {
                    // GetContext blocks until a request arrives. Only the last path segment is
                    // passed to answer, so every file is looked up in one flat folder.
                    var context = server.GetContext();
                    var body = answer(Path.GetFileName(context.Request.Url.AbsolutePath), port);
                    // A null answer becomes a 404 with an empty body.
                    context.Response.StatusCode = body == null ? 404 : 200;
                    var bytes = Encoding.UTF8.GetBytes(body ?? "");
                    context.Response.OutputStream.Write(bytes, 0, bytes.Length);
                    context.Response.Close();
                }
            });
            try
            {
                // Set before UpdateInfo runs, since the check starts from this index address.
                Settings.Default["SoftwareResourcesAddress"] = $"http://127.0.0.1:{port}/SoftwareResources.xml";
                return SoftwareInfo.UpdateInfo();
            }
            finally
            {
                server.Close();
            }
        }

        [Fact]
        public void StandInServerListsAreDownloadedAndGiveTheLatestVersion()
        {
            // Deleting the cached version file makes the check download it again, so the asserts
            // can't pass on a copy left by an earlier run.
            if (File.Exists(GlobalApplicationVariables.XmlSoftwareVersionFilePath))
                File.Delete(GlobalApplicationVariables.XmlSoftwareVersionFilePath);
            var completed = false;
            EventHandler handler = (sender, args) => completed = true;
            SoftwareInfo.UpdateCompleted += handler;

            var result = RunUpdateCheck((name, port) =>
            {
                var file = Path.Combine(StandInServerFolder(), name);
                // The served files name port 8766. Rewriting it to the listener's port sends the
                // follow-up downloads to this server; a file that doesn't exist gets a 404.
                return File.Exists(file) ? File.ReadAllText(file).Replace("127.0.0.1:8766", "127.0.0.1:" + port) : null;
            });
            // UpdateCompleted is static, so the handler is removed before the asserts.
            SoftwareInfo.UpdateCompleted -= handler;

            Assert.Equal(UpdateResults.Success, result);
            Assert.True(completed);
            Assert.Equal("1.14.0", SoftwareInfo.LatestSoftwareVersionInfo.Version);
            Assert.EndsWith("/UnicViewAD-1.14.0.rar", SoftwareInfo.LatestSoftwareVersionInfo.DownloadUrl);
            Assert.True(File.Exists(GlobalApplicationVariables.XmlDocumentListFilePath));
        }

        [Fact]
        public void NoServerReportsNoConnection()
        {
            // Nothing listens on a port that was just free, so the connection is refused.
            Settings.Default["SoftwareResourcesAddress"] = $"http://127.0.0.1:{Loopback.FreePort()}/SoftwareResources.xml";

            var result = SoftwareInfo.UpdateInfo();

            Assert.True(result.HasFlag(UpdateResults.NoConnection));
        }

        [Fact]
        public void UnreadableIndexReportsCorruptFiles()
        {
            // Every request gets a truncated XML body. The server does answer, so NoConnection
            // must stay clear while CorruptFiles is set.
            var result = RunUpdateCheck((name, port) => "<XmlFileList><XmlFile>");

            Assert.True(result.HasFlag(UpdateResults.CorruptFiles));
            Assert.False(result.HasFlag(UpdateResults.NoConnection));
        }

        [Theory]
        [InlineData("1.10", "1.9", 1)]
        [InlineData("1.2", "1.2.0", 0)]
        [InlineData("1.13.0", "1.14.0", -1)]
        public void VersionsCompareNumericallyPartByPart(string version1, string version2, int expected)
        {
            // Parts compare as numbers: 10 beats 9 even though "1.10" sorts before "1.9" as text,
            // and a missing third part counts as 0.
            Assert.Equal(expected, SoftwareInfo.CompareSoftwareVersion(version1, version2));
        }
    }
}
