using System;
using System.Linq;
using System.Text;
using System.IO;
using System.Globalization;
using System.IO.Ports;
using System.Threading;
using Dorrador.Lib.HelperClasses;

namespace Dorrador.Lib.SerialPort.BasicLayer
{
    /// <summary>
    /// Operational interface between user MCU and the development kit via serial port
    /// </summary>
    public partial class SerialPortBasicLayer
    {
        /// <summary>
        /// Static, so every instance shares the last chunk read by ReadPort.
        /// </summary>
        private static string _receivedData;

        /// <summary>
        /// Returns PortAlreadyOpen both when the port was already open and after a successful open,
        /// so callers cannot tell the two apart from the code.
        /// </summary>
        public ResultCodes PortOpenWithResult(string portName, int baudRate)
        {
            // Return result codes if port does not exist or can not
            // be accessed

            // If already open, can't open
            if (_serialPort.IsOpen)
            {
                // Leaves name and rate unchanged, since changing PortName on an open port throws.
                return ResultCodes.PortAlreadyOpen;
            }

            // Set up parameters
            _serialPort.PortName = portName;
            _serialPort.BaudRate = baudRate;

            // Try to open port
            try
            {
                _serialPort.Open();
            }
            catch (Exception ex)
            {
                // Port does not exist
                if (ex is System.IO.FileNotFoundException)
                {
                    // Errors other than missing port or access denied are rethrown to the caller.
                    return ResultCodes.PortDoesntExist;
                }

                // Access denied
                if (ex is UnauthorizedAccessException)
                {
                    return ResultCodes.AccessDenied;
                }

                // If facing other exceptions, rethrow
                throw;
            }

            // If operation performed successfully, report the port as open
            return ResultCodes.PortAlreadyOpen;
        }

        /// <summary>
        /// Closes Serial Port
        /// </summary>

        public ResultCodes ClosePortWithResult()
        {
            // Closing an unplugged device can throw IOException, which is mapped to
            // PortDoesntExist.
            try
            {
                if (_serialPort.IsOpen)
                {
                    _serialPort.Close();
                    // Reopening too soon after Close can fail while the driver still holds the
                    // port.
                    Thread.Sleep(100); // Wait a little until port completely closed
                    return ResultCodes.PortAlreadyClosed;
                }
            }
            catch (System.IO.IOException)
            {
                return ResultCodes.PortDoesntExist;
            }
            return ResultCodes.PortAlreadyClosed;
        }


        /// <summary>
        /// Never assigned, so always Hexadecimal (the default); the string senders follow it.
        /// </summary>
        public readonly DataFormat DataFormat;

        // Result of data to be sent through serial port as string
        private string _dataSendString;

        public void SendData(string data)
        {
            _dataSendString = data;

            try
            {
                switch (DataFormat)
                {
                    case DataFormat.Hexadecimal:
                        // Expects single-space separated hex bytes such as "5A A5 03"; a double
                        // space produces an empty token that fails to parse.
                        var splittedDataString = data.Trim().Split(' ');

                        // Send bytes separately
                        foreach (var hexValByteStr in splittedDataString)
                        {
                            // One byte per Write call, so a bad token leaves the bytes before it
                            // already sent.
                            _serialPort.Write(new[] {hexValByteStr.ToByte(NumberStyles.HexNumber)}, 0, 1);
                        }
                        break;

                    case DataFormat.Ascii:
                        _serialPort.Write(data);
                        break;
                }
            }
            catch (InvalidOperationException ioe)
            {
                // Catch closed port exceptions
                if (ioe is System.IO.IOException)
                {
                    // An IOException is never an InvalidOperationException, so this branch never
                    // runs and the exception is always rethrown.
                    Console.WriteLine("Port was closed unexpectedly");
                }
                throw;
            }
        }

