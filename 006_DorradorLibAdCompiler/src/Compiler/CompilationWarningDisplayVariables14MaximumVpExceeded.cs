/*
 * Builds the warning for a display variable whose pointer is above the highest one allowed. The
 * constructor stores the variable and the pointer, then composes Message once, under code 14002
 * (WarningCodes.MaximumVpExceeded).
 */
using Dorrador.Lib.AdCompiler.DisplayVariables;

namespace Dorrador.Lib.AdCompiler.Compiler
{
    using System.Text;

    public class CompilationWarningDisplayVariables14MaximumVpExceeded : CompilationWarningDisplayVariables14
    {
        public int Vp { get; set; }

        #region Private Methods

        private string CreateMessage()
        {
            var message = new StringBuilder();

            message.Append(WarningStrings._maximumVpExceededString1);
            message.Append(" (");
            // X4 gives upper-case hex with at least four digits, padding but never cutting: 0x7000
            // becomes "7000", and 0x1ABCD becomes "1ABCD".
            message.Append(Vp.ToString("X4"));
            message.Append(") ");
            message.Append(WarningStrings._maximumPpExceededString3);
            message.Append(" ");
            message.Append(DisplayVariable.PicId);
            message.Append(". ");
            message.Append(WarningStrings._maximumPpExceededString2);
            message.Append(" ");
            message.Append(DisplayVariable.GetLocalizedDisplayName());
            message.Append("/");
            message.Append(DisplayVariable.Name);
            message.Append(". ");
            message.Append(WarningStrings._maximumPpExceededString4);
            message.Append(" ");
            // The quoted limit is 0x6FFF, printed as "6FFF". It is the same upper bound as the
            // Range attributes on the controls' ValuePointer properties.
            message.Append(0x6FFF.ToString("X4"));
            message.Append(". ");

            return message.ToString();
        }

        #endregion

        #region Constructor

        /// <summary>
        /// Both fields are set before CreateMessage reads them, and a null variable makes the
        /// message build throw.
        /// </summary>
        public CompilationWarningDisplayVariables14MaximumVpExceeded(DisplayVariable displayVariable, int vp)
        {
            WarningCode = 14002;
            DisplayVariable = displayVariable;
            Vp = vp;
            Message = CreateMessage();
        }

        #endregion
    }
}
