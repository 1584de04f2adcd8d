using System.Diagnostics;
using System.IO;
using System.Net.Sockets;
using System.Runtime.CompilerServices;
using System.Threading;
using Dorrador.App.UnicView.AD.UnicViewAD.Properties;
using Dorrador.App.UnicView.AD.UnicViewAD.SerialKeyManager;
using Dorrador.App.UnicView.AD.UnicViewAD.SerialKeyManager.UnicViewLicensing;
using Xunit;

namespace Designer.Tests
{
    public class LicenceTests
    {
        /// <summary>
        /// CallerFilePath fills in this source file's path when the call is compiled, so the script
        /// is found from the source tree, two folders up under stubs/LicenseServer, whatever the
        /// working directory.
        /// </summary>
        private static string StandInServer([CallerFilePath] string path = "") =>
            Path.Combine(Path.GetDirectoryName(path), "..", "..", "stubs", "LicenseServer", "license_server.py");

        [Fact]
        public void Validator_StandInServerRefusesTheKey_NoServerIsUnreachable()
        {
            var port = Loopback.FreePort();
            Settings.Default["LicensingServerBaseUrl"] = $"http://127.0.0.1:{port}/api/";
            var validator = new UnicViewLicensingSystemValidator();

            using (var server = Process.Start(new ProcessStartInfo("python3", $"\"{StandInServer()}\" {port}") { UseShellExecute = false }))
            {
                try
                {
                    // Polls for the server for up to 100 tries of 100 ms, about ten seconds, and
                    // then goes on regardless; a server that never comes up surfaces at the next
                    // call as a throw rather than a null.
                    for (var tries = 0; !Listening(port) && tries < 100; tries++) Thread.Sleep(100);
                    Assert.Null(validator.Validate("ABCDE-FGHIJ-KLMNO-PQRST"));
                    // OK pressed with the key box never typed in: refused like an emptied box.
                    using (var window = new SubmitSerialKeyWindow()) Assert.Null(validator.Validate(window.SerialKey));
                }
                finally
                {
                    // Killing in finally stops the server even when an assertion fails; with it
                    // gone the same URL has nothing listening, which the last assertion relies on.
                    server.Kill();
                }
            }

            Assert.Throws<ServerUnreacheableException>(() => validator.Validate("ABCDE-FGHIJ-KLMNO-PQRST"));
        }

        private static bool Listening(int port)
        {
            try
            {
                // The TcpClient constructor connects at once, so getting past it means the port is
                // listening.
                using (new TcpClient("127.0.0.1", port)) return true;
            }
            catch (SocketException)
            {
                return false;
            }
        }
    }
}
