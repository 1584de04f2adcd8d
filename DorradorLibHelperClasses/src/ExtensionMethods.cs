using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using Dorrador.UnicViewTerminal.Utils.Converters;
using Newtonsoft.Json;

namespace Dorrador.Lib.HelperClasses
{
    public enum MsbLsbBytes
    {
        Msb,
        Lsb
    }

    public static class ExtensionMethods
    {
        /// <summary>
        /// First byte of a 16-byte control record that continues the previous record.
        /// </summary>
        public const byte ControlIndicator = 0xFE;

        #region Bytes

        /// <summary>
        /// Byte idx counted from the least significant one, so 0x1234.GetByte(1) is 0x12. Bytes
        /// above the fourth repeat the sign.
        /// </summary>
        public static byte GetByte(this int value, int idx)
        {
            return idx < 4 ? value.ToBytes()[idx] : (byte)(value < 0 ? 0xFF : 0);
        }

        public static byte GetByte(this short value, int idx)
        {
            return idx < 2 ? value.ToBytes()[idx] : (byte)(value < 0 ? 0xFF : 0);
        }

        public static byte GetByte(this ushort value, int idx)
        {
            return idx < 2 ? ((short)value).ToBytes()[idx] : (byte)0;
        }

        public static byte GetByte(this long value, int idx)
        {
            return (byte)(value >> (8 * idx));
        }

        public static byte GetByte(this ushort value, MsbLsbBytes part)
        {
            return value.GetByte(part == MsbLsbBytes.Msb ? 1 : 0);
        }

        public static byte[] ConcatenateByteArrays(this byte[][] arrays)
        {
            return arrays.SelectMany(x => x).ToArray();
        }

        public static byte[] ConcatenateByteArrays(byte[] first, params byte[][] rest)
        {
            return new[] { first }.Concat(rest).ToArray().ConcatenateByteArrays();
        }

        #endregion

        #region Conversions

        public static int ToInt32(this object value)
        {
            return Convert.ToInt32(value, CultureInfo.InvariantCulture);
        }

        public static short ToInt16(this object value)
        {
            return Convert.ToInt16(value, CultureInfo.InvariantCulture);
        }

        public static ushort ToUInt16(this object value)
        {
            return Convert.ToUInt16(value, CultureInfo.InvariantCulture);
        }

        public static byte ToByte(this object value)
        {
            return Convert.ToByte(value, CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Parses text such as "A5" with NumberStyles.HexNumber.
        /// </summary>
        public static byte ToByte(this string value, NumberStyles style)
        {
            return byte.Parse(value, style, CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// The numeric values of an enum type's members.
        /// </summary>
        public static int[] GetIntValues(this Type enumType)
        {
            return Enum.GetValues(enumType).Cast<object>().Select(x => x.ToInt32()).ToArray();
        }

        /// <summary>
        /// "800x480" for a Size of 800 by 480.
        /// </summary>
        public static string GetResolutionString(this Size size)
        {
            return size.Width + "x" + size.Height;
        }

        public static string JsonSerialize(this object value)
        {
            return JsonConvert.SerializeObject(value, new JsonSerializerSettings { ReferenceLoopHandling = ReferenceLoopHandling.Ignore });
        }

        #endregion

        #region Checks

        /// <summary>
        /// Throws ArgumentOutOfRangeException unless the value fits one byte (0 to 255).
        /// </summary>
        public static void Check8BitRange(this int value)
        {
            if (value < 0 || value > 0xFF) throw new ArgumentOutOfRangeException(nameof(value), value, "0 to 255");
        }

        /// <summary>
        /// Throws ArgumentOutOfRangeException unless the value fits two bytes (0 to 65535).
        /// </summary>
        public static void Check16BitRange(this int value)
        {
            if (value < 0 || value > 0xFFFF) throw new ArgumentOutOfRangeException(nameof(value), value, "0 to 65535");
        }

        public static void Check16BitRange(this Coordinates coordinates)
        {
            coordinates.X.Check16BitRange();
            coordinates.Y.Check16BitRange();
        }

        public static void Check16BitRange(this Area area)
        {
            area.StartCoordinates.Check16BitRange();
            area.EndCoordinates.Check16BitRange();
        }

        /// <summary>
        /// Throws ArgumentException when the value is not a named member of enumType, as happens
        /// after casting an arbitrary integer to an enum.
        /// </summary>
        public static void CheckContainedByEnum(this Enum value, Type enumType)
        {
            if (!Enum.IsDefined(enumType, value)) throw new ArgumentException(value + " is not a member of " + enumType.Name);
        }

        #endregion

        #region Objects and text

        /// <summary>
        /// Copies every public property that target's type can write and source can read, shallow.
        /// </summary>
        public static void CloneProperties(this object source, object target)
        {
            var sourceType = source.GetType();
            foreach (var property in target.GetType().GetProperties())
            {
                if (!property.CanWrite || property.GetSetMethod() == null || property.GetIndexParameters().Length > 0) continue;

                var sourceProperty = property.DeclaringType.IsAssignableFrom(sourceType)
                    ? property
                    : sourceType.GetProperties().FirstOrDefault(x => x.Name == property.Name && x.CanRead && property.PropertyType.IsAssignableFrom(x.PropertyType));
                if (sourceProperty == null || sourceProperty.GetGetMethod() == null || sourceProperty.GetIndexParameters().Length > 0) continue;

                property.SetValue(target, sourceProperty.GetValue(source, null), null);
            }
        }

        /// <summary>
        /// Splits text into pieces of count characters; the last piece may be shorter.
        /// </summary>
        public static IEnumerable<string> TakeEvery(this string text, int count)
        {
            for (var i = 0; i < text.Length; i += count)
            {
                yield return text.Substring(i, Math.Min(count, text.Length - i));
            }
        }

        public static void AppendBoldText(this RichTextBox richTextBox, string text)
        {
            var font = richTextBox.SelectionFont ?? richTextBox.Font;
            richTextBox.SelectionStart = richTextBox.TextLength;
            richTextBox.SelectionLength = 0;
            richTextBox.SelectionFont = new Font(font, FontStyle.Bold);
            richTextBox.AppendText(text);
            richTextBox.SelectionFont = font;
        }

        #endregion
    }
}
