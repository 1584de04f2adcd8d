/*
 * Tests a string against the characters a format allows: hex digits and whitespace for
 * Hexadecimal, and decimal digits only for Ascii. Other formats fail, and an empty string passes.
 */
namespace Dorrador.Lib.SerialPort.BasicLayer
{
    public static class NumericFormatter
    {
        public static bool VerifyString(this string input, DataFormat format)
        {
            switch (format)
            {
                case DataFormat.Hexadecimal:
                    if (System.Text.RegularExpressions.Regex.IsMatch(input, "[^0-9a-fA-F \\s]")) return false;
                    break;
                case DataFormat.Ascii:
                    if (System.Text.RegularExpressions.Regex.IsMatch(input, "[^0-9]")) return false;
                    break;
                default:
                    return false;
            }
            return true;
        }
    }
}
