/*
 * Shows broker data traffic as two side-by-side text panes, hex on one side and ASCII on the
 * other. Incoming (IDataInPayload) and outgoing (IDataOutPayload) payloads come in through the
 * AppendData overloads. These queue work on the UI dispatcher, add an optional event stamp, and
 * wrap the payload bytes into 16-byte lines in both panes. Because both panes get the same line
 * breaks, scrolling or clearing one is mirrored on the other so each hex row stays beside its
 * ASCII row.
 */
using System;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;
using Dorrador.UnicViewTerminal.PluginApi.Broking.Payloads;
using Dorrador.UnicViewTerminal.Utils.Converters;
using Dorrador.UnicViewTerminal.PluginApi.Broking;

namespace AsciiHexLogPlugin
{
    /// <summary>
    /// Interaction logic for AsciiHexLogGUI.xaml
    /// </summary>
    public partial class AsciiHexLogGUI : UserControl
    {

        /// <summary>
        /// Holds the two renderings of one payload. Both strings break lines at the same byte
        /// positions, so line N of HexString matches line N of AsciiString.
        /// </summary>
        public class UsbFrameLineWrappedStrings
        {
            public string HexString { get; set; }
            public string AsciiString { get; set; }
        }

        public AsciiHexLogGUI()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Copies the vertical offset of whichever pane raised the event to both panes, keeping
        /// each hex row level with its ASCII row.
        /// </summary>
        private void TextBoxReceived_OnScrollChanged(object sender, ScrollChangedEventArgs e)
        {
            TextBoxReceivedHex.ScrollToVerticalOffset(e.VerticalOffset);
            TextBoxReceivedAscii.ScrollToVerticalOffset(e.VerticalOffset);
        }

        /// <summary>
        /// Both panes are cleared together; clearing only one would shift every later row out of
        /// line with the other pane.
        /// </summary>
        private void ClearReceived_OnClick(object sender, RoutedEventArgs e)
        {
            TextBoxReceivedHex.Clear();
            TextBoxReceivedAscii.Clear();
        }

        public void AppendData(IBrokerPayloadWrapper<IDataInPayload> brokerPayloadWrapper)
        {
            // The controls may only be touched on the UI thread, so the work is queued there at
            // Background priority. The calling thread does not wait for the text to be appended.
            Application.Current.Dispatcher.BeginInvoke(DispatcherPriority.Background, new Action(() =>
            {
                // For received data, the show-sent checkbox only decides whether the "RECEIVED:"
                // label appears in the stamp; the bytes are shown either way.
                bool showSentData = CheckBoxShowSentData.IsChecked == true;
                bool showTimeStamp = CheckBoxShowTimeStamps.IsChecked == true;
                // A non-empty stamp ends with exactly one newline, so it takes one row of the hex
                // pane.
                string eventString = GetEventStampFromUsbFrame(brokerPayloadWrapper, showSentData, showTimeStamp, 1);
                UsbFrameLineWrappedStrings data = GetLineWrappedDataFromBrokerPayload(brokerPayloadWrapper, 16,2);
                TextBoxReceivedHex.AppendText(eventString);
                TextBoxReceivedHex.AppendText(data.HexString);

                // The ASCII pane gets a bare newline for the stamp row so its data lines start on
                // the same row as the hex lines.
                if (!string.IsNullOrEmpty(eventString))
                    TextBoxReceivedAscii.AppendText(Environment.NewLine);

                TextBoxReceivedAscii.AppendText(data.AsciiString);
                TextBoxReceivedHex.ScrollToEnd();
                TextBoxReceivedAscii.ScrollToEnd();
            }));
        }

