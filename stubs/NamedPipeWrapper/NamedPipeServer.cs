// Stand-in for the NamedPipeWrapper library (not served by any registry): a server that accepts
// any number of clients on one pipe name, raises their messages and pushes messages to them all.
using System.Collections.Generic;
using System.IO;
using System.IO.Pipes;
using System.Threading;

namespace NamedPipeWrapper
{
    public class NamedPipeServer<T>
    {
        private readonly string _pipeName;
        private readonly List<NamedPipeConnection<T>> _connections = new List<NamedPipeConnection<T>>();
        private volatile bool _running;
        private NamedPipeServerStream _waiting;

        public NamedPipeServer(string pipeName)
        {
            _pipeName = pipeName;
        }

        public event ConnectionEventHandler<T> ClientConnected;

        public event ConnectionEventHandler<T> ClientDisconnected;

        public event ConnectionMessageEventHandler<T> ClientMessage;

        public void Start()
        {
            _running = true;
            new Thread(ListenLoop) { IsBackground = true }.Start();
        }

        public void Stop()
        {
            _running = false;
            _waiting?.Dispose();
            lock (_connections)
            {
                _connections.ForEach(x => x.Close());
                _connections.Clear();
            }
        }

        public void PushMessage(T message)
        {
            List<NamedPipeConnection<T>> connections;
            lock (_connections) connections = new List<NamedPipeConnection<T>>(_connections);
            connections.ForEach(x => x.PushMessage(message));
        }

        private void ListenLoop()
        {
            while (_running)
            {
                try
                {
                    _waiting = new NamedPipeServerStream(_pipeName, PipeDirection.InOut,
                        NamedPipeServerStream.MaxAllowedServerInstances, PipeTransmissionMode.Byte);
                    _waiting.WaitForConnection();
                }
                catch (IOException)
                {
                    continue;
                }
                catch (System.ObjectDisposedException)
                {
                    return;
                }

                var connection = new NamedPipeConnection<T>(_waiting);
                connection.ReceiveMessage += (conn, message) => ClientMessage?.Invoke(conn, message);
                connection.Disconnected += conn =>
                {
                    lock (_connections) _connections.Remove(conn);
                    ClientDisconnected?.Invoke(conn);
                };
                lock (_connections) _connections.Add(connection);
                ClientConnected?.Invoke(connection);
                connection.Open();
            }
        }
    }
}
