/*
 * Holds one frame of a header-led serial protocol as separate fields and turns those fields into
 * hex text for display and for encoding. Which fields matter depends on the command. Register
 * frames use RegAddress, ReadLength and RegData. VP frames use VpAddress, ReadLength and VpData.
 * Trend curve frames use TrendCurveAddress and TrendCurveData. AdFrameParser.GetRawData joins the
 * per-field hex getters into the byte stream, so each getter's digit width sets that field's byte
 * width on the wire.
 */
using System;
using System.Collections;
using System.Linq;
using System.Text;
using Dorrador.Lib.SerialPort.BasicLayer;

namespace Dorrador.Lib.SerialPort.AdLayer
{
    public class AdFrame
    {
        /// <summary>
        /// Always 0xAA55
        /// </summary>
        public UInt16 FrameHeader { get; set; }

        /// <summary>
        /// Total Frame count after the length including Command, Address, Data and CRC
        /// </summary>
        public byte FrameLength { get; set; }

        /// <summary>
        /// Command used to read or write
        /// </summary>
        public byte Command { get; set; }

        /// <summary>
        /// Address of the Register
        /// </summary>
        public byte RegAddress { get; set; }

        /// <summary>
        /// Address of the Variable Pointer
        /// </summary>
        public UInt16 VpAddress { get; set; }

        /// <summary>
        /// Address of the Channels
        /// </summary>
        public byte TrendCurveAddress { get; set; }

        /// <summary>
        /// Register Read Length
        /// </summary>
        public byte ReadLength { get; set; }

        /// <summary>
        /// Register Data
        /// </summary>
        public byte[] RegData { get; set; }

        /// <summary>
        /// Variable Pointer Data
        /// </summary>
        public UInt16[] VpData { get; set; }

        /// <summary>
        /// Curve Data
        /// </summary>
        public Int16[] TrendCurveData { get; set; }

        /// <summary>
        /// The Frame Cyclic redundancy check is appended immediatly to the data
        /// </summary>
        public UInt16 Crc { get; set; }

        /// <summary>
        /// The timestamp of the reception (not transmission) of this frame
        /// </summary>
        public DateTime TimeStamp { get; set; }

        /// <summary>
        /// The raw data of this frame (excluding header).
        /// </summary>
        public byte[] RawData { get; set; }

        /// <summary>
        /// Packs up to eight flags into TrendCurveAddress, with bits[0] becoming the least
        /// significant bit. For example, {true, false, true} gives 0x05. Positions past the array's
        /// length stay zero, and more than eight flags throw ArgumentOutOfRangeException.
        /// </summary>
        public void SetTrendCurveAdressBits(BitArray bits)
        {
            if (bits.Length > 8) throw new ArgumentOutOfRangeException();
            var bytes = new byte[1];
            bits.CopyTo(bytes, 0);
            TrendCurveAddress = bytes[0];
        }

        /// <summary>
        /// Always returns eight flags, where index i holds bit i of TrendCurveAddress, so 0x05
        /// yields true at indexes 0 and 2 only.
        /// </summary>
        public BitArray GetTrendCurveAdressBits()
        {
            var bits = new BitArray(8);
            for (int i = 0; i < 8; i++)
            {
                bits[i] = (TrendCurveAddress & (1 << i)) >= 1;
            }
            return bits;
        }
        public string GetFrameHeaderString()
        {
            return FrameHeader.ToString("X4");
        }
        public string GetFrameLengthString()
        {
            return FrameLength.ToString("X2");
        }
        public string GetCommandString()
        {
            return Command.ToString("X2");
        }

        /// <summary>
        /// The byte's decimal text is parsed as a numeric enum value, so a byte with no named
        /// CommandType member still maps to the value with that number.
        /// </summary>
        public CommandType GetCommandType()
        {
            CommandType commandtype;
            Enum.TryParse(Command.ToString(), true, out commandtype);
            return commandtype;
        }
        public void SetCommandType(CommandType commandType)
        {
            Command = Convert.ToByte(commandType);
        }
        public string GetRegAddressString()
        {
            return RegAddress.ToString("X2");
        }
        public string GetVpAddressString()
        {
            return VpAddress.ToString("X4");
        }
        public string GetTrendCurveAddressString()
        {
            return TrendCurveAddress.ToString("X2");
        }
        public string GetReadLengthString()
        {
            return ReadLength.ToString("X2");
        }