        public void AppendData(IBrokerPayloadWrapper<IDataOutPayload> brokerPayloadWrapper)
        {
            Application.Current.Dispatcher.BeginInvoke(DispatcherPriority.Background, new Action(() =>
            {
                // Sent data is dropped while the checkbox is unchecked. IsChecked is nullable, so
                // an indeterminate (null) state passes this check but yields false on the next
                // line.
                if (CheckBoxShowSentData.IsChecked == false) return;
                bool showSentData = CheckBoxShowSentData.IsChecked == true;
                bool showTimeStamp = CheckBoxShowTimeStamps.IsChecked == true;
                string eventString = GetEventStampFromUsbFrame(brokerPayloadWrapper, showSentData, showTimeStamp, 1);
                UsbFrameLineWrappedStrings data = GetLineWrappedDataFromBrokerPayload(brokerPayloadWrapper, 16,2);
                TextBoxReceivedHex.AppendText(eventString);
                TextBoxReceivedHex.Text += data.HexString;
                if (!string.IsNullOrEmpty(eventString))
                    TextBoxReceivedAscii.Text += Environment.NewLine;
                TextBoxReceivedAscii.Text += data.AsciiString;
                TextBoxReceivedHex.ScrollToEnd();
                TextBoxReceivedAscii.ScrollToEnd();
            }));
        }

        /// <summary>
        /// A line break is written before the 17th byte rather than after the 16th, so a payload
        /// that fills whole lines gets no extra blank line. Example with 20 bytes and 16 per line:
        /// 16 "XX " entries, a newline, 4 more entries, then newLinesToAppend newlines. A null or
        /// empty payload yields only the trailing newlines.
        /// </summary>
        public static UsbFrameLineWrappedStrings GetLineWrappedDataFromBrokerPayload(IBrokerPayloadWrapper<IDataInPayload> brokerPayloadWrapper, int charactersPerLine, int newLinesToAppend)
        {
            int index = 0; // Required for the bytearray
            int characterCount = 0;

            StringBuilder hexStringBuilder = new StringBuilder();
            StringBuilder asciiStringBuilder = new StringBuilder();

            var payload = brokerPayloadWrapper.Payload;
            // Null Bytes counts as empty. Bytes is enumerated twice, once for the count and once
            // for the array.
            int remainingBytesToProcess = payload.Bytes?.Count() ?? 0; // Number of bytes to go through
            byte[] payloadBytes = payload.Bytes?.ToArray() ?? new byte[0]; // Payload the bytes

            while (remainingBytesToProcess > 0)
            {
                if (characterCount >= charactersPerLine)
                {
                    hexStringBuilder.Append(Environment.NewLine);
                    asciiStringBuilder.Append(Environment.NewLine);
                    characterCount = 0;
                }

                byte hexByte = payloadBytes[index];
                // The converter's first character is used; an empty result gives '\0', which
                // FilterAsciiCharacter then shows as '.'.
                char asciiCharacter = StringConverters.ByteToStringAscii1252(payloadBytes[index])
                                                      .FirstOrDefault();

                hexStringBuilder.Append(FormatHexCharacter(hexByte, true));
                asciiStringBuilder.Append(FilterAsciiCharacter(asciiCharacter));

                index++;
                characterCount++;
                remainingBytesToProcess--;
            }

            for (int i = 0; i < newLinesToAppend; i++)
            {
                hexStringBuilder.Append(Environment.NewLine);
                asciiStringBuilder.Append(Environment.NewLine);
            }

            return new UsbFrameLineWrappedStrings
            {
                HexString = hexStringBuilder.ToString(),
                AsciiString = asciiStringBuilder.ToString()
            };

        }

        /// <summary>
        /// Each byte maps to exactly one character, so ASCII columns stay in step with the
        /// 3-character hex entries. Control characters such as CR or LF would break the line
        /// layout, so they become '.'.
        /// </summary>
        private static string FilterAsciiCharacter(char asciiCharacter)
        {
            if (char.IsControl(asciiCharacter))
                asciiCharacter = '.';
            return asciiCharacter.ToString();
        }

