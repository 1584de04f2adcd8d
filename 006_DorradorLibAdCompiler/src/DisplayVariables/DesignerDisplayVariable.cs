using System;
using System.ComponentModel;
using Dorrador.Lib.HelperClasses;

namespace Dorrador.Lib.AdCompiler.DisplayVariables
{
    /// <summary>
    /// Base for display variables placed in the designer; it only adds a preview image, which is
    /// hidden from the property grid and not written to the record.
    /// </summary>
    [Serializable]
    [LocalizedDisplayName(typeof(DisplayVariablePropertyNames), "DisplayVariable_DesignerDisplayVariable")]
    [LocalizedDescription(typeof(DisplayVariablePropertyDescriptions), "DisplayVariable_DesignerDisplayVariable")]
    public class DesignerDisplayVariable : DisplayVariable
    {
        [LocalizedDisplayName(typeof(DisplayVariablePropertyNames), "Image")]
        [LocalizedDescription(typeof(DisplayVariablePropertyDescriptions), "Image")]
        [Browsable(false)]
        public System.Drawing.Image Image { get; set; }
    }
}
