/*
 * Converts between raw serial bytes and AdFrame objects. Parse scans a receive buffer for the
 * two-byte header, decodes one frame according to its command and returns the bytes left after it,
 * which can be fed back in along with newly received data. GetRawData goes the other way: it
 * builds the frame as hex text from AdFrame's string getters and converts that text to bytes. The
 * Read helpers pick the address or data field that matches the frame's command.
 */
using System;
using System.Linq;
using System.Text;
using Dorrador.Lib.SerialPort.BasicLayer;

namespace Dorrador.Lib.SerialPort.AdLayer
{
    public static class AdFrameParser
    {
        /// <summary>
        /// Attempts to parse the <see cref="AdFrame"/> from the given data and return the remaining data that wasn't parsed.
        /// The data must start with the <paramref name="frameHeader"/> bytes. This method stops processing on the first non-valid frame.
        /// </summary>
        /// <param name="dataBytes"></param>
        /// <param name="frameHeader"></param>
        /// <param name="usingCrc">If true the bytes are checked as a CRC</param>
        /// <param name="dataBytesTrimmed"></param>
        /// <returns></returns>
        public static AdFrame Parse(byte[] dataBytes, UInt16 frameHeader, bool usingCrc, out byte[] dataBytesTrimmed)
        {
            bool hasFrameHeader = true;
            int pos = 0;
            int endPos = 0;
            byte tempFrameLength, tempCommand;
            ushort tempReg = 0;
            byte tempRegData = 0;
            // These placeholders fill whichever array the command does not decode, so RegData and
            // VpData are never null on a returned frame.
            byte[] tempRegDatas = new byte[1];
            ushort[] tempVpDatas = new ushort[1];
            ushort tempCrc = 0;
            try
            {
                // Each byte pair is read big-endian against frameHeader. With a header of 0xAA55
                // and input 00 AA 55 ..., the loop stops at pos 1. The last pair starts at Length
                // - 2, which bounds the search.
                if (dataBytes.Length > 1)
                {
                    while ((dataBytes[pos] << 8 | dataBytes[pos + 1]) != frameHeader)
                    {
                        ++pos;
                        if (pos > dataBytes.Length - 2)
                        {
                            hasFrameHeader = false;
                            break;
                        }
                    }
                }
                else
                {
                    hasFrameHeader = false;
                }


                if (!hasFrameHeader)
                {
                    // When no header is found, all input is discarded except a last byte that may
                    // start a header split across two reads.
                    dataBytesTrimmed = dataBytes.Length > 0 && dataBytes[dataBytes.Length - 1] == (byte)(frameHeader >> 8)
                        ? dataBytes.Skip(dataBytes.Length - 1).ToArray()
                        : dataBytes.Skip(dataBytes.Length).ToArray();
                    return null;
                }

                // The length and command bytes follow the header. If the buffer ends before them,
                // the IndexOutOfRangeException handler keeps the partial frame.
                tempFrameLength = dataBytes[pos + 2];
                tempCommand = dataBytes[pos + 3];
                CommandType commandType;
                // A number with no matching case below reaches the default branch, and the general
                // handler then discards the buffer.
                Enum.TryParse(tempCommand.ToString(), out commandType);
                switch (commandType)
                {
                    case CommandType.WriteReg:
                        // The data count is the frame length minus the command and register bytes,
                        // so a length of 4 gives two data bytes at pos + 5 and pos + 6. endPos
                        // tracks the index of the last data byte consumed.
                        tempReg = dataBytes[pos + 4];
                        tempRegDatas = new byte[tempFrameLength - 2]; // Can be 1-4
                        for (int i = 0; i < tempRegDatas.Length; i++)
                        {
                            tempRegDatas[i] = dataBytes[(pos + 5) + i];
                            endPos = (pos + 5) + i;
                        }
                        break;
                    case CommandType.ReadReg:
                        // After the register byte comes a read-length byte, which is stored as
                        // ReadLength, followed by length - 3 data bytes.
                        tempReg = dataBytes[pos + 4];
                        tempRegData = dataBytes[pos + 5];
                        tempRegDatas = new byte[tempFrameLength - 3]; // Can be 1-4
                        for (int i = 0; i < tempRegDatas.Length; i++)
                        {
                            tempRegDatas[i] = dataBytes[(pos + 6) + i];
                            endPos = (pos + 6) + i;
                        }
                        break;
                    case CommandType.WriteVp:
                        // Example: AA 55 05 cmd 10 00 00 01 gives VP address 0x1000 and (5 - 3) /
                        // 2 = 1 word, 0x0001, with endPos at 7. Integer division drops an odd
                        // leftover byte.
                        tempReg = Convert.ToUInt16(dataBytes[(pos + 4)] << 8 | dataBytes[(pos + 5)]);
                        tempVpDatas = new ushort[(tempFrameLength - 3) / 2];
                        for (int i = 0; i < tempVpDatas.Length; i++)
                        {
                            tempVpDatas[i] = Convert.ToUInt16(dataBytes[(pos + 6) + (i * 2)] << 8 | dataBytes[(pos + 7) + (i * 2)]);
                            endPos = (pos + 7) + (i * 2);
                        }
                        break;
                    case CommandType.ReadVp:
                        // The VP address and the read-length byte are followed by (length - 4) / 2
                        // big-endian words starting at pos + 7.
                        tempReg = Convert.ToUInt16(dataBytes[(pos + 4)] << 8 | dataBytes[(pos + 5)]);
                        tempRegData = dataBytes[(pos + 6)];
                        tempVpDatas = new ushort[(tempFrameLength - 4) / 2]; // Always even
                        for (int i = 0; i < tempVpDatas.Length; i++)
                        {
                            tempVpDatas[i] = Convert.ToUInt16(dataBytes[(pos + 7) + (i * 2)] << 8 | dataBytes[(pos + 8) + (i * 2)]);
                            endPos = (pos + 8) + (i * 2);
                        }
                        break;
                    case CommandType.TrendCurve:
                        // Trend curve frames are not decoded, so the general handler below drops
                        // the whole buffer.
                        throw new NotSupportedException();
                    default:
                        throw new ArgumentOutOfRangeException();
                }

                if (usingCrc)
                {
                    // The two bytes after the last data byte are read high byte first, and endPos
                    // moves past them so they are not left in the remainder.
                    tempCrc = Convert.ToUInt16(dataBytes[(endPos + 1)] << 8 | dataBytes[(endPos + 2)]);
                    endPos += 2;
                }
            }
            catch (IndexOutOfRangeException)
            {
                // A frame cut off by the end of the buffer returns null but keeps everything from
                // the header onward. The next call, with more bytes appended, can then decode the
                // frame whole.
                dataBytesTrimmed = dataBytes.Skip(pos).ToArray();
                return null;
            }
            catch (Exception e)
            {
                // Any other failure, such as an unsupported command, empties the remainder, writes
                // the message to the console and returns null.
                dataBytesTrimmed = dataBytes.Skip(dataBytes.Length).ToArray();
                Console.WriteLine("Exception Thrown: " + e.Message);
                return null;
            }
            // The returned remainder can include further frames.
            dataBytesTrimmed = dataBytes.Skip(endPos + 1).ToArray();
            // RegAddress (low byte) and VpAddress are both filled from the same decoded address,
            // so readers choose the one that matches Command. The trend curve fields are left
            // unset.
            return new AdFrame
                       {
                           Command = tempCommand,
                           FrameHeader = frameHeader,
                           FrameLength = tempFrameLength,
                           RegData = tempRegDatas,
                           VpData = tempVpDatas,
                           ReadLength = tempRegData,
                           RegAddress = (byte)tempReg,
                           VpAddress = tempReg,
                           Crc = tempCrc,
                           TimeStamp = DateTime.Now,
                           RawData = dataBytes.Skip(pos).ToArray()
                       };
        }

