using System;
using System.Collections.Generic;
using System.Linq;
using Dorrador.Lib.HelperClasses;

using System.IO;
using System.IO.Ports;
using Dorrador.Lib.SerialPort.AdLayer;

namespace Dorrador.Lib.SerialPort.BasicLayer
{
    public class ReceivedDataEventArgs : EventArgs
    {
        public string DataString { get; set; }
        public byte[] DataBytes { get; set; }
    }

    /// <summary>
    /// Owns one SerialPort for the whole lifetime and raises DataAvailable with each batch of bytes
    /// read by the receive handler.
    /// </summary>
    public partial class SerialPortBasicLayer
    {
        System.IO.Ports.SerialPort _serialPort;
        public event EventHandler<ReceivedDataEventArgs> DataAvailable;
        const int Baudrate = 115200;
        const int DataBits = 8;
        const StopBits StopBits = StopBits.One;
        const Parity Parity = Parity.None;
        const int ReadTimeout = 1000;
        public bool UseCrc { get; set; }

        public SerialPortBasicLayer()
        {
            InitializeSerialPort();
        }

        /// <summary>
        /// Builds a new port at 115200 8N1 with a one-second read timeout and RTS and DTR asserted,
        /// then hooks the receive handler.
        /// </summary>
        public void InitializeSerialPort()
        {
            _serialPort = new System.IO.Ports.SerialPort();
            _serialPort.BaudRate = Baudrate;                        // set the baud rate
            _serialPort.DataBits = Convert.ToInt32(DataBits);       // Set standard data bits
            _serialPort.StopBits = StopBits;                        // Set standard stop bits
            _serialPort.Parity = Parity;                            // Set standard parity
            _serialPort.ReadTimeout = ReadTimeout;                  // Set the read timeout
            _serialPort.RtsEnable = true;                           // Enable request to send
            _serialPort.DtrEnable = true;                           // Enable data terminal ready
            _serialPort.DataReceived += DataReceived;                       // Add DataReceived to the DataReceived event
        }

        /// <summary>
        /// Returns all available serial port names
        /// </summary>
        public static string[] GetPortNames()
        {
            return System.IO.Ports.SerialPort.GetPortNames();
        }

        /// <summary>
        /// Returns whether port is already open
        /// </summary>
        public bool GetPortIsOpen()
        {
            return _serialPort.IsOpen;
        }

        /// <summary>
        /// Returns the current port name
        /// </summary>
        public string GetCurrentPortName()
        {
            return _serialPort.PortName;
        }

        /// <summary>
        /// Sets the current port name
        /// </summary>
        public bool SetCurrentPortName(string portName)    // change serialport port name
        {
            // disable setting the portname while the serialport is open
            if (GetPortIsOpen()) return false;
            _serialPort.PortName = portName;
            return true;
        }

        public int GetCurrentBaudrate()    // baudrate
        {
            return _serialPort.BaudRate;
        }

        /// <summary>
        /// The baud rate is set before the open checks, so it stays changed even when the open then
        /// throws.
        /// </summary>
        public bool OpenPort(string portName, int baudrate)
        {
            _serialPort.BaudRate = baudrate;

            return OpenPort(portName);
        }

        /// <summary>
        /// Throws instead of returning false when the port is already open, when the name is not
        /// among the current system ports, or when access is denied.
        /// </summary>
        public bool OpenPort(string portName)
        {
            if (_serialPort.IsOpen)
            {
                throw new SerialPortBasicLayerException(ResultCodes.PortAlreadyOpen);
            }

            if (!GetPortNames().Contains(portName))
            {
                throw new SerialPortBasicLayerException(ResultCodes.PortDoesntExist);
            }
            _serialPort.PortName = portName;

            try
            {
                _serialPort.Open();
            }
            catch (UnauthorizedAccessException)
            {
                throw new SerialPortBasicLayerException(ResultCodes.AccessDenied);
            }
            StartMonoReader();

            return true;
        }

        /// <summary>
        /// Opens under the name already held by the port, so SetCurrentPortName or an earlier open
        /// must have set a name that still exists.
        /// </summary>
        public bool OpenPort() // port name from set port name, else first port
        {
            if (_serialPort.IsOpen)
            {
                throw new SerialPortBasicLayerException(ResultCodes.PortAlreadyOpen);
            }

            if (!GetPortNames().Contains(_serialPort.PortName))
            {
                throw new SerialPortBasicLayerException(ResultCodes.PortDoesntExist);
            }

            try
            {
                _serialPort.Open();
            }
            catch (UnauthorizedAccessException)
            {
                throw new SerialPortBasicLayerException(ResultCodes.AccessDenied);
            }
            StartMonoReader();

            return true;
        }

        /// <summary>
        /// Throws if the port is already closed, so callers must check GetPortIsOpen first if
        /// closing may happen twice.
        /// </summary>
        public void ClosePort()
        {
            if (!_serialPort.IsOpen)
            {
                throw new SerialPortBasicLayerException(ResultCodes.PortAlreadyClosed);
            }
            try
            {
                _serialPort.Close();
            }
            catch (UnauthorizedAccessException)
            {
                throw new SerialPortBasicLayerException(ResultCodes.AccessDenied);
            }
        }

        private volatile int _monoReaderGeneration;