        /// <summary>
        /// Each byte becomes two hex digits and a space, so {0x01, 0x2A} gives "01 2A ".
        /// SerialPortBasicLayer.ToByteArray strips the spaces again, and an empty array adds no
        /// bytes.
        /// </summary>
        public string GetRegDataString()
        {
            string tempstring = "";
            for (int i = 0; i < RegData.Length; i++)
            {
                tempstring += RegData[i].ToString("X2") + " ";
            }
            return tempstring;
        }

        /// <summary>
        /// Four digits per word put each word on the wire as two bytes, high byte first, so 0x1234
        /// is sent as 12 34.
        /// </summary>
        public string GetVpDataString()
        {
            string tempstring = "";
            for (int i = 0; i < VpData.Length; i++)
            {
                tempstring += VpData[i].ToString("X4") + " ";
            }
            return tempstring;
        }

        /// <summary>
        /// Int16 values are formatted as 16-bit two's complement, so -1 becomes "FFFF ".
        /// </summary>
        public string GetTrendCurveDataString()
        {
            string tempstring = "";
            for (int i = 0; i < TrendCurveData.Length; i++)
            {
                tempstring += TrendCurveData[i].ToString("X4") + " ";
            }
            return tempstring;
        }
        public string GetCrcString()
        {
            return Crc.ToString("X4");
        }

        /// <summary>
        /// Only the lines that fit the command are printed. Register, VP and trend curve commands
        /// add their address and data, and read commands add the read length. Any other command
        /// prints just the header, length and command. The data line reads the matching array, so
        /// that array must be set.
        /// </summary>
        public override String ToString()
        {
            var returnString = new StringBuilder();
            returnString.AppendLine(String.Format("Frame Header: {0}", FrameHeader.ToString("X4")));
            returnString.AppendLine(String.Format("Frame Length: {0}", FrameLength.ToString("X2")));
            returnString.AppendLine(String.Format("Command: {0}", Command.ToString("X2")));
            if (Command == Convert.ToByte(CommandType.ReadReg) || Command == Convert.ToByte(CommandType.WriteReg)) // if [Reg] Command
            {
                returnString.AppendLine(String.Format("Register: {0}", RegAddress.ToString("X2")));
            }
            if (Command == Convert.ToByte(CommandType.ReadVp) || Command == Convert.ToByte(CommandType.WriteVp)) // if [Vp] Command
            {
                returnString.AppendLine(String.Format("VP: {0}", VpAddress.ToString("X4")));
            }
            if (Command == Convert.ToByte(CommandType.TrendCurve)) // if [Trend Curve] Command
            {
                returnString.AppendLine(String.Format("Channel: {0}", TrendCurveAddress.ToString("X2")));
            }
            if (Command == Convert.ToByte(CommandType.ReadReg) || Command == Convert.ToByte(CommandType.ReadVp))
                // if [Read] Command
            {
                returnString.AppendLine(String.Format("Read Length: {0}", ReadLength.ToString("X2")));
            }
            if (Command == Convert.ToByte(CommandType.ReadReg) || Command == Convert.ToByte(CommandType.WriteReg)) // if [Reg] Command
            {
                returnString.AppendLine(String.Format("Data: {0}", RegData.Aggregate("", (current, t) => current + t.ToString("X2") + " ")));
            }
            if (Command == Convert.ToByte(CommandType.ReadVp) || Command == Convert.ToByte(CommandType.WriteVp)) // if [Vp] Command
            {
                returnString.AppendLine(String.Format("Data: {0}", VpData.Aggregate("", (current, t) => current + t.ToString("X4") + " ")));
            }
            if (Command == Convert.ToByte(CommandType.TrendCurve)) // if [Trend Curve] Command
            {
                returnString.AppendLine(String.Format("Data: {0}", TrendCurveData.Aggregate("", (current, t) => current + t.ToString("X4") + " ")));
            }
            return returnString.ToString();
        }

        /// <summary>
        /// Hashes the encoded frame from the header through the data. The encoder never writes Crc,
        /// so the hash excludes the CRC bytes and repeated calls give the same value. The result is
        /// stored in Crc and returned widened to Int32.
        /// </summary>
        public Int32 CalculateCrc()
        {
            Crc = Crc16Handler.Calculate(AdFrameParser.GetRawData(this));
            return Crc;
        }

        public byte[] GetRawData()
        {
            return AdFrameParser.GetRawData(this);
        }
    }
}
