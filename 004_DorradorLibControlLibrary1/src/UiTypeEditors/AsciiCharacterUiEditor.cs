using System;
using System.ComponentModel;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Windows.Forms.Design;

namespace Dorrador.Lib.ControlLibrary1.UiTypeEditors
{
    /// <summary>
    /// Edits a key code (an int holding 16 bits) in the ASCII Code Selector dialog.
    /// </summary>
    public class AsciiCharacterUiEditor : UITypeEditor
    {
        public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
        {
            return UITypeEditorEditStyle.Modal;
        }

        public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
        {
            if (!(provider?.GetService(typeof(IWindowsFormsEditorService)) is IWindowsFormsEditorService editorService))
            {
                return value;
            }

            int keyCode = value is int code ? code : 0;
            using (var window = new AsciiCodeUiEditorWindow(unchecked((short)keyCode)))
            {
                if (editorService.ShowDialog(window) != DialogResult.OK)
                {
                    return value;
                }

                // The dialog's code is 16 bits; read unsigned, it stays in the property's range.
                return (int)(ushort)window.KeyCode;
            }
        }
    }
}
