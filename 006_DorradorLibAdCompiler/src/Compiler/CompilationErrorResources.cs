/*
 * Base for resource-size errors, with codes 101 (too many libraries) and 102 (too many pictures).
 */
namespace Dorrador.Lib.AdCompiler.Compiler
{
    using HelperClasses;

    public class CompilationErrorResources : CompilationError
    {
        public enum ErrorCodes
        {
            TooManyLibraries = 101,
            TooManyPictures = 102,
        }

        public CompilationErrorResources()
        {

        }
    }
}
