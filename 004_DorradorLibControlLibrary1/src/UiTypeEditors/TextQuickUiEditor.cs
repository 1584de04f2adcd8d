using System.ComponentModel.DataAnnotations;
using System.Linq;
using System.Windows.Forms.Design;

namespace Dorrador.Lib.ControlLibrary1.UiTypeEditors;

using System.ComponentModel;
using System.Drawing.Design;
using System.Windows.Forms;
using System;
using System.CodeDom.Compiler;

/// <summary>
///     Shows a resizeable window with a textbox for editing a string property.
/// </summary>
[GeneratedCode("Dorrador.TransferGeneratedFile", "")]
public class TextQuickUiEditor : UITypeEditor
{
    /// <inheritdoc />
    public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
    {
        int maxLength = 0;
        if (context.PropertyDescriptor != null)
        {
            foreach (var attribute in context.PropertyDescriptor.Attributes.OfType<StringLengthAttribute>())
            {
                maxLength = attribute.MaximumLength;
            }
        }
        var editorService = (IWindowsFormsEditorService)provider.GetService(typeof(IWindowsFormsEditorService));
        var text = value as string;
        var textBox = new TextQuickUiEditorControl(text, maxLength);
        editorService.DropDownControl(textBox);
        if (!textBox.Cancelling) { text = textBox.Text; }
        return text;
    }

    /// <inheritdoc />
    public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
        => UITypeEditorEditStyle.DropDown;
}
