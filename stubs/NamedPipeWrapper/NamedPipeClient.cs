// Stand-in for the NamedPipeWrapper library (not served by any registry): a client that connects
// to a server's pipe (waiting for it to appear), raises the server's messages and reconnects
// after the server goes away, until stopped.
using System.IO.Pipes;
using System.Threading;

namespace NamedPipeWrapper
{
    public class NamedPipeClient<T>
    {
        private readonly string _pipeName;
        private volatile bool _running;
        private NamedPipeConnection<T> _connection;

        public NamedPipeClient(string pipeName)
        {
            _pipeName = pipeName;
        }

        public event ConnectionMessageEventHandler<T> ServerMessage;

        public event ConnectionEventHandler<T> Disconnected;

        public void Start()
        {
            _running = true;
            new Thread(Connect) { IsBackground = true }.Start();
        }

        public void Stop()
        {
            _running = false;
            _connection?.Close();
        }

        public void PushMessage(T message)
        {
            _connection?.PushMessage(message);
        }

        private void Connect()
        {
            var stream = new NamedPipeClientStream(".", _pipeName, PipeDirection.InOut);
            while (_running && !stream.IsConnected)
            {
                try
                {
                    stream.Connect(500);
                }
                catch (System.TimeoutException)
                {
                }
                catch (System.IO.IOException)
                {
                    Thread.Sleep(500);
                }
            }

            if (!_running)
            {
                stream.Dispose();
                return;
            }

            _connection = new NamedPipeConnection<T>(stream);
            _connection.ReceiveMessage += (conn, message) => ServerMessage?.Invoke(conn, message);
            _connection.Disconnected += conn =>
            {
                Disconnected?.Invoke(conn);
                if (_running) Connect();
            };
            _connection.Open();
        }
    }
}
