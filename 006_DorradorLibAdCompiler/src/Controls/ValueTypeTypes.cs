#region

using System;

#endregion

namespace Dorrador.Lib.AdCompiler.Controls
{
    /// <summary>
    /// A reference for all the possible value types used in Designer controls
    /// </summary>
    public static class ValueTypeTypes
    {
        /// <summary>
        /// Value types which are referenced by controls.
        /// </summary>
        public static readonly Type[] Types = {typeof(SetValue.ValueTypes), typeof(NumericInput.ValueTypes), typeof(SliderInput.ValueTypes), typeof (Popup.ValueTypes)};
    }
}
