/*
 * A WPF user control that builds a write-register packet from an address element and a value
 * element and raises it through SerialPacketSent. The button always sends. With
 * SendOnValueChanged, which is off by default, a change of the value also sends, while a change of
 * the address does not.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using AdStandardProtocol;
using AdStandardProtocol.SerialPacketBaseClasses;
using Dorrador.UnicViewTerminal.Utils.Converters;

namespace UnicViewADCommonCommandsPlugin.UserControls
{
	public partial class WriteRegister
	{
		public static readonly DependencyProperty IsConnectedProperty = DependencyProperty.Register(
			"IsConnected", typeof(bool), typeof(WriteRegister), new PropertyMetadata(false));

		public static readonly DependencyProperty SendOnValueChangedProperty = DependencyProperty.Register(
			"SendOnValueChanged", typeof(bool), typeof(WriteRegister), new PropertyMetadata(false));

		public bool IsConnected
		{
			get
			{
				return (bool)GetValue(IsConnectedProperty);
			}
			set
			{
				SetValue(IsConnectedProperty, value);
			}
		}

		public bool SendOnValueChanged
		{
			get
			{
				return (bool)GetValue(SendOnValueChangedProperty);
			}
			set
			{
				SetValue(SendOnValueChangedProperty, value);
			}
		}

		public WriteRegister()
		{
			InitializeComponent();
		}

		private void ButtonSend_OnClick(object sender, RoutedEventArgs e)
		{
			SendValue();
		}

		private void SendValue()
		{
			// If either input is null, nothing is sent.
			if (!AddressValue.Value.HasValue) return;
			if (!ValueValue.Value.HasValue) return;

			// Only the first byte that each conversion returns is used, one for the address and
			// one for the single payload byte, so any further bytes of either integer are left
			// out. ByteCount 3 equals two plus that one value.
			var addressBytes = AddressValue.Value.Value.ToBytes();
			var valueBytes = ValueValue.Value.Value.ToBytes();

			var writeRegisterSerialPacket = new WriteRegisterSerialPacket
			{
				Command = 0x80,
				Address = addressBytes[0],
				ByteCount = 3,
				Values = new List<byte>
				{
					valueBytes[0]
				}
			};

			SerialPacketSent?.Invoke(this, writeRegisterSerialPacket);
		}

		public event EventHandler<ISerialPacket> SerialPacketSent;

		private void ValueValue_OnValueChanged(object sender, int e)
		{
			if (SendOnValueChanged)
			{
				SendValue();
			}
		}
	}
}
