using System.Drawing;
using System.Drawing.Design;
using System.Windows.Forms.Design;
using Dorrador.Lib.HelperClasses;

namespace Dorrador.Lib.ControlLibrary1.UiTypeEditors;
using Dorrador.Lib.Forms;
using System.ComponentModel;
using System.Windows.Forms;
using System;
using System.CodeDom.Compiler;

/// <summary>
///     Editor permitting interactive style editing of an area represented as {(int) x1,(int) y1,(int) x2,(int) y2} -
///     Rectangle's LTRB
/// </summary>
[GeneratedCode("Dorrador.TransferGeneratedFile", "")]
public class AreaUiEditor : UITypeEditor
{
    public static Image BackgroundImage { get; set; }
    public static Size Resolution { get; set; }

    /// <inheritdoc />
    public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
    {
        return UITypeEditorEditStyle.Modal;
    }

    /// <inheritdoc />
    public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
    {
        if (provider.GetService(typeof(IWindowsFormsEditorService)) is not IWindowsFormsEditorService editorService) { return value ?? new Area(0, 0, 15, 15); }
        if (value is not Area area) { area = new Area(0, 0, 15, 15); }
        using AreaUiEditorWindow aew = new(BackgroundImage, Resolution);
        {
            aew.SelectedCoordinates1 = new Coordinates(area.StartCoordinates.X, area.StartCoordinates.Y);
            aew.SelectedCoordinates2 = new Coordinates(area.EndCoordinates.X, area.EndCoordinates.Y);
            if (editorService.ShowDialog(aew) != DialogResult.OK) { return value ?? new Area(0, 0, 15, 15); }
            Rectangle selection;
            if (aew.SelectedCoordinates1.Compare(aew.SelectedCoordinates2) == -1)
            {
                selection = Rectangle.FromLTRB(Math.Min(aew.SelectedCoordinates1.X, aew.SelectedCoordinates2.X), Math.Min(aew.SelectedCoordinates1.Y, aew.SelectedCoordinates2.Y), Math.Max(aew.SelectedCoordinates1.X, aew.SelectedCoordinates2.X), Math.Max(aew.SelectedCoordinates1.Y, aew.SelectedCoordinates2.Y));
            }
            else
            {
                selection = Rectangle.FromLTRB(Math.Min(aew.SelectedCoordinates1.X, aew.SelectedCoordinates2.X), Math.Min(aew.SelectedCoordinates1.Y, aew.SelectedCoordinates2.Y), Math.Max(aew.SelectedCoordinates1.X, aew.SelectedCoordinates2.X), Math.Max(aew.SelectedCoordinates1.Y, aew.SelectedCoordinates2.Y));
            }
            area = new Area(selection.Left, selection.Top, selection.Right, selection.Bottom);
        }
        return area;
    }
}
