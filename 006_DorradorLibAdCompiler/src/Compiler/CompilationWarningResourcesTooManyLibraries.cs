namespace Dorrador.Lib.AdCompiler.Compiler
{
    /// <summary>
    /// The code 101 matches WarningCodes.TooManyLibraries. The caller words the message, since it
    /// knows the memory sizes.
    /// </summary>
    public class CompilationWarningResourcesTooManyLibraries : CompilationWarningResources
    {
        public CompilationWarningResourcesTooManyLibraries(string message)
        {
            WarningCode = 101;
            Message = message;
        }
    }
}
