namespace Dorrador.Lib.AdCompiler.Compiler
{
    /// <summary>
    /// The code 102 matches WarningCodes.TooManyPictures. The caller words the message.
    /// </summary>
    public class CompilationWarningResourcesTooManyPictures : CompilationWarningResources
    {
        public CompilationWarningResourcesTooManyPictures(string message)
        {
            WarningCode = 102;
            Message = message;
        }
    }
}