        /// <summary>
        /// Mono never raises SerialPort.DataReceived, so there a background thread polls the open
        /// port and calls the receive handler; each open starts a new reader and ends the last.
        /// </summary>
        private void StartMonoReader()
        {
            if (Type.GetType("Mono.Runtime") == null) return;
            var generation = ++_monoReaderGeneration;
            new System.Threading.Thread(() =>
            {
                try
                {
                    while (generation == _monoReaderGeneration && _serialPort.IsOpen)
                    {
                        if (_serialPort.BytesToRead > 0) DataReceived(_serialPort, null);
                        System.Threading.Thread.Sleep(10);
                    }
                }
                catch (Exception e) when (e is InvalidOperationException || e is IOException)
                {
                    // The port was closed while it was being read.
                }
            }) { IsBackground = true }.Start();
        }

        /// <summary>
        /// Runs on the SerialPort worker thread, so DataAvailable handlers are called off the
        /// caller's thread.
        /// </summary>
        void DataReceived(object sender, SerialDataReceivedEventArgs e)               // DataReceived Event is fired very time data is received
        {
            List<byte> dataBytes = new List<byte>();
            System.IO.Ports.SerialPort sP = (System.IO.Ports.SerialPort) sender;        // Copy the sender as SerialPort
            // Drains only what is buffered right now; a frame can arrive split across several
            // events, and callers must join the pieces.
            while (sP.BytesToRead > 0)                                                  // While there is anything to read
            {
                dataBytes.Add(Convert.ToByte(sP.ReadByte()));                           // Add the byte to the ReceivedData array
            }
            string returnString = "";
            foreach (var dataByte in dataBytes)
            {
                // Each byte becomes two upper-case hex digits and a space, so 0x0A 0xFF gives "0A
                // FF ".
                returnString += dataByte.ToString("X2") + " ";
            }
            if (DataAvailable != null)
            {
                DataAvailable(this, new ReceivedDataEventArgs { DataString = returnString, DataBytes = dataBytes.ToArray() });
            }
        }

        /// <summary>
        /// Automatically converts the string into the inputed <see cref="DataFormat"/>.
        /// 
        /// </summary>
        /// <param name="dataString"></param> The data to send in the form of a string.
        /// <param name="format"></param> The format of the string: Hex or Ascii
        /// <param name="useCrc"></param> Whether or not to send the CRC with the data
        public void SendData(string dataString, DataFormat format, bool useCrc)
        {
            byte[] dataBytes;
            switch (format)
            {
                case DataFormat.Hexadecimal:
                    // Only hex input is validated here; Ascii text is encoded as-is and non-ASCII
                    // characters become '?'.
                    if (!dataString.VerifyString(format))
                        throw new SerialPortBasicLayerException(ResultCodes.InvalidCharacters);
                    dataBytes = ToByteArray(dataString);
                    break;
                case DataFormat.Ascii:
                    dataBytes = System.Text.Encoding.ASCII.GetBytes(dataString);
                    break;
                default:
                    throw new System.ArgumentException();
            }
            SendData(dataBytes, useCrc);
        }

        public void SendData(byte[] dataBytes, bool useCrc)
        {
            if (!_serialPort.IsOpen) throw new SerialPortBasicLayerException(ResultCodes.PortAlreadyClosed);
            try
            {
                if (useCrc)
                {
                    ushort crc16 = Crc16Handler.Calculate(dataBytes);
                    var crc16Msb = crc16.GetByte(MsbLsbBytes.Msb);
                    var crc16Lsb = crc16.GetByte(MsbLsbBytes.Lsb);
                    var dataLength = dataBytes.Length;
                    var dataBytesWithCrc = new byte[dataLength + 2];
                    System.Array.Copy(dataBytes, dataBytesWithCrc, dataLength);
                    // When a CRC is appended, its high byte goes first, followed by the low byte.
                    dataBytesWithCrc[dataLength] = crc16Msb;
                    dataBytesWithCrc[dataLength + 1] = crc16Lsb;
                    dataBytes = dataBytesWithCrc;
                }
                _serialPort.Write(dataBytes, 0, dataBytes.Length);
            }
            catch (IOException e)
            {
                System.Console.WriteLine(e.InnerException);
                throw;
            }
        }

        public void SendBinaryFile(string filePath)
        {
            bool useCrc = false;
            // Read file into bufferArray.
            if (!File.Exists(filePath)) throw new SerialPortBasicLayerException(ResultCodes.FileDoesntExist);
            using (FileStream fileStream = File.OpenRead(filePath))
            {
                var binaryReader = new BinaryReader(fileStream);

                // The whole file is read into memory at once, and the cast limits the length to
                // int range.
                var dataBytes = binaryReader.ReadBytes((int)(fileStream.Length));
                SendData(dataBytes, useCrc);
            }
        }

        /// <summary>
        /// Convert a hex string to a .NET Byte[] array.
        /// </summary>
        /// <param name="hexString">the string should be separated with spaces and has to be even
        /// ie. 04 67 65 74 30
        /// If the string doesn't have an even length it will throw a SerialPortBasicLayerException</param>
        public static byte[] ToByteArray(String hexString)
        {
            if (hexString.Contains(" ")) hexString = hexString.Replace(" ", "");
            if (hexString.Length % 2 != 0)
            {
                throw new SerialPortBasicLayerException(ResultCodes.HexDataNotEven);
            }
            var returnBytes = new Byte[hexString.Length / 2];
            var hexStringSplit = hexString.TakeEvery(2);
            int i = 0;
            foreach (var sByte in hexStringSplit)
            {
                // Each two-character chunk is parsed as base 16, so "4A" gives 74.
                returnBytes[i] = (byte)Convert.ToInt32(sByte, 16);
                i++;
            }
            return returnBytes;
        }
    }
}
