namespace Dorrador.Lib.AdCompiler.Decompiler
{
    /// <summary>
    /// One "Rn=vv" line of a CONFIG.txt file.
    /// </summary>
    public class RegisterData
    {
        public int RegisterAddress { get; }

        public int RegisterValue { get; }

        public RegisterData(int registerAddress, int registerValue)
        {
            RegisterAddress = registerAddress;
            RegisterValue = registerValue;
        }
    }
}
