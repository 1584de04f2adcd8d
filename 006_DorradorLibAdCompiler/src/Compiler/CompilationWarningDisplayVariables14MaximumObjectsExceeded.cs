/*
 * Warning 14004 for a picture holding more objects than allowed; it records the count, the limit
 * and the picture id along with the display variable, and builds its text from them. The
 * constructor assigns all three numbers before calling CreateMessage, which reads them.
 */
using Dorrador.Lib.AdCompiler.DisplayVariables;

namespace Dorrador.Lib.AdCompiler.Compiler
{
    using HelperClasses;
    using System.Text;
    using Controls;
    using DisplayVariables;

    public class CompilationWarningDisplayVariables14MaximumObjectsExceeded : CompilationWarningDisplayVariables14
    {
        public int ObjectsCount { get; set; }
        public int MaxObjectsCount { get; set; }
        public int PicId { get; set; }

        #region Private Methods

        /// <summary>
        /// With MaxObjectsCount 16, ObjectsCount 20 and PicId 5 the text is string1 + " (16) " +
        /// string2 + " 20 " + string3 + " 5. ", all numbers written in decimal.
        /// </summary>
        private string CreateMessage()
        {
            var message = new StringBuilder();
            
            message.Append(WarningStrings._maximumObjectsExceededString1);
            message.Append(" (" + MaxObjectsCount + ") ");
            message.Append(WarningStrings._maximumObjectsExceededString2);
            message.Append(" " + ObjectsCount + " ");
            message.Append(WarningStrings._maximumObjectsExceededString3);
            message.Append(" ");
            message.Append(PicId);
            message.Append(". ");

            return message.ToString();
        }

        #endregion

        #region Constructor

        public CompilationWarningDisplayVariables14MaximumObjectsExceeded(DisplayVariable displayVariable, int objectsCount, int maxObjectsCount, int picId)
        {
            WarningCode = 14004;
            DisplayVariable = displayVariable;
            ObjectsCount = objectsCount;
            MaxObjectsCount = maxObjectsCount;
            PicId = picId;
            Message = CreateMessage();
        }
        #endregion
    }
}
