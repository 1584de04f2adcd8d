using System;
using System.ComponentModel;
using System.Globalization;
using System.Linq;

namespace Dorrador.Lib.HelperClasses.TypeConverters
{
    /// <summary>
    /// Shows Coordinates as "X, Y", reads that text back, and expands to X and Y in the grid.
    /// </summary>
    public class CoordinateConverter : ExpandableObjectConverter
    {
        /// <summary>
        /// The integers of text separated by commas, semicolons or spaces.
        /// </summary>
        internal static int[] ParseNumbers(string text, int count)
        {
            // The invariant culture means a comma is never taken as a decimal separator. Repeated
            // separators are allowed, so "3,, 4" gives 3 and 4. A token that is not an integer
            // makes int.Parse throw FormatException, and one out of int range makes it throw
            // OverflowException.
            var numbers = text.Split(new[] { ',', ';', ' ' }, StringSplitOptions.RemoveEmptyEntries)
                              .Select(x => int.Parse(x, CultureInfo.InvariantCulture)).ToArray();
            // A wrong count is rejected, never padded or cut, so an Area needs exactly four
            // numbers and Coordinates exactly two.
            if (numbers.Length != count) throw new FormatException("Expected " + count + " numbers: " + text);
            return numbers;
        }

        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
        {
            return sourceType == typeof(string) || base.CanConvertFrom(context, sourceType);
        }

        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
        {
            if (value is string text)
            {
                var numbers = ParseNumbers(text, 2);
                return new Coordinates(numbers[0], numbers[1]);
            }

            return base.ConvertFrom(context, culture, value);
        }

        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
        {
            return destinationType == typeof(string) && value is Coordinates coordinates
                ? coordinates.ToString()
                : base.ConvertTo(context, culture, value, destinationType);
        }
    }
}
