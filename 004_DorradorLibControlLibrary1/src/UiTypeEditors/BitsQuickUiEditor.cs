using System.Drawing.Design;
using System.Windows.Forms.Design;

namespace Dorrador.Lib.ControlLibrary1.UiTypeEditors;

using System.ComponentModel;
using System.Windows.Forms;
using System;
using System.CodeDom.Compiler;

/// <summary>
///     UITypeEditor that shows a button window for setting the bit values in an integer
/// </summary>
[GeneratedCode("Dorrador.TransferGeneratedFile", "")]
public class BitsQuickUiEditor : UITypeEditor
{
    /// <inheritdoc />
    public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
    {
        var edSvc = (IWindowsFormsEditorService)provider.GetService(typeof(IWindowsFormsEditorService));
        int oldValue = (int)value;
        BitsQuickUiEditorControl control = new(oldValue, 16, edSvc);
        edSvc.DropDownControl(control);
        return control.Cancelled ? oldValue : control.NewValue;
    }

    /// <inheritdoc />
    public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
        => UITypeEditorEditStyle.DropDown;
}
