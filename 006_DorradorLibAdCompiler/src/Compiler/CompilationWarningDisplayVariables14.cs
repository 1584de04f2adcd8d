using Dorrador.Lib.AdCompiler.DisplayVariables;

namespace Dorrador.Lib.AdCompiler.Compiler
{
    using HelperClasses;

    public class CompilationWarningDisplayVariables14 : CompilationWarning
    {
        /// <summary>
        /// The variable the warning is about. The page-wide warnings leave it null.
        /// </summary>
        public DisplayVariable DisplayVariable { get; set; }

        /// <summary>
        /// These are the codes the subclasses assign to WarningCode.
        /// </summary>
        public enum WarningCodes
        {
            IncompatibleVersion = 14001,
            MaximumVpExceeded = 14002,
            MaximumPpExceeded = 14003,
            MaximumObjectsExceeded = 14004,
            MaximumPicIdExceeded = 14005,
        }

        public CompilationWarningDisplayVariables14()
        {

        }
    }
}
