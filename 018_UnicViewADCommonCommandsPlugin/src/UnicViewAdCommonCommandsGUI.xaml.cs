using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;
using AdStandardProtocol;
using Dorrador.UnicViewTerminal.Utils.Converters;

namespace UnicViewADCommonCommandsPlugin
{
	/// <summary>
	/// Hosts the command panels, gives each packet they build the frame header and, when chosen,
	/// the CRC, then hands it on.
	/// </summary>
	public partial class UnicViewAdCommonCommandsGUI : UserControl
	{
		public static readonly DependencyProperty IsConnectedProperty = DependencyProperty.Register(
			"IsConnected", typeof(bool), typeof(UnicViewAdCommonCommandsGUI), new PropertyMetadata(false));

		public bool IsConnected
		{
			get { return (bool)GetValue(IsConnectedProperty); }
			set { SetValue(IsConnectedProperty, value); }
		}

		public event EventHandler<ISerialPacket> OnSerialPacketSent;

		public UnicViewAdCommonCommandsGUI()
		{
			InitializeComponent();
		}

		public void SetConnectionState(bool connected)
		{
			Dispatcher.BeginInvoke(DispatcherPriority.Background, new Action(() => IsConnected = connected));
		}

		private void Panel_OnSerialPacketSent(object sender, ISerialPacket serialPacket)
		{
			// Same order as the project download plug-in: header first (high byte is ToBytes
			// index 1), then the CRC.
			var frameHeader = (FrameHeaderValue.Value ?? 23205).ToBytes();
			serialPacket.FrameHeaderHigh = frameHeader[1];
			serialPacket.FrameHeaderLow = frameHeader[0];
			if (UseCrcCheckBox.IsChecked == true)
			{
				serialPacket.AddCrc();
			}

			OnSerialPacketSent?.Invoke(this, serialPacket);
		}
	}
}
