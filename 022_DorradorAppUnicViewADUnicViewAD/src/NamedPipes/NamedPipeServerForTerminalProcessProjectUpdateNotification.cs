/*
 * Wraps a NamedPipeWrapper string server behind INamedPipeServer<JObject>, naming the pipe from a
 * fixed tag plus a process id, and the factory builds one per id. Start creates the underlying
 * server, so Stop and PushMessageToClients do nothing until Start has run, thanks to their
 * null-conditional calls. Outgoing JObjects are sent to every connected client as compact
 * single-line JSON text. Messages that clients send are received but not acted on.
 */
using System;
using NamedPipeWrapper;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Dorrador.App.UnicView.AD.UnicViewAD.NamedPipes
{
    public class NamedPipeServerForTerminalProcessProjectUpdateNotification : INamedPipeServer<JObject>
    {
        private NamedPipeServer<string> _server;
        private readonly string _processId;

        private const string NamedPipeTag = "UnicViewAdNamedPipe_Terminal-";

        public event EventHandler ClientConnected;

        public NamedPipeServerForTerminalProcessProjectUpdateNotification(string processId)
        {
            _processId = processId;
        }

        public void Start()
        {
            // For example, process id 42 gives the pipe name UnicViewAdNamedPipe_Terminal-42, and
            // a client must open that exact name.
            _server = new NamedPipeServer<string>(NamedPipeTag + _processId);
            _server.ClientConnected += conn =>
            {
                ClientConnected?.Invoke(this, EventArgs.Empty);
            };

            // Receive messages 
            _server.ClientMessage += (conn, message) =>
            {
            };

            _server?.Start();
        }
        public void Stop()
        {
            _server?.Stop();
        }
        public void PushMessageToClients(JObject message)
        {
            _server?.PushMessage(message.ToString(Formatting.None));
        }
    }

    public static class NamedPipeServerFactory
    {
        public static INamedPipeServer< JObject> CreateNamedPipeServerForTerminalProcessProjectUpdateNotification(string processId)
        {
            return new NamedPipeServerForTerminalProcessProjectUpdateNotification(processId);
        }
    }
}
