/*
 * Base for resource warnings, using the same codes 101 and 102 as the matching resource errors.
 */
namespace Dorrador.Lib.AdCompiler.Compiler
{
    using HelperClasses;

    public class CompilationWarningResources : CompilationWarning
    {
        public enum WarningCodes
        {
            TooManyLibraries = 101,
            TooManyPictures = 102,
        }
        public CompilationWarningResources()
        {

        }
    }
}