        /// <summary>
        /// Encodes the given <see cref="AdFrame"/> into a byte stream that can be sent through <see cref="SerialPortBasicLayer"/>
        /// </summary>
        /// <param name="adFrame"></param>
        /// <returns></returns>
        public static byte[] GetRawData(AdFrame adFrame)
        {
            // Example: header 0xAA55, length 0x05, command 0x82, VP 0x1000 and data {0x0001} give
            // "AA5505821000" plus "0001 ". This converts to the bytes AA 55 05 82 10 00 00 01,
            // with no CRC.
            string returnStrings = "";
            returnStrings += adFrame.GetFrameHeaderString();
            returnStrings += adFrame.GetFrameLengthString();
            returnStrings += adFrame.GetCommandString();
            // The address width depends on the command: commands below 0x82 take a one-byte
            // register address, 0x82 and 0x83 take a two-byte VP address, and 0x84 a one-byte
            // channel address.
            if (adFrame.Command < 130)
            {
                returnStrings += adFrame.GetRegAddressString();
            }
            else if (adFrame.Command < 132)
            {
                returnStrings += adFrame.GetVpAddressString();
            }
            else if (adFrame.Command == 0x84)
            {
                returnStrings += adFrame.GetTrendCurveAddressString();
            }
            // Commands outside 0x80 to 0x84 add no data. Commands below 0x80 still get a register
            // address from the branch above.
            switch (adFrame.Command)
            {
                case 0x80:
                    returnStrings += adFrame.GetRegDataString();
                    break;
                case 0x81:
                    returnStrings += adFrame.GetReadLengthString();
                    break;
                case 0x82:
                    returnStrings += adFrame.GetVpDataString();
                    break;
                case 0x83:
                    returnStrings += adFrame.GetReadLengthString();
                    break;
                case 0x84:
                    returnStrings += adFrame.GetTrendCurveDataString();
                    break;
            }
            return SerialPortBasicLayer.ToByteArray(returnStrings);
        }

