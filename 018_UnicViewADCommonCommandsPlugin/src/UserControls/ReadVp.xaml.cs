/*
 * A WPF user control that reads an address and a length from two input elements and raises a read
 * packet built from them through SerialPacketSent. The send button always sends.
 * SendOnValueChanged, off by default, also sends when the address changes, but a length change
 * never triggers a send.
 */
using System;
using System.Windows;
using AdStandardProtocol;
using AdStandardProtocol.SerialPacketBaseClasses;

namespace UnicViewADCommonCommandsPlugin.UserControls
{
	public partial class ReadVp
	{

		public static readonly DependencyProperty IsConnectedProperty = DependencyProperty.Register(
			"IsConnected", typeof(bool), typeof(ReadVp), new PropertyMetadata(false));

		public static readonly DependencyProperty SendOnValueChangedProperty = DependencyProperty.Register(
			"SendOnValueChanged", typeof(bool), typeof(ReadVp), new PropertyMetadata(false));

		public bool IsConnected
		{
			get { return (bool)GetValue(IsConnectedProperty); }
			set { SetValue(IsConnectedProperty, value); }
		}

		public bool SendOnValueChanged
		{
			get { return (bool)GetValue(SendOnValueChangedProperty); }
			set { SetValue(SendOnValueChangedProperty, value); }
		}

		public ReadVp()
		{
			InitializeComponent();
		}

		private void ButtonSend_OnClick(object sender, RoutedEventArgs e)
		{
			SendValue();
		}

		private void SendValue()
		{
			// Both inputs must hold values. If either one is null, nothing is sent.
			if (!AddressValue.Value.HasValue) return;
			if (!LengthValue.Value.HasValue) return;

			// In an unchecked context these casts keep only the low bits. An address of 0x8000
			// becomes -32768, and a length of 300 becomes 44.
			var address = (short)AddressValue.Value.Value;
			var valueCount = (byte)LengthValue.Value.Value;

			var readVpSerialPacket = new ReadVpSerialPacket
			{
				Command = 0x83,
				Address = address,
				ByteCount = 4,
				ValueCount = valueCount
			};

			SerialPacketSent?.Invoke(this, readVpSerialPacket);
		}

		public event EventHandler<ISerialPacket> SerialPacketSent;

		private void AddressValue_OnValueChanged(object sender, int e)
		{
			if (SendOnValueChanged)
			{
				SendValue();
			}
		}
	}
}
