/*
 * Lets a Coordinates property be edited by picking a point in a modal Area Selector window over a
 * screen image. EditValue sizes the window from the static Resolution, or from BackgroundImage
 * when Resolution is empty, and starts both selected corners at the current point. On OK it
 * returns the first corner; on cancel, or with no editor service, the value comes back unchanged.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using Dorrador.Lib.HelperClasses;

namespace Dorrador.Lib.ControlLibrary1.UiTypeEditors
{
    /// <summary>
    /// Picks a point on the screen image, in the Area Selector window (its first point is the
    /// one kept).
    /// </summary>
    public class CoordinatesUiEditor : UITypeEditor
    {
        public static Image BackgroundImage { get; set; }

        public static Size Resolution { get; set; }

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

            var coordinates = value as Coordinates ?? new Coordinates(0, 0);
            // Resolution wins unless empty: an empty Resolution with an 800x480 image gives
            // 800x480.
            var size = Resolution.IsEmpty && BackgroundImage != null ? BackgroundImage.Size : Resolution;
            // Clamping each side to at least 1 turns an empty Resolution with no image into 1x1, a
            // valid bitmap size.
            size = new Size(Math.Max(1, size.Width), Math.Max(1, size.Height));
            // The window zooms into its image, so a missing screen image becomes a blank one.
            var image = BackgroundImage ?? new Bitmap(size.Width, size.Height);

            using (var window = new AreaUiEditorWindow(image, size))
            {
                window.SelectedCoordinates1 = new Coordinates(coordinates.X, coordinates.Y);
                window.SelectedCoordinates2 = new Coordinates(coordinates.X, coordinates.Y);
                if (editorService.ShowDialog(window) != DialogResult.OK)
                {
                    return value;
                }

                // A new Coordinates is returned rather than the window's own object.
                return new Coordinates(window.SelectedCoordinates1.X, window.SelectedCoordinates1.Y);
            }
        }
    }
}
