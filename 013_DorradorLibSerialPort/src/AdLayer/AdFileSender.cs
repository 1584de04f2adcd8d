using System;
using System.Text;
using System.IO.Ports;
using System.Threading;
using System.IO;
using System.ComponentModel;
using Dorrador.Lib.HelperClasses;
using Dorrador.Lib.SerialPort.BasicLayer;

namespace Dorrador.Lib.SerialPort.AdLayer
{
    /// <summary>
    /// Class for sending the onboard firmware images and config files.
    /// </summary>
    public class AdFileSender
    {
        // Constant standard for OK response
        private const string OkData = "4F4B";

        // Timeout while waiting for OK response (determines OK response freq.)
        private const int TimeoutLimit = 50;

        /// <summary>
        /// Counts loop passes of the OK waiter; with TimeoutLimit 50 and a 50 ms sleep per pass the
        /// wait lasts about 50 × 50 = 2500 ms.
        /// </summary>
        private int _timeoutCounter;
        /// <summary>
        /// Set from the serial receive event and read by the worker thread; it is reset only at the
        /// end of WaitForOk, so an OK that arrives before a send starts is still taken as the
        /// reply.
        /// </summary>
        private bool _okReceived;

        // Constant post delay
        private const int ConfigFilePostDelay = 200;
        /// <summary>
        /// Passed to the worker as the sleep after the file is written, before the worker reports
        /// completion.
        /// </summary>
        private const int ImageFilePostDelay = 200;

        private readonly SerialPortBasicLayer _serialPortBasicLayer;
        /// <summary>
        /// One worker serves both senders, so while it is busy a second SendConfigurationFile(path,
        /// id) or SendImageFile call returns without sending anything.
        /// </summary>
        private readonly BackgroundWorker _okWaiterBackgroundWorker = new BackgroundWorker();
        
        // Progress report
        public event EventHandler<DoWorkEventArgs> SendingFileTry;
        /// <summary>
        /// Raised on the worker's completion path; Result is true only when OK was seen within the
        /// timeout.
        /// </summary>
        public event EventHandler<RunWorkerCompletedEventArgs> SendingFileComplete;

        public AdFileSender(SerialPortBasicLayer serialPortBasicLayer)
        {
            _serialPortBasicLayer = serialPortBasicLayer;
            // Every received chunk replaces the OK flag, so a later non-OK chunk clears an OK the
            // worker has not yet seen.
            _serialPortBasicLayer.DataAvailable += CheckAvailableData;
            _okWaiterBackgroundWorker.DoWork += WaitForOk;
            _okWaiterBackgroundWorker.RunWorkerCompleted += WaitForOkComplete;
        }

