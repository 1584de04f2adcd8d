/*
 * Lets the user pick one of eight trend-curve channels and turns each slider move into a
 * ValueChanged event. That event carries the value, the channel's bit, a frame header and the CRC
 * choice. The Clear button raises Clear with the same header and CRC choice. A slider move with no
 * channel selected sends nothing. SetConnectionState updates the IsConnected dependency property
 * through the dispatcher, so it can be called from another thread.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;

namespace ChartToolsPlugin
{
    /// <summary>
    /// Picks a trend-curve channel and a value to plot; every move of the slider sends the value,
    /// and Clear empties the curves.
    /// </summary>
    public partial class ChartToolsGui : UserControl
    {
        public static readonly DependencyProperty IsConnectedProperty = DependencyProperty.Register(
            "IsConnected", typeof(bool), typeof(ChartToolsGui), new PropertyMetadata(false));

        public bool IsConnected
        {
            get { return (bool)GetValue(IsConnectedProperty); }
            set { SetValue(IsConnectedProperty, value); }
        }

        public event EventHandler<ValueChangedEventArgs> ValueChanged;
        public event EventHandler<ClearEventArgs> Clear;

        public ChartToolsGui()
        {
            // This must run before the channel list is filled, because it creates ComboBoxChannel.
            InitializeComponent();
            // The channel byte has one bit a channel.
            ComboBoxChannel.ItemsSource = Enumerable.Range(0, 8)
                .Select(i => new TrendCurveChannel($"Channel {i}", (byte)(1 << i))).ToList();
        }

        public void SetConnectionState(bool connected)
        {
            // BeginInvoke queues the assignment at Background priority and returns at once, so a
            // caller reading IsConnected straight afterwards may still see the old value.
            Dispatcher.BeginInvoke(DispatcherPriority.Background, new Action(() => IsConnected = connected));
        }

        /// <summary>
        /// When FrameHeaderValue holds no value, 23205 is used as the header.
        /// </summary>
        private short FrameHeader => (short)(FrameHeaderValue.Value ?? 23205);

        private void SliderValue_OnValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            // With no channel selected the move is dropped rather than sent without a channel bit.
            if (!(ComboBoxChannel.SelectedItem is TrendCurveChannel channel)) return;
            // IsChecked is a nullable bool, so only a ticked box (true, not null) turns CRC16 on.
            ValueChanged?.Invoke(this, new ValueChangedEventArgs
            {
                Value = e.NewValue,
                Channel = channel.Value,
                FrameHeader = FrameHeader,
                IsCRC16 = UseCrcCheckBox.IsChecked == true
            });
        }

        private void ButtonClear_OnClick(object sender, RoutedEventArgs e)
        {
            Clear?.Invoke(this, new ClearEventArgs { FrameHeader = FrameHeader, IsCRC16 = UseCrcCheckBox.IsChecked == true });
        }
    }
}
