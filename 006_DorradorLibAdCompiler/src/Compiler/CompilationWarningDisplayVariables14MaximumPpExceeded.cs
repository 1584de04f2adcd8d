/*
 * Warning 14003 for a display variable whose pointer value is over the allowed maximum. The
 * message names the variable's picture id, the display name Control.GetLocalizedDisplayName
 * returns for its type, and its Name, then the limit 6FFF; the Pp value is stored but not quoted.
 */
using Dorrador.Lib.AdCompiler.DisplayVariables;

namespace Dorrador.Lib.AdCompiler.Compiler
{
    using HelperClasses;
    using Controls;
    using System.Text;

    public class CompilationWarningDisplayVariables14MaximumPpExceeded : CompilationWarningDisplayVariables14
    {
        public int Pp { get; set; }

        #region Private Methods

        /// <summary>
        /// DisplayVariable must be set first, as it is dereferenced for PicId, type and Name. For
        /// PicId 5 and Name "Temp" the text runs string1, string3, " 5. ", string2, the type name +
        /// "/Temp. ", string4, " 6FFF. ".
        /// </summary>
        private string CreateMessage()
        {
            var message = new StringBuilder();
            
            message.Append(WarningStrings._maximumPpExceededString1);
            message.Append(" ");
            message.Append(WarningStrings._maximumPpExceededString3);
            message.Append(" ");
            message.Append(DisplayVariable.PicId);
            message.Append(". ");    
            message.Append(WarningStrings._maximumPpExceededString2);
            message.Append(" ");
            message.Append(Control.GetLocalizedDisplayName(DisplayVariable.GetType()));
            message.Append("/");
            message.Append(DisplayVariable.Name);
            message.Append(". ");
            message.Append(WarningStrings._maximumPpExceededString4);
            message.Append(" ");
            message.Append(0x6FFF.ToString("X4"));
            message.Append(". ");

            return message.ToString();
        }

        #endregion

        #region Constructor

        public CompilationWarningDisplayVariables14MaximumPpExceeded (DisplayVariable displayVariable, int pP)
        {
            WarningCode = 14003;
            DisplayVariable = displayVariable;
            Pp = pP;
            Message = CreateMessage();
        }
        #endregion
    }
}
