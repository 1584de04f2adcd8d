namespace Dorrador.Lib.AdCompiler.Constants
{
    /// <summary>
    /// The firmware series letters, as the project's FirmwareSeries holds them and GetBinary
    /// switches on them.
    /// </summary>
    public static class FirmwareSeries
    {
        public const string D = "D";
        public const string V = "V";
        public const string J = "J";
        public const string X = "X";
    }
}
