// Stand-in for the NamedPipeWrapper library (not served by any registry): one connected pipe
// that carries objects of type T, each serialized with BinaryFormatter behind a 4-byte length.
using System;
using System.IO;
using System.IO.Pipes;
using System.Runtime.Serialization.Formatters.Binary;
using System.Threading;

namespace NamedPipeWrapper
{
    public delegate void ConnectionEventHandler<T>(NamedPipeConnection<T> connection);

    public delegate void ConnectionMessageEventHandler<T>(NamedPipeConnection<T> connection, T message);

    public class NamedPipeConnection<T>
    {
        private readonly PipeStream _stream;
        private readonly object _writeLock = new object();

        internal NamedPipeConnection(PipeStream stream)
        {
            _stream = stream;
        }

        public bool IsConnected => _stream.IsConnected;

        internal event ConnectionMessageEventHandler<T> ReceiveMessage;

        internal event ConnectionEventHandler<T> Disconnected;

        internal void Open()
        {
            new Thread(ReadLoop) { IsBackground = true }.Start();
        }

        public void PushMessage(T message)
        {
            var buffer = new MemoryStream();
            new BinaryFormatter().Serialize(buffer, message);
            var body = buffer.ToArray();
            try
            {
                lock (_writeLock)
                {
                    _stream.Write(BitConverter.GetBytes(body.Length), 0, 4);
                    _stream.Write(body, 0, body.Length);
                    _stream.Flush();
                }
            }
            catch (IOException)
            {
                Close();
            }
            catch (ObjectDisposedException)
            {
            }
        }

        public void Close()
        {
            _stream.Dispose();
        }

        private void ReadLoop()
        {
            try
            {
                byte[] header;
                while ((header = ReadExactly(4)) != null)
                {
                    var body = ReadExactly(BitConverter.ToInt32(header, 0));
                    if (body == null) break;
                    ReceiveMessage?.Invoke(this, (T)new BinaryFormatter().Deserialize(new MemoryStream(body)));
                }
            }
            catch (IOException)
            {
            }
            catch (ObjectDisposedException)
            {
            }
            Close();
            Disconnected?.Invoke(this);
        }

        private byte[] ReadExactly(int count)
        {
            var data = new byte[count];
            for (var read = 0; read < count;)
            {
                var n = _stream.Read(data, read, count - read);
                if (n <= 0) return null;
                read += n;
            }
            return data;
        }
    }
}
