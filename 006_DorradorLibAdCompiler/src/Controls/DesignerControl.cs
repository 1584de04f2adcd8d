/*
 * Adds an image property to the base control. The property carries localized name and description
 * keys, and Browsable(false) hides it from property grids.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using Dorrador.Lib.HelperClasses;
using Dorrador.Lib.HelperClasses.TypeConverters;

namespace Dorrador.Lib.AdCompiler.Controls
{
    [Serializable]
    [LocalizedDisplayName(typeof(ControlPropertyNames), "Control_DesignerControl")]
    [LocalizedDescription(typeof(ControlPropertyDescriptions), "Control_DesignerControl")]
    public class DesignerControl : Control
    {
        #region Properties
        /// <summary>
        /// No range check or conversion is applied here, unlike the numeric properties of derived
        /// controls, so any image or null is stored as given.
        /// </summary>
        [LocalizedDisplayName(typeof(ControlPropertyNames), "Image")]
        [LocalizedDescription(typeof(ControlPropertyDescriptions), "Image")]
        [Browsable(false)]
        public System.Drawing.Image Image { get; set; }
        #endregion
    }
}
