/*
 * EditValue finds the icon library for the edited object by reading its LibId through reflection
 * and matching that id against the Icon entries of ResourceAllocationReports. It stores the
 * matching file name in LibraryName, then opens ProjectIconIdSelector with the current index
 * preselected.
 */
using Dorrador.App.UnicView.AD.UnicViewAD.Misc;
using static Dorrador.Lib.Forms.ToolForm;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms.Design;

namespace Dorrador.App.UnicView.AD.UnicViewAD.ProjectIconResources
{
    /// <summary>
    /// Static state shared by every edit: callers set the manager and the reports before the
    /// property grid opens this editor. The library is the one the instance's LibId was given by
    /// the last build.
    /// </summary>
    public static class IconIdUiEditor
    {
        public static List<ResourceAllocationReport> ResourceAllocationReports;
        public static ProjectIconResourcesManager ProjectIconResourcesManager { get; set; }
        public static string LibraryName { get; set; }
        /// <summary>
        /// A null value returns 0. Without an editor service, the value comes back unchanged, but
        /// LibraryName may already have been updated.
        /// </summary>
        public static object EditValue(
            ITypeDescriptorContext context,
            IServiceProvider provider,
            object value)
        {
            IWindowsFormsEditorService editorService =
                provider.GetService(typeof(IWindowsFormsEditorService)) as IWindowsFormsEditorService;

            if (value == null)
            {
                return 0;
            }

            // Unboxing throws unless value is a boxed int.
            int selectedIndex = (int)value;
            // When several objects are selected in the grid, only the first one's LibId decides
            // the library.
            object instance = context?.Instance is object[] instances ? instances[0] : context?.Instance;
            var libIdPropertyInfo = instance?.GetType().GetProperty("LibId");
            if (libIdPropertyInfo != null && ResourceAllocationReports != null)
            {
                int libId = Convert.ToInt32(libIdPropertyInfo.GetValue(instance, null));
                // If no Icon report has that id, LibraryName becomes null. If the instance has no
                // LibId property or no reports are set, the previous LibraryName is kept.
                LibraryName = ResourceAllocationReports.Find(x => x.ResourceType == ResourceAllocationReport.ResourceTypes.Icon && x.Id == libId)?.FileName;
            }
            if (editorService == null)
            {
                return value ?? 0;
            }
            using (ProjectIconIdSelector selectorForm =
                new ProjectIconIdSelector(
                ProjectIconResourcesManager,
                new[] { DialogControls.Ok, DialogControls.Cancel },
                LibraryName))
            {
                selectorForm.SetSelectedIndex(selectedIndex);
                if (editorService.ShowDialog(selectorForm) == System.Windows.Forms.DialogResult.OK)
                {
                    int newIndex = selectorForm.GetSelectedIndex();
                    // A selector result of -1 is ignored, so pressing OK without a selection keeps
                    // the old index.
                    if (newIndex != -1)
                    {
                        value = newIndex;
                    }
                }
            }
            return value;
        }
    }
}
