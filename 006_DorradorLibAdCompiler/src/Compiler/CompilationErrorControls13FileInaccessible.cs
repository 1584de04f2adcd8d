/*
 * Error 13103 (ErrorCodes.FileInaccessible) for controls, whose message is the fixed string
 * ErrorStrings._fileInaccessibleString1; it carries no extra data, so the constructor takes no
 * arguments.
 */
namespace Dorrador.Lib.AdCompiler.Compiler
{
    using HelperClasses;
    using Controls;
    using System.Text;

    public class CompilationErrorControls13FileInaccessible : CompilationErrorControls13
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

        public CompilationErrorControls13FileInaccessible()
        {
            ErrorCode = 13103;
            Message = CreateMessage();
        }

        #endregion
    }
}
