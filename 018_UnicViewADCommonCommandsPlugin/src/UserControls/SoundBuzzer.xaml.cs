/*
 * A WPF user control that turns the integer in its BuzzerValue element into a one-byte
 * write-register packet and raises it through SerialPacketSent. The button always sends. While
 * SendOnValueChanged is true, which is its default, each value change sends too. Both routes run
 * SendValue, so they produce the same packet.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using AdStandardProtocol;
using AdStandardProtocol.SerialPacketBaseClasses;
using Dorrador.UnicViewTerminal.Utils.Converters;

namespace UnicViewADCommonCommandsPlugin.UserControls
{
	public partial class SoundBuzzer : ISerialPacketUserControl, INameColumnSharedSizeGroupUserControl
	{
		public static readonly DependencyProperty IsConnectedProperty = DependencyProperty.Register(
			"IsConnected", typeof(bool), typeof(SoundBuzzer), new PropertyMetadata(false));

		public static readonly DependencyProperty SendOnValueChangedProperty = DependencyProperty.Register(
			"SendOnValueChanged", typeof(bool), typeof(SoundBuzzer), new PropertyMetadata(true));

		public static readonly DependencyProperty NameColumnSharedSizeGroupProperty = DependencyProperty.Register(
			"NameColumnSharedSizeGroup", typeof(string), typeof(SoundBuzzer), new PropertyMetadata(default(string)));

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

		public event EventHandler<ISerialPacket> SerialPacketSent;

		public string NameColumnSharedSizeGroup
		{
			get { return (string)GetValue(NameColumnSharedSizeGroupProperty); }
			set { SetValue(NameColumnSharedSizeGroupProperty, value); }
		}

		public SoundBuzzer()
		{
			InitializeComponent();
		}

		/// <summary>
		/// The int argument is unused, and SendValue reads BuzzerValue.Value again.
		/// </summary>
		private void Buzzer_OnValueChanged(object sender, int i)
		{
			if (SendOnValueChanged)
			{
				SendValue();
			}
		}

		private void ButtonSend_OnClick(object sender, RoutedEventArgs e)
		{
			SendValue();
		}

		private void SendValue()
		{
			// A null value leaves nothing to send, so the method returns without raising the
			// event.
			if (!BuzzerValue.Value.HasValue) return;

			var valueBytes = BuzzerValue.Value.Value.ToBytes();

			var writeRegisterSerialPacket = new WriteRegisterSerialPacket
			{
				Command = 0x80,
				Address = 0x02,
				ByteCount = 3,
				Values = new List<byte>()
			};
			// Only index 0 of the converter's bytes is sent, so the rest of the integer is left
			// out. ByteCount 3 equals two plus this one value.
			writeRegisterSerialPacket.Values.Add(valueBytes[0]);

			SerialPacketSent?.Invoke(this, writeRegisterSerialPacket);
		}
	}
}
