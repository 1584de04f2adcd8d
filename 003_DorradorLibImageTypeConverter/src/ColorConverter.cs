/*
 * Packs a Color into a 16-bit RGB565 value and unpacks one back into an opaque Color, using only
 * shifts and masks on each channel.
 */
using System;
using System.Drawing;


namespace Dorrador.Lib.ImageTypeConverter
{
    public static class ColorConverter
    {
        public static Int16 PixelBmp24ToBmp16(Color color24Bit)
        {
            byte r = color24Bit.R;
            int g = color24Bit.G;
            int b = color24Bit.B;

            // nachkommastellen wegschneiden für roten und blauen Farbanteil
            r = (byte)(r >> 3);  //entspricht x = r/8; = r/(2^3)
            g = (g >> 2);
            b = (b >> 3);  

            int color16 = r << 11;  //entspricht  x = r*(2^11)
            g = g << 5;
            // Red takes bits 15-11, green 10-5 and blue 4-0, so white gives 63488 + 2016 + 31 =
            // 65535, which casts to -1.
            return (Int16)(color16 + g + b);
        }

        public static Color PixelBmp16ToBmp24(Int16 color16Bit)
        {
            // Masks out each field and shifts it to the top of a byte, which leaves that byte's
            // low bits zero.
            int r = (color16Bit & 0xF800) >> 8;
            int g = (color16Bit & 0x07E0) >> 3;  //& 0000 0111 1110 0000
            int b = (color16Bit & 0x001F) << 3;
            int color24 = -0x1000000 + (r << 16) + (g << 8) + b; 
            return Color.FromArgb(color24);  // == 0xFF000000 (Alpha 0xFF == FullOpaque)
        }
    }
}
