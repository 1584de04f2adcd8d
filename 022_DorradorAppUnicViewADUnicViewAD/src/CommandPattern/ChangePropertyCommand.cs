/*
 * Records one property change on an element so it can be applied and reversed by reflection. The
 * constructor reads the property's current value, so Undo restores the value seen when the command
 * was built, not the one present when Execute ran.
 */
using Dorrador.Lib.AdCompiler;
using System;

namespace Dorrador.App.UnicView.AD.UnicViewAD.CommandPattern
{
    [ExecutableCommand]
    [UndoableCommand]
    [RedoableCommand]
    class ChangePropertyCommand : ICommand
    {
        private readonly ILcmElement _lcmElement;
        private readonly string _propertyName;
        private readonly object _newValue;
        private readonly object _oldValue;

        #region ICommand Properties

        public short PicId { get; set; }

        public void Execute()
        {
            _lcmElement.GetType().GetProperty(_propertyName).SetValue(_lcmElement, _newValue, null);
        }

        public void Undo()
        {
            _lcmElement.GetType().GetProperty(_propertyName).SetValue(_lcmElement, _oldValue, null);
        }

        public string ToFriendlyString()
        {
            return "Change Object Property \"" + _propertyName + "\" value to \"" + _newValue + "\"";
        }

        #endregion

        public ChangePropertyCommand(ILcmElement lcmElement, string propertyName, object propertyValue, short picId)
        {
            _lcmElement = lcmElement;
            _propertyName = propertyName;
            _newValue = propertyValue;
            // GetProperty finds only a public property with this exact name; if none matches it
            // returns null, and this line, Execute and Undo throw NullReferenceException.
            _oldValue = lcmElement.GetType().GetProperty(propertyName).GetValue(lcmElement, null);
            PicId = picId;
        }
    }
}
