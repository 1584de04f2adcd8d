/*
 * Error 14103 (ErrorCodes.FileInaccessible) for display variables; it reuses the control error
 * string ErrorStrings._fileInaccessibleString1 as its whole message, so its text matches error
 * 13103 and only the code tells them apart.
 */
using Dorrador.Lib.AdCompiler.DisplayVariables;

namespace Dorrador.Lib.AdCompiler.Compiler
{
    using HelperClasses;
    using Controls;
    using System.Text;

    public class CompilationErrorDisplayVariables14FileInaccessible : CompilationErrorDisplayVariables14
    {
        #region Private Methods
        private string CreateMessage()
        {
            var message = new StringBuilder();
            
            message.Append(ErrorStrings._fileInaccessibleString1);
            
            return message.ToString();
        }

        #endregion

        #region Constructor

        public CompilationErrorDisplayVariables14FileInaccessible()
        {
            ErrorCode = 14103;
            Message = CreateMessage();
        }

        #endregion
    }
}
