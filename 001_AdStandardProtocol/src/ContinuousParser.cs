/*
 * Turns a stream of bytes into packets with a byte-at-a-time state machine. It looks for the two
 * header bytes and takes a byte count, then reads the command, address, the value count on reads
 * only, the values and, if enabled, the CRC. SerialPacketParsed is raised once the counted bytes
 * are in. All progress lives in fields between AddByte calls, so a frame may arrive split across
 * any number of calls. The command byte picks the packet class through HelperMethods and
 * SerialPacketFactory, and the packet's address type decides whether addresses and values take one
 * byte or two. An optional DispatcherTimer drops a half-read frame when bytes stop arriving.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Threading;

namespace AdStandardProtocol
{
    public class ContinuousParser
    {
        private short _frameHeader;
        private byte _frameHeaderHigh;
        private byte _frameHeaderLow;

        /// <summary>
        /// Commands accepted right after the byte count. Any other byte there drops the frame, and
        /// the parser looks for a header again.
        /// </summary>
        private readonly byte[] _validCommands = { 0x80, 0x81, 0x82, 0x83 };
        private readonly byte[] _vpCommands = { 0x82, 0x83 };
        private readonly byte[] _registerCommands = { 0x80, 0x81 };
        private readonly byte[] _writeCommands = { 0x80, 0x82 };
        private readonly byte[] _readCommands = { 0x81, 0x83 };

        /// <summary>
        /// Setting the header also splits it into the two bytes compared against the stream. For
        /// example, 0x5AA5 gives a high byte of 0x5A, matched first, and a low byte of 0xA5.
        /// </summary>
        public short FrameHeader
        {
            get => _frameHeader;
            private set
            {
                _frameHeader = value;
                _frameHeaderHigh = (byte)((value & 0xFF00) >> 8);
                _frameHeaderLow = (byte)(value & 0x00FF);
            }
        }

        /// <summary>
        /// When set, the last two counted bytes of each frame are read as the CRC, high byte first,
        /// and stored in the packet's Crc16.
        /// </summary>
        public bool UseCrc { get; private set; }

        public ParseState CurrentState { get; private set; }

        /// <summary>
        /// _bytesRead counts bytes from the command onwards. It is compared with _byteCount, the
        /// frame's count byte, to find where the frame ends.
        /// </summary>
        private byte _bytesRead;
        private byte _byteCount;
        private byte _command;

        /// <summary>
        /// Packet under construction. A new one is created for each accepted command, so the parser
        /// does not touch a packet after emitting it.
        /// </summary>
        private ISerialPacket _serialPacket;

        /// <summary>
        /// Set between the two bytes of a 16-bit address or value. It is shared by address and
        /// value reading and cleared by Reset.
        /// </summary>
        private bool _highByteReceived;
        private byte _highByte;
        private int _crc;

        public event EventHandler<ISerialPacket> SerialPacketParsed;

        private readonly DispatcherTimer _timeoutTimer;

        /// <summary>
        /// With no timeout no timer is created, and a partial frame waits for more bytes however
        /// long the gap. The DispatcherTimer is tied to the dispatcher of the thread that builds
        /// the parser, so Tick runs there.
        /// </summary>
        public ContinuousParser(short frameHeader, bool useCrc, TimeSpan? timeout = null)
        {
            FrameHeader = frameHeader;
            UseCrc = useCrc;

            if (timeout != null)
            {
                _timeoutTimer = new DispatcherTimer
                {
                    Interval = timeout.Value, 
                    IsEnabled = false
                };
                _timeoutTimer.Tick += TimeoutTimer_Tick;
            }
        }

        /// <summary>
        /// Fires only when no byte has arrived for a whole interval, because AddByte restarts the
        /// timer on every byte. It stops itself and stays idle until the next byte.
        /// </summary>
        private void TimeoutTimer_Tick(object sender, EventArgs e)
        {
            _timeoutTimer.Stop();
            Reset();
        }

        /// <summary>
        /// Drops any partial frame. Counters and the CRC are left as they are because they are set
        /// afresh when the next count byte and CRC bytes are read.
        /// </summary>
        public void Reset()
        {
            _highByteReceived = false;
            CurrentState = ParseState.WaitingForHeaderHigh;
        }

        /// <summary>
        /// Parses input bytes and generates serial packets which are emitted in the SerialPacketParsed event.
        /// </summary>
        /// <param name="data"></param>
        public void AddBytes(IEnumerable<byte> data)
        {
            foreach (var d in data)
                AddByte(d);
        }

        /// <summary>
        /// Raises SerialPacketParsed synchronously, from inside this call, when this byte completes
        /// a frame.
        /// </summary>
        public void AddByte(byte data)
        {
            if (_timeoutTimer != null)
            {
                // Stop followed by Start restarts the interval, so the timeout measures the gap
                // since the last byte, not the age of the frame.
                if (_timeoutTimer.IsEnabled)
                {
                    _timeoutTimer.Stop();
                    _timeoutTimer.Start();
                }
                else
                {
                    _timeoutTimer.Start();
                }
            }

            switch (CurrentState)
            {
                case ParseState.WaitingForHeaderHigh:
                    CurrentState = data == _frameHeaderHigh
                        ? ParseState.WaitingForHeaderLow
                        : ParseState.WaitingForHeaderHigh;
                    break;
                case ParseState.WaitingForHeaderLow:
                    CurrentState = data == _frameHeaderLow
                        ? ParseState.WaitingForByteCount
                        : ParseState.WaitingForHeaderHigh;
                    break;
                // The count covers every byte after itself: command, address, value count, values
                // and, with CRC, the two CRC bytes.
                case ParseState.WaitingForByteCount:
                    _bytesRead = 0;
                    _byteCount = data;
                    CurrentState = ParseState.WaitingForCommand;
                    break;
                default:
                    // Counted before the inner switch so that the end-of-frame check below
                    // includes this byte.
                    _bytesRead++;
                    switch (CurrentState)
                    {
                        case ParseState.WaitingForCommand:
                            _command = data;
                            // A rejected command byte is not re-examined as a header byte; the
                            // search for a header starts with the next byte.
                            if (!VerifyIsValidCommand(_command))
                            {
                                CurrentState = ParseState.WaitingForHeaderHigh;
                            }
                            else
                            {
                                // The byte goes through its decimal text, which Enum.Parse reads
                                // as a numeric value: 0x82 becomes "130" and parses to WriteVp.
                                var commandType = HelperMethods.ParseSerialPacketCommandType(_command.ToString());
                                _serialPacket = SerialPacketFactory.GetSerialPacket(commandType);
                                CurrentState = ParseState.WaitingForAddress;
                            }
                            break;
                        case ParseState.WaitingForAddress:
                            // VP packets use 16-bit addresses sent high byte first; register
                            // packets use a single byte.
                            if (_serialPacket is IAddressableSerialPacket<short>)
                            {
                                if (!_highByteReceived)
                                {
                                    _highByte = data;
                                    _highByteReceived = true;
                                }
                                else
                                {
                                    _highByteReceived = false;
                                    ((IAddressableSerialPacket<short>)_serialPacket).Address =
                                        (short)((_highByte << 8) + data);
                                    // Read commands carry a value count after the address; write
                                    // commands go straight to values.
                                    if (VerifyIsReadCommand(_serialPacket.Command))
                                    {
                                        CurrentState = ParseState.WaitingForValueCount;
                                    }
                                    else
                                    {
                                        CurrentState = ParseState.WaitingForValues;
                                    }
                                }
                            }
                            else
                            {
                                ((IAddressableSerialPacket<byte>)_serialPacket).Address = data;
                                if (VerifyIsReadCommand(_serialPacket.Command))
                                {
                                    CurrentState = ParseState.WaitingForValueCount;
                                }
                                else
                                {
                                    CurrentState = ParseState.WaitingForValues;
                                }
                            }
                            break;
                        case ParseState.WaitingForValueCount:
                            ((IReadSerialPacket)_serialPacket).ValueCount = data;
                            // A request carries no values: its CRC follows the value count.
                            CurrentState = UseCrc && (_byteCount - _bytesRead) < 3
                                ? ParseState.WaitingForCrc
                                : ParseState.WaitingForValues;
                            break;
                        // Values are collected until the byte count is used up, so the value count
                        // byte does not limit how many are read.
                        case ParseState.WaitingForValues:
                            if (_serialPacket is IAddressableSerialPacket<short>)
                            {
                                if (!_highByteReceived)
                                {
                                    _highByte = data;
                                    _highByteReceived = true;
                                }
                                else
                                {
                                    _highByteReceived = false;
                                    ((IAddressableSerialPacket<short>)_serialPacket).Values.Add((short)((_highByte << 8) +
                                        data));
                                }
                            }
                            else
                            {
                                ((IAddressableSerialPacket<byte>)_serialPacket).Values.Add(data);
                            }

                            // With CRC, fewer than three bytes left means only the two CRC bytes
                            // remain. Example: a write register frame with count 5 uses three
                            // bytes for command, address and one value, leaving 2, so the next two
                            // bytes become the CRC.
                            if (UseCrc && (_byteCount - _bytesRead) < 3)
                            {
                                CurrentState = ParseState.WaitingForCrc;
                            }
                            break;
                        case ParseState.WaitingForCrc:
                            // The first CRC byte arrives with one byte left and becomes the high
                            // half. The second arrives with none left and is added as the low
                            // half.
                            if (_byteCount - _bytesRead == 1)
                            {
                                _crc = data << 8;
                            }
                            if (_byteCount - _bytesRead == 0)
                            {
                                _crc += data;
                            }

                            break;
                    }

                    // Checked after every counted byte, so a count smaller than the frame's fields
                    // ends the frame early; a count of 1 emits a packet holding only its command.
                    // Example without CRC: a read VP request with count 4 ends on its value count
                    // byte and has no values.
                    if (_bytesRead >= _byteCount)
                    {
                        if (UseCrc)
                        {
                            _serialPacket.Crc16 = _crc;
                        }
                        CurrentState = ParseState.WaitingForHeaderHigh;
                        // Header and count are copied onto the packet at emission so that ToBytes
                        // can rebuild the frame from it.
                        _serialPacket.ByteCount = _byteCount;
                        _serialPacket.FrameHeaderHigh = _frameHeaderHigh;
                        _serialPacket.FrameHeaderLow = _frameHeaderLow;
                        SerialPacketParsed?.Invoke(this, _serialPacket);
                    }
                    break;
            }
        }

        /// <summary>
        /// Only membership is checked here; the factory then builds the packet class for the
        /// matching command type.
        /// </summary>
        private bool VerifyIsValidCommand(byte command)
        {
            return _validCommands.Contains(command);
        }

        private bool VerifyIsVpCommand(byte command)
        {
            return _vpCommands.Contains(command);
        }

        private bool VerifyIsReadCommand(byte command)
        {
            return _readCommands.Contains(command);
        }
    }
}
