// Stand-in for Extended.Wpf.Toolkit's IntegerUpDown (not served by any registry): a text box that
// holds a nullable int kept between Minimum and Maximum, shows it through FormatString (hexadecimal
// when the format asks for X), parses what is typed on Enter or on leaving, and steps with the
// Up/Down keys.
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Markup;

[assembly: XmlnsDefinition("http://schemas.xceed.com/wpf/xaml/toolkit", "Xceed.Wpf.Toolkit")]

namespace Xceed.Wpf.Toolkit
{
    /// <summary>
    /// Derives from TextBox and steps only with the Up and Down keys, unlike the toolkit's
    /// IntegerUpDown, which is its own control with spinner buttons.
    /// </summary>
    public class IntegerUpDown : TextBox
    {
        public static readonly DependencyProperty ValueProperty = DependencyProperty.Register(
            nameof(Value), typeof(int?), typeof(IntegerUpDown),
            new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault,
                OnValueChanged, (d, v) => ((IntegerUpDown)d).Clamp((int?)v)));

        /// <summary>
        /// Minimum and Maximum default to null here, so no bound applies until one is set; the
        /// toolkit's IntegerUpDown defaults them to int.MinValue and int.MaxValue.
        /// </summary>
        public static readonly DependencyProperty MinimumProperty = DependencyProperty.Register(
            nameof(Minimum), typeof(int?), typeof(IntegerUpDown), new PropertyMetadata(null, OnLimitChanged));

        public static readonly DependencyProperty MaximumProperty = DependencyProperty.Register(
            nameof(Maximum), typeof(int?), typeof(IntegerUpDown), new PropertyMetadata(null, OnLimitChanged));

        public static readonly DependencyProperty FormatStringProperty = DependencyProperty.Register(
            nameof(FormatString), typeof(string), typeof(IntegerUpDown), new PropertyMetadata("", (d, e) => ((IntegerUpDown)d).ShowValue()));

        public static readonly RoutedEvent ValueChangedEvent = EventManager.RegisterRoutedEvent(
            nameof(ValueChanged), RoutingStrategy.Bubble, typeof(RoutedPropertyChangedEventHandler<object>), typeof(IntegerUpDown));

        public int? Value
        {
            get => (int?)GetValue(ValueProperty);
            set => SetValue(ValueProperty, value);
        }

        public int? Minimum
        {
            get => (int?)GetValue(MinimumProperty);
            set => SetValue(MinimumProperty, value);
        }

        public int? Maximum
        {
            get => (int?)GetValue(MaximumProperty);
            set => SetValue(MaximumProperty, value);
        }

        public string FormatString
        {
            get => (string)GetValue(FormatStringProperty);
            set => SetValue(FormatStringProperty, value);
        }

        public event RoutedPropertyChangedEventHandler<object> ValueChanged
        {
            add => AddHandler(ValueChangedEvent, value);
            remove => RemoveHandler(ValueChangedEvent, value);
        }

        private bool IsHexadecimal => (FormatString ?? "").IndexOf('X') >= 0 || (FormatString ?? "").IndexOf('x') >= 0;

        private object Clamp(int? value)
        {
            if (value == null) return null;
            if (Minimum.HasValue && value < Minimum) return Minimum;
            if (Maximum.HasValue && value > Maximum) return Maximum;
            return value;
        }

        private static void OnLimitChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            d.CoerceValue(ValueProperty);
        }

        private static void OnValueChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var upDown = (IntegerUpDown)d;
            upDown.ShowValue();
            upDown.RaiseEvent(new RoutedPropertyChangedEventArgs<object>(e.OldValue, e.NewValue, ValueChangedEvent));
        }

        private void ShowValue()
        {
            var format = string.IsNullOrEmpty(FormatString) ? "{0}"
                : FormatString.Contains("{") ? FormatString : "{0:" + FormatString + "}";
            Text = Value.HasValue ? string.Format(CultureInfo.CurrentCulture, format, Value.Value) : "";
        }

        private void ReadText()
        {
            var text = (Text ?? "").Trim();
            if (text.Length == 0)
                Value = null;
            else if (int.TryParse(text, IsHexadecimal ? NumberStyles.HexNumber : NumberStyles.Integer, CultureInfo.CurrentCulture, out var parsed))
                Value = parsed;
            ShowValue();
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            if (e.Key == Key.Enter)
                ReadText();
            else if (e.Key == Key.Up || e.Key == Key.Down)
            {
                ReadText();
                // Steps by a fixed 1; the toolkit's control steps by its Increment property.
                Value = (Value ?? 0) + (e.Key == Key.Up ? 1 : -1);
            }
            else
            {
                base.OnKeyDown(e);
                return;
            }
            e.Handled = true;
        }

        protected override void OnLostKeyboardFocus(KeyboardFocusChangedEventArgs e)
        {
            ReadText();
            base.OnLostKeyboardFocus(e);
        }
    }
}
