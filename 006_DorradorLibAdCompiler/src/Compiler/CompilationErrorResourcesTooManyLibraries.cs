/*
 * Error 101 (ErrorCodes.TooManyLibraries) with a fixed English message written inline rather than
 * taken from ErrorStrings.
 */
namespace Dorrador.Lib.AdCompiler.Compiler
{
    public class CompilationErrorResourcesTooManyLibraries : CompilationErrorResources
    {
        public CompilationErrorResourcesTooManyLibraries()
        {
            ErrorCode = 101;
            Message = "Too many Icon libraries or Custom Font libraries. Delete or merge libraries to reduce the total file length.";
        }
    }
}
