/*
 * Error 13101 (ErrorCodes.FileOverflow) for controls; its whole message is
 * ErrorStrings._fileOverflowString1, so the constructor takes no arguments and the text never
 * varies.
 */
namespace Dorrador.Lib.AdCompiler.Compiler
{
    using HelperClasses;
    using Controls;
    using System.Text;

    public class CompilationErrorControls13FileOverflow : CompilationErrorControls13
    {
        #region Private Methods
        private string CreateMessage()
        {
            var message = new StringBuilder();
            
            message.Append(ErrorStrings._fileOverflowString1);
            
            return message.ToString();
        }

        #endregion

        #region Constructor

        public CompilationErrorControls13FileOverflow()
        {
            ErrorCode = 13101;
            Message = CreateMessage();
        }

        #endregion
    }
}
