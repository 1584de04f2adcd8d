/*
 * A WPF user control that turns the integer held by its PicIdValue element into a two-byte
 * write-register packet and raises it through SerialPacketSent. A button click sends it. While
 * SendOnValueChanged is true, which is its default, each value change sends it as well. Both paths
 * run SendValue, so they produce identical packets.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using AdStandardProtocol;
using AdStandardProtocol.SerialPacketBaseClasses;
using Dorrador.UnicViewTerminal.Utils.Converters;

namespace UnicViewADCommonCommandsPlugin.UserControls
{
	public partial class ChangePicId :  ISerialPacketUserControl, INameColumnSharedSizeGroupUserControl
	{
		public static readonly DependencyProperty IsConnectedProperty = DependencyProperty.Register(
			"IsConnected", typeof(bool), typeof(ChangePicId), new PropertyMetadata(false));

		public static readonly DependencyProperty SendOnValueChangedProperty = DependencyProperty.Register(
			"SendOnValueChanged", typeof(bool), typeof(ChangePicId), new PropertyMetadata(true));

		public static readonly DependencyProperty NameColumnSharedSizeGroupProperty = DependencyProperty.Register(
			"NameColumnSharedSizeGroup", typeof(string), typeof(ChangePicId), new PropertyMetadata(default(string)));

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

		public ChangePicId()
		{
			InitializeComponent();
		}

		/// <summary>
		/// The signature fits EventHandler&lt;int&gt;. The int argument is ignored, and SendValue
		/// reads PicIdValue.Value again instead.
		/// </summary>
		private void PicId_OnValueChanged(object sender, int i)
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
			// A null Value sends nothing, so no packet goes out without its payload.
			if (!PicIdValue.Value.HasValue) return;

			var valueBytes = PicIdValue.Value.Value.ToBytes();

			var writeRegisterSerialPacket = new WriteRegisterSerialPacket
			{
				Command = 0x80,
				Address = 0x03,
				ByteCount = 4,
				Values = new List<byte>()
			};
			// Index 1 of the converter's output goes first and index 0 second, so the bytes go out
			// in the reverse of the order ToBytes returned them. Only these two bytes are sent,
			// and ByteCount 4 equals two plus these two values.
			writeRegisterSerialPacket.Values.Add(valueBytes[1]);
			writeRegisterSerialPacket.Values.Add(valueBytes[0]);

			SerialPacketSent?.Invoke(this, writeRegisterSerialPacket);
		}
	}
}
