/*
 * Builds the warning for a control whose variable pointer is above the highest one allowed. The
 * constructor stores the control and the pointer, then composes Message once, under code 13002.
 */
namespace Dorrador.Lib.AdCompiler.Compiler
{
    using Controls;
    using System.Text;

    public class CompilationWarningControls13MaximumVpExceeded : CompilationWarningControls13
    {
        public int Vp { get; set; }

        #region Private Methods

        private string CreateMessage()
        {
            var message = new StringBuilder();

            message.Append(WarningStrings._maximumVpExceededString1);
            message.Append(" (");
            // X4 writes the pointer as upper-case hex with at least four digits, padding but never
            // cutting: 0x7000 gives "7000", and 0x12345 gives "12345".
            message.Append(Vp.ToString("X4"));
            message.Append(") ");
            message.Append(WarningStrings._maximumPpExceededString3);
            message.Append(" ");
            message.Append(Control.PicId);
            message.Append(". ");
            message.Append(WarningStrings._maximumPpExceededString2);
            message.Append(" ");
            message.Append(Control.GetLocalizedDisplayName());
            message.Append("/");
            message.Append(Control.Name);
            message.Append(". ");
            message.Append(WarningStrings._maximumPpExceededString4);
            message.Append(" ");
            // The limit quoted is 0x6FFF, shown as "6FFF". This is the same upper bound that the
            // controls' ValuePointer range attributes declare.
            message.Append(0x6FFF.ToString("X4"));
            message.Append(". ");

            return message.ToString();
        }

        #endregion

        #region Constructor

        /// <summary>
        /// Control and Vp are both set before CreateMessage, since the message reads both of them.
        /// </summary>
        public CompilationWarningControls13MaximumVpExceeded(Control control, int vp)
        {
            WarningCode = 13002;
            Control = control;
            Vp = vp;
            Message = CreateMessage();
        }

        #endregion
    }
}
