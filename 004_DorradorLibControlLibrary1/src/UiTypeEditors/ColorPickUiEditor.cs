/*
 * Property-grid editor for an int that holds an RGB565 color. PaintValue draws a swatch of it, and
 * EditValue opens a modal ColorDialog preset to it and stores the picked color back as a
 * ColorRgb565 int.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using Dorrador.Lib.ImageManipulation;

namespace Dorrador.Lib.ControlLibrary1.UiTypeEditors
{
    // ReSharper disable once InconsistentNaming
    public class ColorPickUiEditor : UITypeEditor
    {
        public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
        {
            return UITypeEditorEditStyle.Modal;
        }

        public override bool GetPaintValueSupported(ITypeDescriptorContext context)
        {
            return true;
        }

        public override void PaintValue(PaintValueEventArgs e)
        {
            var colorRgb565 = new ColorRgb565();
            // A null value paints the default ColorRgb565. Any other value must be a boxed int, or
            // the unboxing cast throws.
            if (e.Value != null)
            {
                colorRgb565 = new ColorRgb565((int)e.Value);
            }
            e.Graphics.FillRectangle(new SolidBrush(colorRgb565.ToColor()), e.Bounds);
        }

        public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
        {
            var svc = provider.GetService(typeof(IWindowsFormsEditorService)) as IWindowsFormsEditorService;
            var colorRgb565 = new ColorRgb565();
            if (value != null)
            {
                colorRgb565 = new ColorRgb565((int)value);
            }
            // If the editor service is missing or the dialog is cancelled, the incoming value is
            // returned unchanged.
            if (svc != null)
            {
                using (var dlg = new ColorDialog { AllowFullOpen = true, Color = colorRgb565.ToColor(), SolidColorOnly = true })
                    if (dlg.ShowDialog() == DialogResult.OK)
                        value = new ColorRgb565(dlg.Color).ToInt();
            }
            // A null value that the dialog did not replace comes back as 0.
            return value != null ? value : 0x00;
        }
    }
}