        /// <summary>
        /// Background worker response for waiting for OK response
        /// </summary>
        private void WaitForOk(object sender, DoWorkEventArgs e)
        {
            // Initialize OK waiter
            _timeoutCounter = 0;
            // Stays false when the loop runs out of passes without an OK, which is how a timeout
            // is reported.
            e.Result = false;

            // Start OK waiter loop
            while (_timeoutCounter++ < TimeoutLimit)
            {
                // Report progress
                if (SendingFileTry != null)
                {
                    // Raised from the worker thread, so handlers must marshal to the UI
                    // themselves; the argument is the pass count from 1 to 50.
                    SendingFileTry(this, new DoWorkEventArgs(_timeoutCounter));
                }

                // Check for OK
                if (!_okReceived)
                {
                    // The timeout limit doubles as the poll interval in milliseconds.
                    Thread.Sleep(TimeoutLimit);
                }
                else /* OK Received */
                {
                    // Initialize message arguments
                    var msgArgs = e.Argument as object[];

                    // If Successful, send the file
                    if (msgArgs != null)
                    {
                        // Extract args
                        var filePath = msgArgs[0] as string;
                        // The argument array is built as { path, post delay[, high speed] };
                        // ToInt32 is a helper on object.
                        var postDelay = msgArgs[1].ToInt32();
                        // Config sends pass only two items, so a missing third item means normal
                        // speed.
                        var useHighSpeed = msgArgs.Length > 2 && (bool)msgArgs[2];

                        // Report progress
                        if (SendingFileTry != null)
                        {
                            // Reports the bare file name so listeners can tell this event from the
                            // numeric pass reports.
                            SendingFileTry(this, new DoWorkEventArgs(Path.GetFileName(filePath)));
                        }

                        // Update port parameters if high speed
                        if (useHighSpeed)
                        {
                            // Name and rate are saved first because ClosePort does not keep them
                            // and the port must be reopened with the earlier settings.
                            var portName = _serialPortBasicLayer.GetCurrentPortName();
                            var currentBaudrate =
                                _serialPortBasicLayer.GetCurrentBaudrate();

                            // Close, Reopen in high baudrate, send, close, reopen, in previous baudrate
                            _serialPortBasicLayer.ClosePort();
                            // The image request sent by SendImageFile carries the high-speed flag,
                            // so the device is expected at this rate for the file body.
                            _serialPortBasicLayer.OpenPort(portName, 6250000);
                            try
                            {
                                _serialPortBasicLayer.SendBinaryFile(filePath); /* Send File */
                            }
                            finally
                            {
                                _serialPortBasicLayer.ClosePort();
                                // The OK reply and later frames arrive at the original rate, so the
                                // port is restored even on normal completion.
                                _serialPortBasicLayer.OpenPort(portName, currentBaudrate);
                            }
                        }
                        else
                        {
                            // Send the file
                            _serialPortBasicLayer.SendBinaryFile(filePath); /* Send File */
                        }
                        
                        // Wait a little before posting ok not to block other processes
                        Thread.Sleep(postDelay);
                    }

                    // A null argument still counts as success; only the send is skipped.
                    e.Result = true;
                    // Stops polling so no further progress events follow the OK.
                    break; /*loop will not continue*/
                }
            }

            // Initialize ok status
            _okReceived = false;
        }

        /// <summary>
        /// Called when OK is received
        /// </summary>
        private void WaitForOkComplete(object sender, RunWorkerCompletedEventArgs e)
        {
            // Completed
            if (SendingFileComplete != null)
            {
                // Passes a copy of the worker result on with this sender as the source. A worker
                // error goes on as a failed send, since Result throws while Error is set.
                SendingFileComplete(this, 
                    new RunWorkerCompletedEventArgs(e.Error == null && !e.Cancelled ? e.Result : false, null, e.Cancelled));
            }
        }

        /// <summary>
        /// Written high byte first into every frame; the value must be set before any send.
        /// </summary>
        public ushort FrameHeader { get; set; }

        /// <summary>
        /// Sends the library id frame, then waits in the background for OK before streaming the
        /// file.
        /// </summary>
        public void SendConfigurationFile(string filePath, int libId)
        {
            // Initialize Serial Port Parameters
            const bool extraLogs = false;

            // Pass if already working
            if (_okWaiterBackgroundWorker.IsBusy)
            {
                // Ignored rather than queued when a transfer is already in progress.
                return;
            }

            // Send lib id, this pauses the file update thread also
            byte[] libIdData =
            {
                FrameHeader.GetByte(1),
                FrameHeader.GetByte(0),
                0x03,
                0x8F,
                0x55,
                libId.GetByte(0)
            };
            // Sent synchronously before the worker starts, so the device's OK can only answer this
            // frame.
            _serialPortBasicLayer.SendData(libIdData, extraLogs);
            
            // Wait for OK in this library version
            _okWaiterBackgroundWorker.RunWorkerAsync(
                new object[] { filePath, ConfigFilePostDelay });
        }

