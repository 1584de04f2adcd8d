/*
 * Base for display-variable compilation errors: holds the affected DisplayVariable, and ErrorCodes
 * lists 14101 and 14103 for subclasses to assign.
 */
using Dorrador.Lib.AdCompiler.DisplayVariables;

namespace Dorrador.Lib.AdCompiler.Compiler
{
    using HelperClasses;

    public class CompilationErrorDisplayVariables14 : CompilationError
    {
        public DisplayVariable DisplayVariable { get; set; }

        public enum ErrorCodes
        {
            FileOverflow = 14101,
            FileInaccessible = 14103,
        }
        
        public CompilationErrorDisplayVariables14()
        {

        }
    }
}
