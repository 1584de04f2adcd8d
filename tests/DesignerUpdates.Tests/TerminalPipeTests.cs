/*
 * Starts a terminal-update pipe server under a random process id and connects a client using the
 * matching pipe name. It checks that the system configuration the server sends when the client
 * connects arrives as JSON with all four fields unchanged.
 */
using System;
using System.Threading.Tasks;
using Dorrador.App.UnicView.AD.UnicViewAD.NamedPipes;
using NamedPipeWrapper;
using Newtonsoft.Json.Linq;
using Xunit;

namespace DesignerUpdates.Tests
{
    public class TerminalPipeTests
    {
        [Fact]
        public async Task ConfigurationPushedToAConnectingTerminalReachesIt()
        {
            // A random id gives each run its own pipe name, so a server left over from another run
            // can't answer.
            var processId = Guid.NewGuid().ToString("N");
            var pipe = NamedPipeServerFactory.CreateNamedPipeServerForTerminalProcessProjectUpdateNotification(processId);
            pipe.ClientConnected += (sender, args) =>
                ProjectChangesNamedPipeHelper.SendSystemConfigurationToNamedPipe(@"C:\Projects\O'Brien\Output", "5AA5", "V", "C", pipe);
            pipe.Start();
            // The client's pipe name must equal the one the factory builds from the id, or the
            // client never connects.
            var client = new NamedPipeClient<string>("UnicViewAdNamedPipe_Terminal-" + processId);
            var received = new TaskCompletionSource<string>();
            client.ServerMessage += (connection, message) => received.TrySetResult(message);
            client.Start();

            // Waits up to ten seconds. Both ends are stopped before the asserts, so a failing test
            // still releases the pipe.
            var arrived = await Task.WhenAny(received.Task, Task.Delay(TimeSpan.FromSeconds(10))) == received.Task;
            client.Stop();
            pipe.Stop();

            Assert.True(arrived);
            var settings = JObject.Parse(await received.Task);
            // The backslashes and the apostrophe in the path must come through JSON escaping
            // unchanged.
            Assert.Equal(@"C:\Projects\O'Brien\Output", (string)settings["directory"]);
            Assert.Equal("5AA5", (string)settings["frameHeader"]);
            Assert.Equal("V", (string)settings["family"]);
            Assert.Equal("C", (string)settings["class"]);
        }
    }
}
