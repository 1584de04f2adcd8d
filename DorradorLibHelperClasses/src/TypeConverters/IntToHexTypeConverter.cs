using System;
using System.ComponentModel;
using System.Globalization;

namespace Dorrador.Lib.HelperClasses.TypeConverters
{
    /// <summary>
    /// Shows an int as 0x-prefixed hex with the property's HexDigits (0x00FF for 4 digits);
    /// negative values such as the -1 "none" marker stay decimal. Accepts hex with 0x or decimal.
    /// </summary>
    public class IntToHexTypeConverter : Int32Converter
    {
        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
        {
            if (destinationType == typeof(string) && value is int number && number >= 0)
            {
                var digits = (context?.PropertyDescriptor?.Attributes[typeof(HexDigitsAttribute)] as HexDigitsAttribute)?.Digits ?? 0;
                return "0x" + number.ToString("X" + digits, CultureInfo.InvariantCulture);
            }

            return base.ConvertTo(context, culture, value, destinationType);
        }

        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
        {
            if (value is string text)
            {
                text = text.Trim();
                return text.StartsWith("0x", StringComparison.OrdinalIgnoreCase)
                    ? int.Parse(text.Substring(2), NumberStyles.HexNumber, CultureInfo.InvariantCulture)
                    : int.Parse(text, NumberStyles.Integer, CultureInfo.InvariantCulture);
            }

            return base.ConvertFrom(context, culture, value);
        }
    }
}
