/*
 * Base for control compilation errors: holds the affected Control, and ErrorCodes lists 13101 to
 * 13103, the codes the subclasses below assign.
 */
using Dorrador.Lib.AdCompiler.Controls;

namespace Dorrador.Lib.AdCompiler.Compiler
{
    using HelperClasses;

    public class CompilationErrorControls13 : CompilationError
    {
        public Control Control { get; set; }

        public enum ErrorCodes
        {
            FileOverflow = 13101,
            AreaIntersection = 13102,
            FileInaccessible = 13103,
        }

        public CompilationErrorControls13()
        {

        }
    }
}
