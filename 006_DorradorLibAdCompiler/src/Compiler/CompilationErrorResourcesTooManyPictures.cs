/*
 * Error 102 (ErrorCodes.TooManyPictures) with a fixed inline English message telling the user how
 * to shorten the total file.
 */
namespace Dorrador.Lib.AdCompiler.Compiler
{
    public class CompilationErrorResourcesTooManyPictures : CompilationErrorResources
    {
        public CompilationErrorResourcesTooManyPictures()
        {
            ErrorCode = 102;
            Message = "Too many Pictures (screens). Remove screens, use smaller files, or delete or merge Icon or Font libraries to reduce the total file length.";
        }
    }
}
