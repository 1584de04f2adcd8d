using System;
using System.ComponentModel;
using System.Drawing.Design;

namespace Dorrador.Lib.AdCompiler.UiTypeEditorDelegators
{
    /// <summary>
    /// Property-grid editor that picks a screen (PicId) from the project's images. The picking window lives in the
    /// program, which knows the project, so the program sets UiTypeEditorDelegate; until it does,
    /// the value is left as it is.
    /// </summary>
    public class PicIdUiEditorDelegator : UITypeEditor
    {
        public static Func<ITypeDescriptorContext, IServiceProvider, object, object> UiTypeEditorDelegate;

        public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
        {
            return UiTypeEditorDelegate == null ? UITypeEditorEditStyle.None : UITypeEditorEditStyle.Modal;
        }

        public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
        {
            return UiTypeEditorDelegate == null ? value : UiTypeEditorDelegate(context, provider, value);
        }
    }
}
