/*
 * Builds the warning for a control whose type the project's firmware does not accept. The
 * constructor stores the control and composes Message from it once, under code 13001.
 */
namespace Dorrador.Lib.AdCompiler.Compiler
{
    using Controls;
    using System.Text;

    public class CompilationWarningControls13IncompatibleVersion : CompilationWarningControls13
    {
        #region Private Methods

        /// <summary>
        /// Names the control as "type/name", its screen and the firmware versions that accept it.
        /// </summary>
        private string CreateMessage()
        {
            var message = new StringBuilder();

            message.Append(WarningStrings._incompatibleVersionString1);
            message.Append(" ");
            message.Append(Control.GetLocalizedDisplayName());
            message.Append("/");
            message.Append(Control.Name);
            message.Append(" ");
            message.Append(WarningStrings._incompatibleVersionString2);
            message.Append(" ");
            message.Append(Control.PicId);
            message.Append(". ");
            message.Append(WarningStrings._incompatibleVersionString3);
            message.Append(" ");
            message.Append(Control.GetMinimumFirmware());
            message.Append(". ");

            return message.ToString();
        }

        #endregion

        #region Constructor

        /// <summary>
        /// Control has to be set before CreateMessage runs, because the message reads its Name,
        /// PicId and minimum firmware. A null control makes CreateMessage throw a
        /// NullReferenceException. The code 13001 equals WarningCodes.IncompatibleVersion in the
        /// base class.
        /// </summary>
        public CompilationWarningControls13IncompatibleVersion(Control control)
        {
            WarningCode = 13001;
            Control = control;
            Message = CreateMessage();
        }

        #endregion
    }
}
