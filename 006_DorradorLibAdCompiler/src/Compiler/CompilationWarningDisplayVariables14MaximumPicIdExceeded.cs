/*
 * Warning 14005 about picture ids above a limit; it keeps both the highest id found and the limit,
 * but the message quotes only the limit.
 */
using Dorrador.Lib.AdCompiler.DisplayVariables;

namespace Dorrador.Lib.AdCompiler.Compiler
{
    using HelperClasses;
    using System.Text;
    using Controls;

    public class CompilationWarningDisplayVariables14MaximumPicIdExceeded : CompilationWarningDisplayVariables14
    {
        public int MaxPicIdFound { get; set; }
        public int MaxPicId { get; set; }

        #region Private Methods

        /// <summary>
        /// The limit is written in decimal, so MaxPicId 0x7FFF yields string1 + " (32767) " +
        /// string2.
        /// </summary>
        private string CreateMessage()
        {
            var message = new StringBuilder();
            
            message.Append(WarningStrings._maximumPicIdExceededString1);
            message.Append(" (" + MaxPicId + ") ");
            message.Append(WarningStrings._maximumPicIdExceededString2);

            return message.ToString();
        }

        #endregion

        #region Constructor

        public CompilationWarningDisplayVariables14MaximumPicIdExceeded(DisplayVariable displayVariable, int maxPicIdFound, int maxPicId)
        {
            WarningCode = 14005;
            DisplayVariable = displayVariable;
            MaxPicIdFound = maxPicIdFound;
            MaxPicId = maxPicId;
            // Both values are stored before CreateMessage, which reads MaxPicId.
            Message = CreateMessage();
        }
        #endregion
    }
}
