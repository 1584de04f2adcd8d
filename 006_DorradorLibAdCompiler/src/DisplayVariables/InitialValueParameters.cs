namespace Dorrador.Lib.AdCompiler.DisplayVariables
{
    /// <summary>
    /// One start-up value for the RAM-initialisation file: Value is written at word ValuePointer in
    /// the form ValueType names, Length bytes (or characters, for a string) long.
    /// </summary>
    public class InitialValueParameters
    {
        public enum ValueTypes
        {
            HighByte,
            LowByte,
            TwoBytes,
            FourBytes,
            EightBytes,
            String,
            TwoBytesUnsigned,
            FourBytesUnsigned
        }

        public int ValuePointer { get; set; }

        public int Length { get; set; }

        public object Value { get; set; }

        public ValueTypes ValueType { get; set; }
    }
}
