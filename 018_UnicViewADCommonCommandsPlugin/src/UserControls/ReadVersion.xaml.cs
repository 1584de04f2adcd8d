/*
 * A WPF user control whose send button raises one fixed read-register packet through
 * SerialPacketSent. IsConnected and NameColumnSharedSizeGroup are bindable dependency properties
 * that have no logic in this code.
 */
using System;
using System.Windows;
using AdStandardProtocol;
using AdStandardProtocol.SerialPacketBaseClasses;

namespace UnicViewADCommonCommandsPlugin.UserControls
{
	public partial class ReadVersion :  ISerialPacketUserControl, INameColumnSharedSizeGroupUserControl
	{
		public ReadVersion()
		{
			InitializeComponent();
		}
		public event EventHandler<ISerialPacket> SerialPacketSent;

		public static readonly DependencyProperty NameColumnSharedSizeGroupProperty =
			DependencyProperty.Register("NameColumnSharedSizeGroup", typeof(string), typeof(ReadVersion), new PropertyMetadata(null));

		public string NameColumnSharedSizeGroup
		{
			get
			{
				return (string)GetValue(NameColumnSharedSizeGroupProperty);
			}
			set
			{
				SetValue(NameColumnSharedSizeGroupProperty, value);
			}
		}

		public static readonly DependencyProperty IsConnectedProperty =
			DependencyProperty.Register("IsConnected", typeof(bool), typeof(ReadVersion), new PropertyMetadata(false));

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

		private void ButtonSend_OnClick(object sender, RoutedEventArgs e)
		{
			// Every field is constant, so each click requests the same single value, using command
			// 0x81 at address 0. If SerialPacketSent has no subscriber, the request is dropped
			// without error.
			var readRegisterSerialPacket = new ReadRegisterSerialPacket
			{
				ByteCount = 3,
				Command = 0x81,
				Address = 0,
				ValueCount = 1
			};

			SerialPacketSent?.Invoke(this, readRegisterSerialPacket);
		}
	}
}
