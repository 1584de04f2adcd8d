/*
 * A WPF user control whose send button raises one fixed write-register packet carrying two bytes
 * through SerialPacketSent. The bindable IsConnected and NameColumnSharedSizeGroup properties have
 * no logic in this code.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using AdStandardProtocol;
using AdStandardProtocol.SerialPacketBaseClasses;

namespace UnicViewADCommonCommandsPlugin.UserControls
{
	public partial class ResetLcm : ISerialPacketUserControl, INameColumnSharedSizeGroupUserControl
	{
		public static readonly DependencyProperty IsConnectedProperty = DependencyProperty.Register(
			"IsConnected", typeof(bool), typeof(ResetLcm), new PropertyMetadata(false));

		public static readonly DependencyProperty NameColumnSharedSizeGroupProperty = DependencyProperty.Register(
			"NameColumnSharedSizeGroup", typeof(string), typeof(ResetLcm), new PropertyMetadata(default(string)));

		public bool IsConnected
		{
			get { return (bool)GetValue(IsConnectedProperty); }
			set { SetValue(IsConnectedProperty, value); }
		}

		public event EventHandler<ISerialPacket> SerialPacketSent;

		public string NameColumnSharedSizeGroup
		{
			get { return (string)GetValue(NameColumnSharedSizeGroupProperty); }
			set { SetValue(NameColumnSharedSizeGroupProperty, value); }
		}

		public ResetLcm()
		{
			InitializeComponent();
		}

		private void ButtonSend_OnClick(object sender, RoutedEventArgs e)
		{
			// The two payload bytes are sent in the listed order. ByteCount 4 equals two plus the
			// number of Values, the same relation every write packet in these controls keeps.
			var writeRegisterSerialPacket = new WriteRegisterSerialPacket
			{
				ByteCount = 4,
				Command = 0x80,
				Address = 0xEE,
				Values = new List<byte>
				{
					0x5a,
					0xa5
				}
			};

			// With no subscriber, the packet is dropped without error.
			SerialPacketSent?.Invoke(this, writeRegisterSerialPacket);
		}
	}
}