        /// <summary>
        /// Same wrapping as the IDataInPayload overload; changes to one must be made to both to
        /// keep sent and received output in the same format.
        /// </summary>
        public static UsbFrameLineWrappedStrings GetLineWrappedDataFromBrokerPayload(IBrokerPayloadWrapper<IDataOutPayload> brokerPayloadWrapper, int charactersPerLine, int newLinesToAppend)
        {
            int index = 0; // Required for the bytearray
            int characterCount = 0;

            StringBuilder hexStringBuilder = new StringBuilder();
            StringBuilder asciiStringBuilder = new StringBuilder();

            var payload = brokerPayloadWrapper.Payload;
            int remainingBytesToProcess = payload.Bytes?.Count() ?? 0; // Number of bytes to go through
            byte[] payloadBytes = payload.Bytes?.ToArray() ?? new byte[0]; // Payload the bytes

            while (remainingBytesToProcess > 0)
            {
                if (characterCount >= charactersPerLine)
                {
                    hexStringBuilder.Append(Environment.NewLine);
                    asciiStringBuilder.Append(Environment.NewLine);
                    characterCount = 0;
                }

                byte hexByte = payloadBytes[index];
                char asciiCharacter = StringConverters.ByteToStringAscii1252(payloadBytes[index])
                                                      .FirstOrDefault();

                hexStringBuilder.Append(FormatHexCharacter(hexByte, true));
                asciiStringBuilder.Append(FilterAsciiCharacter(asciiCharacter));

                index++;
                characterCount++;
                remainingBytesToProcess--;
            }

            for (int i = 0; i < newLinesToAppend; i++)
            {
                hexStringBuilder.Append(Environment.NewLine);
                asciiStringBuilder.Append(Environment.NewLine);
            }

            return new UsbFrameLineWrappedStrings
            {
                HexString = hexStringBuilder.ToString(),
                AsciiString = asciiStringBuilder.ToString()
            };

        }

        /// <summary>
        /// Two uppercase hex digits, zero-padded, e.g. byte 10 becomes "0A " when whitespace is
        /// appended.
        /// </summary>
        private static string FormatHexCharacter(byte hexCharacter, bool appendWhiteSpace)
        {
            string whiteSpace = appendWhiteSpace ? " " : "";
            return string.Format("{0:X2}{1}", hexCharacter, whiteSpace);
        }

        /// <summary>
        /// The label is chosen by the runtime type of the payload; a payload that is neither type
        /// gets an empty label.
        /// </summary>
        private static string FormatEventType<T>(IBrokerPayloadWrapper<T> brokerPayloadWrapper)
        {
            var typedpayload = brokerPayloadWrapper.Payload;

            if (typedpayload is IDataInPayload)
                return "RECEIVED:";
            else if (typedpayload is IDataOutPayload)
                return "SENT:";
            else
                return "";
        }

        private static string FormatEventDateTime(DateTime eventDateTime)
        {
            // Day/month/year with 24-hour time and milliseconds; "/" in a custom format is the
            // current culture's date separator.
            return string.Format("{0:dd/MM/yyyy HH:mm:ss.fff}", eventDateTime);
        }

        /// <summary>
        /// Both flags give "LABEL TIME" joined by one space; one flag gives only that part. Neither
        /// gives an empty string with no newlines, so callers can test for empty to know whether a
        /// stamp row was written.
        /// </summary>
        public static string GetEventStampFromUsbFrame<T>(IBrokerPayloadWrapper<T> payloadWrapper, bool showEventType, bool showEventDateTime, int newLinesToAppend)
        {
            string eventType = FormatEventType(payloadWrapper);
            string eventDateTime = FormatEventDateTime(payloadWrapper.DateTime);

            if (!showEventType && !showEventDateTime) return string.Empty;

            bool addSpace = (showEventType && showEventDateTime);

            string output = 
                (showEventType ? eventType : "") + (!addSpace ? "" : " ") +
                (showEventDateTime ? eventDateTime : "");

            for (int i = 0; i < newLinesToAppend; i++)
            {
                output += Environment.NewLine;
            }

            return output;
        }

        public void SetConnectionState(bool connected)
        {
            Application.Current.Dispatcher.BeginInvoke(DispatcherPriority.Background, new Action(() =>
            {
            }));
        }
    }
}
