using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using Dorrador.UnicViewTerminal.Utils.Converters;

namespace BasicConsolePlugin
{
    /// <summary>
    /// Turns the console's command line into the bytes to send: text inside square brackets is
    /// hexadecimal, spaces allowed ("[5AA5 0381 00 01]"), and text outside them goes as ASCII.
    /// </summary>
    public static class BracketedHexConverter
    {
        /// <summary>
        /// Returns null when the text is malformed: an unclosed or nested bracket, or a bracket
        /// holding anything but whole hexadecimal byte pairs.
        /// </summary>
        public static byte[] ToBytes(string text)
        {
            var bytes = new List<byte>();
            var parts = Regex.Split(text ?? "", @"(\[[^\[\]]*\])");
            foreach (var part in parts)
            {
                if (part.StartsWith("[") && part.EndsWith("]"))
                {
                    var hex = Regex.Replace(part.Substring(1, part.Length - 2), @"\s", "");
                    if (hex.Length % 2 != 0 || !Regex.IsMatch(hex, "^[0-9A-Fa-f]*$")) return null;
                    bytes.AddRange(StringConverters.HexadecimalStringToByteArray(hex));
                }
                else if (part.IndexOfAny(new[] { '[', ']' }) >= 0)
                {
                    return null;
                }
                else
                {
                    bytes.AddRange(StringConverters.StringToByteArray(part));
                }
            }

            return bytes.ToArray();
        }
    }
}
