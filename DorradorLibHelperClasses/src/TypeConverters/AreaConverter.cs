using System;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;

namespace Dorrador.Lib.HelperClasses.TypeConverters
{
    /// <summary>
    /// Shows an Area as "X1, Y1, X2, Y2" and reads that text back, with the corners put in order,
    /// kept inside CanvasSize and grown to MinimumOBjectSize when those are set.
    /// </summary>
    public class AreaConverter : ExpandableObjectConverter
    {
        public static Size CanvasSize { get; set; }
        public static Size MinimumOBjectSize { get; set; }

        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
        {
            return sourceType == typeof(string) || base.CanConvertFrom(context, sourceType);
        }

        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
        {
            if (!(value is string text)) return base.ConvertFrom(context, culture, value);

            var n = CoordinateConverter.ParseNumbers(text, 4);
            // Either corner may come first: "50, 60, 10, 20" gives x1 = 10, y1 = 20, x2 = 50, y2 =
            // 60.
            int x1 = Math.Min(n[0], n[2]), y1 = Math.Min(n[1], n[3]), x2 = Math.Max(n[0], n[2]), y2 = Math.Max(n[1], n[3]);
            // Both ends are inclusive, so the width is x2 - x1 + 1. With a minimum width of 5 and
            // x1 = 10, x2 becomes at least 14. A zero minimum never changes x2.
            x2 = Math.Max(x2, x1 + MinimumOBjectSize.Width - 1);
            y2 = Math.Max(y2, y1 + MinimumOBjectSize.Height - 1);
            if (!CanvasSize.IsEmpty)
            {
                // The area is moved back inside before it is clipped, so it keeps its size
                // wherever it fits. On an 800-wide canvas, 790..809 moves by -10 to 780..799. The
                // clip that follows only trims an area wider than the canvas.
                var dx = Math.Min(0, CanvasSize.Width - 1 - x2) - Math.Min(0, x1);
                var dy = Math.Min(0, CanvasSize.Height - 1 - y2) - Math.Min(0, y1);
                return new Area(Math.Max(0, x1 + dx), Math.Max(0, y1 + dy), Math.Min(CanvasSize.Width - 1, x2 + dx), Math.Min(CanvasSize.Height - 1, y2 + dy));
            }

            return new Area(x1, y1, x2, y2);
        }

        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
        {
            return destinationType == typeof(string) && value is Area area
                ? area.ToString()
                : base.ConvertTo(context, culture, value, destinationType);
        }
    }
}
