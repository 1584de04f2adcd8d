/*
 * EditValue gets the form editor service and shows an AreaUiEditorWindow over the icon from
 * GetIcon. Both points start at the current value, and on OK it returns the first point. GetIcon
 * reads LibId, finds the Icon allocation report with that Id, asks ProjectIconResourcesManager for
 * the library by the report's file name and maps an icon index back to an image file. Both static
 * members must be set beforehand; otherwise a blank 16x16 bitmap is shown.
 */
using Dorrador.App.UnicView.AD.UnicViewAD.Misc;
using Dorrador.Lib.ControlLibrary1.UiTypeEditors;
using Dorrador.Lib.HelperClasses;
using Dorrador.Lib.ImageManipulation;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Windows.Forms.Design;

namespace Dorrador.App.UnicView.AD.UnicViewAD.ProjectIconResources
{
    /// <summary>
    /// Picks a point on an icon, such as a clock hand's pivot. The icon is the one that the int
    /// "...Icon" property sharing the longest name prefix with the edited property selects
    /// (HourHandCenter: HourHandIcon), in the library the instance's LibId got at the last build.
    /// </summary>
    public static class IconCoordinatesUiEditor
    {
        /// <summary>
        /// Null makes GetIcon return null, so the editor falls back to a blank bitmap.
        /// </summary>
        public static List<ResourceAllocationReport> ResourceAllocationReports;

        public static ProjectIconResourcesManager ProjectIconResourcesManager { get; set; }

        public static object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
        {
            // Without the editor service no window can be shown, so the value is returned
            // unchanged.
            if (!(provider?.GetService(typeof(IWindowsFormsEditorService)) is IWindowsFormsEditorService editorService))
            {
                return value;
            }

            var icon = GetIcon(context) ?? new Bitmap(16, 16);
            // A null or non-Coordinates value starts the picker at 0,0.
            var coordinates = value as Coordinates ?? new Coordinates(0, 0);
            using (var window = new AreaUiEditorWindow(icon, icon.Size))
            {
                window.SelectedCoordinates1 = new Coordinates(coordinates.X, coordinates.Y);
                // The window selects an area, so both corners start on the same point; only the
                // first is read back.
                window.SelectedCoordinates2 = new Coordinates(coordinates.X, coordinates.Y);
                if (editorService.ShowDialog(window) != DialogResult.OK)
                {
                    return value;
                }

                // A new Coordinates is returned, so the object passed in is never modified.
                return new Coordinates(window.SelectedCoordinates1.X, window.SelectedCoordinates1.Y);
            }
        }

        private static Bitmap GetIcon(ITypeDescriptorContext context)
        {
            // With several objects selected, Instance is an array and only the first object is
            // used.
            var instance = context?.Instance is object[] instances ? instances[0] : context?.Instance;
            var libIdProperty = instance?.GetType().GetProperty("LibId");
            if (libIdProperty == null || ResourceAllocationReports == null || ProjectIconResourcesManager == null)
            {
                return null;
            }

            var libId = Convert.ToInt32(libIdProperty.GetValue(instance, null));
            // No matching Icon report leaves fileName null, which gives no library.
            var fileName = ResourceAllocationReports.Find(x => x.ResourceType == ResourceAllocationReport.ResourceTypes.Icon && x.Id == libId)?.FileName;
            var library = fileName == null ? null : ProjectIconResourcesManager.GetIconLibrary(fileName);
            var name = context.PropertyDescriptor?.Name ?? "";
            // Of the int properties ending in "Icon", the one sharing the longest leading run of
            // characters with the edited name wins. For HourHandCenter, HourHandIcon scores 8 and
            // MinuteHandIcon scores 0. The sort is stable, so ties go to the earlier property in
            // GetProperties order.
            var iconProperty = instance.GetType().GetProperties()
                .Where(x => x.PropertyType == typeof(int) && x.Name.EndsWith("Icon"))
                .OrderByDescending(x => x.Name.Zip(name, (a, b) => a == b).TakeWhile(same => same).Count())
                .FirstOrDefault();
            if (library == null || iconProperty == null)
            {
                return null;
            }

            var index = (int)iconProperty.GetValue(instance, null);
            // When no key holds the index, the default pair has a null Key, which leads to no
            // path.
            var key = library.KeyIndexes.FirstOrDefault(x => x.Value == index).Key;
            var path = key == null ? null : Path.Combine(library.FolderProjectRoot, GlobalApplicationVariables.FolderIcons, library.LibraryName, library.GetImageNameByKey(key));
            // A missing file returns null, so EditValue shows the blank fallback.
            return path != null && File.Exists(path) ? new Bitmap(1, 1).GetUnlockedImage(path) : null;
        }
    }
}
