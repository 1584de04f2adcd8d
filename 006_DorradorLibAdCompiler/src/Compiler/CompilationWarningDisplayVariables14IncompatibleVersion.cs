/*
 * Builds the warning for a display variable whose type the project's firmware does not accept. The
 * constructor stores the variable and composes Message from it once, under code 14001, which
 * matches WarningCodes.IncompatibleVersion.
 */
using Dorrador.Lib.AdCompiler.DisplayVariables;

namespace Dorrador.Lib.AdCompiler.Compiler
{
    using System.Text;

    public class CompilationWarningDisplayVariables14IncompatibleVersion : CompilationWarningDisplayVariables14
    {
        #region Private Methods

        /// <summary>
        /// Names the variable as "type/name", its screen and the firmware versions that accept it.
        /// </summary>
        private string CreateMessage()
        {
            var message = new StringBuilder();

            message.Append(WarningStrings._incompatibleVersionString1);
            message.Append(" ");
            message.Append(DisplayVariable.GetLocalizedDisplayName());
            message.Append("/");
            message.Append(DisplayVariable.Name);
            message.Append(" ");
            message.Append(WarningStrings._incompatibleVersionString2);
            message.Append(" ");
            message.Append(DisplayVariable.PicId);
            message.Append(". ");
            message.Append(WarningStrings._incompatibleVersionString3);
            message.Append(" ");
            message.Append(DisplayVariable.GetMinimumFirmware());
            message.Append(". ");

            return message.ToString();
        }

        #endregion

        #region Constructor

        /// <summary>
        /// DisplayVariable is set before CreateMessage, which reads its Name, PicId and minimum
        /// firmware. Passing null makes CreateMessage throw. Unlike the page-wide warnings, this
        /// one needs a variable.
        /// </summary>
        public CompilationWarningDisplayVariables14IncompatibleVersion(DisplayVariable displayVariable)
        {
            WarningCode = 14001;
            DisplayVariable = displayVariable;
            Message = CreateMessage();
        }

        #endregion
    }
}
