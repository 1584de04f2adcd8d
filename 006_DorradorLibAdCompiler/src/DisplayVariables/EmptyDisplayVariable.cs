using System;
using Dorrador.Lib.HelperClasses;

namespace Dorrador.Lib.AdCompiler.DisplayVariables
{
    /// <summary>
    /// Reserves a page of the 14 file without a variable in it: FileGenerator counts its PicId
    /// when it sizes the file, then drops it before writing.
    /// </summary>
    [Serializable]
    [LocalizedDisplayName(typeof(DisplayVariablePropertyNames), "DisplayVariable_EmptyDisplayVariable")]
    [LocalizedDescription(typeof(DisplayVariablePropertyDescriptions), "DisplayVariable_EmptyDisplayVariable")]
    public class EmptyDisplayVariable : DisplayVariable
    {
        public override object Clone()
        {
            var emptyDisplayVariable = new EmptyDisplayVariable();
            this.CloneProperties(emptyDisplayVariable);
            return emptyDisplayVariable;
        }
    }
}
