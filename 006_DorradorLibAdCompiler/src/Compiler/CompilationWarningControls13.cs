using Dorrador.Lib.AdCompiler.Controls;

namespace Dorrador.Lib.AdCompiler.Compiler
{
    using HelperClasses;

    public class CompilationWarningControls13 : CompilationWarning
    {
        /// <summary>
        /// The control the warning is about.
        /// </summary>
        public Control Control { get; set; }

        /// <summary>
        /// These are the codes the subclasses assign to WarningCode.
        /// </summary>
        public enum WarningCodes
        {
            IncompatibleVersion = 13001,
            MaximumVpExceeded = 13002,
        }

        public CompilationWarningControls13()
        {

        }
    }
}
