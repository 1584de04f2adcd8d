/*
 * A WPF user control that wraps an inner IntegerUpDown element, shows its number in hexadecimal
 * through FormatString, and re-raises value changes as a plain int event. Setting
 * HexadecimalPlaces rewrites FormatString through PropertyChangedCallback, so callers set the
 * digit width without writing format text. ValueChanged fires only when the inner element holds a
 * value, never with null.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using Xceed.Wpf.Toolkit;

namespace UnicViewADCommonCommandsPlugin.UserControls
{
	public partial class DecHexIntegerUpDown : UserControl
	{
		public static readonly DependencyProperty ValueProperty = DependencyProperty.Register(
			"Value", typeof(int?), typeof(DecHexIntegerUpDown), new PropertyMetadata(0));

		/// <summary>
		/// Neither Maximum nor Minimum registers default metadata, so both start at 0 until set.
		/// </summary>
		public static readonly DependencyProperty MaximumProperty = DependencyProperty.Register(
			"Maximum", typeof(int), typeof(DecHexIntegerUpDown));

		public static readonly DependencyProperty MinimumProperty = DependencyProperty.Register(
			"Minimum", typeof(int), typeof(DecHexIntegerUpDown));

		/// <summary>
		/// This default matches the HexadecimalPlaces default of 4. The callback runs only when
		/// that property changes, so these two defaults must be kept in step by hand.
		/// </summary>
		public static readonly DependencyProperty FormatStringProperty = DependencyProperty.Register(
			"FormatString", typeof(string), typeof(DecHexIntegerUpDown), new PropertyMetadata("{0:X4}"));

		public static readonly DependencyProperty HexadecimalPlacesProperty = DependencyProperty.Register(
			"HexadecimalPlaces", typeof(int), typeof(DecHexIntegerUpDown), new PropertyMetadata(4, PropertyChangedCallback));

		public int? Value
		{
			get
			{
				return (int?)GetValue(ValueProperty);
			}
			set
			{
				SetValue(ValueProperty, value);
			}
		}

		public int Maximum
		{
			get
			{
				return (int)GetValue(MaximumProperty);
			}
			set
			{
				SetValue(MaximumProperty, value);
			}
		}

		public int Minimum
		{
			get
			{
				return (int)GetValue(MinimumProperty);
			}
			set
			{
				SetValue(MinimumProperty, value);
			}
		}

		private string FormatString
		{
			get
			{
				return (string)GetValue(FormatStringProperty);
			}
			set
			{
				SetValue(FormatStringProperty, value);
			}
		}

		public int HexadecimalPlaces
		{
			get
			{
				return (int)GetValue(HexadecimalPlacesProperty);
			}
			set
			{
				SetValue(HexadecimalPlacesProperty, value);
			}
		}

		public event EventHandler<int> ValueChanged;

		private static void PropertyChangedCallback(DependencyObject d, DependencyPropertyChangedEventArgs e)
		{
			if (!(d is DecHexIntegerUpDown w)) return;
			// Doubled braces emit literal braces. A new value of 2 gives "{0:X2}", and 255 then
			// shows as FF.
			w.SetValue(FormatStringProperty, $"{{0:X{e.NewValue}}}");
		}

		public DecHexIntegerUpDown()
		{
			InitializeComponent();
		}

		private void UpDownBase_OnValueChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
		{
			// The code reads the inner element's Value rather than the event args. When that value
			// is cleared to null, no event is raised.
			if (!IntegerUpDown.Value.HasValue) return;
			ValueChanged?.Invoke(this, IntegerUpDown.Value.Value);
		}
	}
}