        /// <summary>
        /// The address is returned boxed as a byte, ushort or byte, depending on the command.
        /// Callers must unbox it with that type.
        /// </summary>
        public static object ReadAddress(AdFrame adFrame)
        {
            var commandType = adFrame.GetCommandType();
            if (commandType == CommandType.ReadReg || commandType == CommandType.WriteReg) return adFrame.RegAddress;
            if (commandType == CommandType.ReadVp || commandType == CommandType.WriteVp) return adFrame.VpAddress;
            if (commandType == CommandType.TrendCurve) return adFrame.TrendCurveAddress;
            throw new ArgumentOutOfRangeException();
        }

        public static object[] ReadData(AdFrame adFrame)
        {
            CommandType commandType = adFrame.GetCommandType();
            if (commandType == CommandType.ReadReg || commandType == CommandType.WriteReg) return adFrame.RegData.Cast<object>().ToArray();
            if (commandType == CommandType.ReadVp || commandType == CommandType.WriteVp) return adFrame.VpData.Cast<object>().ToArray();
            if (commandType == CommandType.TrendCurve) return adFrame.TrendCurveData.Cast<object>().ToArray();
            throw new ArgumentOutOfRangeException();
        }

        /// <summary>
        /// The byte-sized trend curve address is printed with four digits, so 0x05 becomes "0005".
        /// </summary>
        public static string ReadAddresString(AdFrame adFrame)
        {
            var commandType = adFrame.GetCommandType();
            if (commandType == CommandType.ReadReg || commandType == CommandType.WriteReg) return adFrame.RegAddress.ToString("X2");
            if (commandType == CommandType.ReadVp || commandType == CommandType.WriteVp) return adFrame.VpAddress.ToString("X4");
            if (commandType == CommandType.TrendCurve) return adFrame.TrendCurveAddress.ToString("X4");
            throw new ArgumentOutOfRangeException();
        }

        /// <summary>
        /// Each element is unboxed as exactly the type ReadData boxed it with (byte, ushort or
        /// short), and every value is followed by a space.
        /// </summary>
        public static string ReadDataString(AdFrame adFrame)
        {
            var dataString = new StringBuilder();
            CommandType commandType = adFrame.GetCommandType();
            if (commandType == CommandType.ReadReg || commandType == CommandType.WriteReg)
            {
                foreach (var b in ReadData(adFrame))
                {
                    dataString.Append(((byte)b).ToString("X2") + " ");
                }
                return dataString.ToString();
            }
            if (commandType == CommandType.ReadVp || commandType == CommandType.WriteVp)
            {
                foreach (var b in ReadData(adFrame))
                {
                    dataString.Append(((ushort)b).ToString("X4") + " ");
                }
                return dataString.ToString();
            }
            if (commandType == CommandType.TrendCurve)
            {
                foreach (var b in ReadData(adFrame))
                {
                    dataString.Append(((short)b).ToString("X4") + " ");
                }
                return dataString.ToString();
            }
            throw new ArgumentOutOfRangeException();
        }
    }
}
