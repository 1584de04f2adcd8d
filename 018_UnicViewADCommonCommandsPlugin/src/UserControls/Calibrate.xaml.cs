/*
 * A WPF user control whose send button builds one fixed write-register packet and raises it
 * through SerialPacketSent, leaving delivery to the subscriber. IsConnected and
 * NameColumnSharedSizeGroup are bindable dependency properties that have no logic in this code.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using AdStandardProtocol;
using AdStandardProtocol.SerialPacketBaseClasses;

namespace UnicViewADCommonCommandsPlugin.UserControls
{
	public partial class Calibrate :  ISerialPacketUserControl, INameColumnSharedSizeGroupUserControl
	{
		public static readonly DependencyProperty IsConnectedProperty = DependencyProperty.Register(
			"IsConnected", typeof(bool), typeof(Calibrate), new PropertyMetadata(false));

		public static readonly DependencyProperty NameColumnSharedSizeGroupProperty = DependencyProperty.Register(
			"NameColumnSharedSizeGroup", typeof(string), typeof(Calibrate), new PropertyMetadata(default(string)));

		public bool IsConnected
		{
			get { return (bool)GetValue(IsConnectedProperty); }
			set { SetValue(IsConnectedProperty, value); }
		}

		public Calibrate()
		{
			InitializeComponent();
		}

		public event EventHandler<ISerialPacket> SerialPacketSent;

		public string NameColumnSharedSizeGroup
		{
			get { return (string)GetValue(NameColumnSharedSizeGroupProperty); }
			set { SetValue(NameColumnSharedSizeGroupProperty, value); }
		}

		private void ButtonSend_OnClick(object sender, RoutedEventArgs e)
		{
			// Every field is a constant, so each click emits the same packet. ByteCount 3 equals
			// two plus the single entry in Values, which is the same relation every write packet
			// in these controls keeps.
			var writeRegisterSerialPacket = new WriteRegisterSerialPacket
			{
				ByteCount = 3,
				Command = 0x80,
				Address = 0xEA,
				Values = new List<byte>
				{
					0x5a
				}
			};

			// With no subscriber, the null-conditional call drops the packet without error.
			SerialPacketSent?.Invoke(this, writeRegisterSerialPacket);
		}
	}
}
