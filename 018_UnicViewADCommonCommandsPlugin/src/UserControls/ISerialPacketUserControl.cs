using System;
using AdStandardProtocol;

namespace UnicViewADCommonCommandsPlugin.UserControls
{
	/// <summary>
	/// A panel that builds one packet and hands it on; the host sets its frame header and CRC.
	/// </summary>
	public interface ISerialPacketUserControl
	{
		event EventHandler<ISerialPacket> SerialPacketSent;
		bool IsConnected { get; set; }
	}
}