        /// <summary>
        /// Parses lines such as "R5 = 3A" and writes each as a register write, then sends the end
        /// marker; it does not wait for OK.
        /// </summary>
        public void SendConfigurationFile(string filePath)
        {
            // Initialize Serial Port Parameters
            const bool extraLogs = false;

            // Load configuration file
            var confFs = new StreamReader(filePath, Encoding.ASCII);
            // Reused for each register frame and then for the final end frame.
            byte[] registerWriteCommand;

            // Register write command

            // Read until end of file
            while (!confFs.EndOfStream)
            {
                // Get current line string
                var confFsLnStr = confFs.ReadLine();
                // ReadLine returns null only at end of stream, so this is a guard.
                if (confFsLnStr == null) continue;

                // Check for register command
                var confFsLnStrRegex = new System.Text.RegularExpressions.Regex("R.\\s*=\\s*..");
                // The pattern takes one character after R and two after '=', so "R5=3A" gives
                // register 5 and value 3A; longer ids or values are cut short.
                var confFsLnStrMatch = confFsLnStrRegex.Match(confFsLnStr);
                // Lines without a register assignment, such as comments, are skipped.
                if (!confFsLnStrMatch.Success) continue;

                // Split values (Register Id and its value)
                var splitValues = confFsLnStrMatch.ToString().Replace("R", "").Split('=');

                // Extract address value
                byte registerAddress = (byte) (Convert.ToInt32(splitValues[0].Trim(), 16) + 0x10);

                // Extract data value
                byte[] registerData = { Convert.ToByte(splitValues[1].Trim(), 16) };

                // Build register write command
                var adFrame = new AdFrame
                {
                    FrameHeader = FrameHeader,
                    Command = ((byte)CommandType.WriteReg),
                    RegAddress = registerAddress,
                    RegData = registerData,
                    FrameLength = 3
                };

                // Length 3 covers command, address and one data byte.
                registerWriteCommand = adFrame.GetRawData();

                // Send register write command
                _serialPortBasicLayer.SendData(registerWriteCommand, extraLogs);
            }

            // Send OK to end update sequence
            var okCommand =
                new AdFrame()
                {
                    FrameHeader = FrameHeader,
                    Command = ((byte)CommandType.WriteReg),
                    RegAddress = 0x1D,
                    RegData = new byte[] { 0x5A },
                    FrameLength = 3
                };

            // Writing 0x5A to register 0x1D is what ends the update sequence on the device.
            registerWriteCommand = okCommand.GetRawData();

            // Send ok command
            _serialPortBasicLayer.SendData(registerWriteCommand, extraLogs);
            // The reader is closed only on the normal path, so an exception while parsing leaves
            // the file open.
            confFs.Close();


            // Send completed progress signal
            WaitForOkComplete(
                this,
                new RunWorkerCompletedEventArgs(true, null, false));
        }

        /// <summary>
        /// picId is sent high byte first; the device's OK triggers the file body, optionally at
        /// 6,250,000 baud.
        /// </summary>
        public void SendImageFile(string filePath, int picId, bool useHighSpeed)
        {
            // Define extra logs
            const bool extraLogs = false;

            // Pass if already working
            if (_okWaiterBackgroundWorker.IsBusy)
            {
                // Busy worker means another transfer waits for OK, so this request is dropped.
                return;
            }

            // Define filename request command
            byte[] filenameRequestCommand = {0, 0, 0x06, 0x80, 0xF5, 0x5A, 0, 0, 0};
            // Bytes 0-1 are the frame header, high byte first.
            filenameRequestCommand[0] = FrameHeader.GetByte(1);
            filenameRequestCommand[1] = FrameHeader.GetByte(0);
            // Byte 6 tells the device whether the image will follow at high speed.
            filenameRequestCommand[6] = (byte) (useHighSpeed ? 0x1 : 0); // High speed
            // Bytes 7-8 are the picture id, high byte first; only the low 16 bits are sent.
            filenameRequestCommand[7] = picId.GetByte(1);
            filenameRequestCommand[8] = picId.GetByte(0);

            // Send requests
            _serialPortBasicLayer.SendData(filenameRequestCommand, extraLogs);
            _okWaiterBackgroundWorker.RunWorkerAsync(
                new object[] { filePath, ImageFilePostDelay, useHighSpeed });
        }

        /// <summary>
        /// Marks OK only when the whole received chunk, spaces removed, equals the OK string; an OK
        /// split across two chunks or joined to other data is not seen.
        /// </summary>
        private void CheckAvailableData(object sender, ReceivedDataEventArgs e)
        {
            // Empty or whitespace chunks count as "no OK" instead of keeping the earlier state.
            if (string.IsNullOrWhiteSpace(e.DataString))
            {
                _okReceived = false;
                return;
            }

            _okReceived = e.DataString.Replace(" ", "") == OkData;
        }

    }
}