        public void SendDataWithResult(string data)
        {
            _dataSendString = data;

            // Null or empty input fails before any byte is written.
            if (string.IsNullOrEmpty(data))
            {
                // Throw exception if null or empty
                throw new Exception(ResultCodes.InvalidCharacters.ToString());
            }

            try
            {
                switch (DataFormat)
                {
                    case DataFormat.Hexadecimal:
                        // Hexadecimal Data Format
                        var hexValStrAry = data.Trim().Split(' ');
                        
                        // Send point to point
                        foreach (var hexVal in hexValStrAry)
                        {
                            _serialPort.Write(new[] {hexVal.ToByte(NumberStyles.HexNumber)}, 0, 1);    
                        }
                        break;

                    case DataFormat.Ascii:
                        _serialPort.Write(data);
                        break;
                }

                // Present Result of Data Written to Port
                if (WriteCallbackHandler != null)
                {
                    // The callback receives the original string, not the bytes that were sent.
                    WriteCallbackHandler(null, new SentDataEventArgs(data));
                }
            }
            catch (FormatException fe)
            {
                // Any badly formed token is reported as HexDataNotEven, whatever the real cause.
                throw new Exception(ResultCodes.HexDataNotEven.ToString(), fe);
            }
            catch (InvalidOperationException ioe)
            {
                // Catch closed port exceptions
                if (ioe is System.IO.IOException)
                {
                    Console.WriteLine("Port was closed unexpectedly");

                    // Throw Error
                    if (ErrorCallbackHandler != null)
                    {
                        ErrorCallbackHandler(this,
                                             new HelperClasses.ProcessEventArgs(
                                                 ResultCodes.PortDoesntExist.GetHashCode(),
                                                 ResultCodes.PortDoesntExist.ToString()));
                    }
                }
                // A closed port throws InvalidOperationException, which goes on to the caller.
                throw;
            }
        }

        public event EventHandler<SentDataEventArgs> WriteCallbackHandler;

        // Progress and error handlers
        public event EventHandler<HelperClasses.ProcessEventArgs> ErrorCallbackHandler;

        /// <summary>
        /// Static handler; stores received text only in the shared field and never raises
        /// DataAvailable.
        /// </summary>
        private static void ReadPort(object sender, SerialDataReceivedEventArgs e)
        {
            try
            {
                switch (e.EventType)
                {
                    case SerialData.Eof:
                        break;

                    case SerialData.Chars:
                        // Store received data
                        _receivedData = ((System.IO.Ports.SerialPort) (sender)).ReadExisting();
                        break;
                }
            }
            catch (InvalidOperationException)
            {
                // Port Closed!
            }
        }


        /// <summary>
        /// Fills count random bytes and sends them, for link testing.
        /// </summary>
        public void SendRandomIntegerData(int count)
        {
            // Prepare data to be sent
            var textDataToSend = new byte[count];

            // Create a byte random data assuming it to be ascii codes
            var randomGen = new Random();

            for (var i = 0; i < textDataToSend.Length; i++)
            {
                // Next(0, 255) excludes 255, so values run from 0 to 254.
                textDataToSend[i] = (byte) randomGen.Next(0, 255);
            }

            // Show result
            Console.WriteLine("Sent : " + BitConverter.ToString(textDataToSend));
            SendData(textDataToSend, false);
        }
    }

    /// <summary>
    /// Data format selections for sending and receiving
    /// data.
    /// </summary>
    public enum DataFormat
    {
        Hexadecimal,
        Ascii,
        Hex = Hexadecimal,
        ASCII = Ascii
    }

    /// <summary>
    /// Result codes send on signal events for parsers etc,
    /// </summary>
    public enum ResultCodes
    {
        /// <summary>
        /// Also returned after a successful open; PortAlreadyClosed after a successful close.
        /// </summary>
        PortAlreadyOpen,
        PortAlreadyClosed,
        PortDoesntExist,
        AccessDenied,
        InvalidCharacters,
        HexDataNotEven,
        FileDoesntExist,
        PortAccessDenied = AccessDenied,
        DataContainsInvalidCharacters = InvalidCharacters,
        DataHasWrongLength = HexDataNotEven,
        CannotOpenFile = FileDoesntExist
    }
}
