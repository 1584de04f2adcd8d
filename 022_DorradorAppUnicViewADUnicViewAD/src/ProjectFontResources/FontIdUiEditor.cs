using Dorrador.App.UnicView.AD.UnicViewAD.ProjectIconResources;
using Dorrador.Lib.Forms.ToolForm;
using System;
using System.ComponentModel;
using System.Windows.Forms.Design;

namespace Dorrador.App.UnicView.AD.UnicViewAD.ProjectFontResources
{
    /// <summary>
    /// Static state shared by every edit: callers set the manager and library name before the
    /// property grid opens this editor.
    /// </summary>
    public static class FontIdUiEditor
    {
        public static ProjectIconResourcesManager ProjectIconResourcesManager { get; set; }
        public static string LibraryName { get; set; }
        public static object EditValue(
            ITypeDescriptorContext context,
            IServiceProvider provider,
            object value)
        {
            IWindowsFormsEditorService editorService =
                provider.GetService(typeof(IWindowsFormsEditorService)) as IWindowsFormsEditorService;

            // A null value yields id 0 without opening the selector.
            if (value == null)
            {
                return 0;
            }

            int selectedIndex = (int)value;
            // Outside a design surface there is no dialog service, so the current value is
            // returned unchanged.
            if (editorService == null)
            {
                return value ?? 0;
            }
            using (ProjectIconIdSelector selectorForm =
                new ProjectIconIdSelector(
                ProjectIconResourcesManager,
                new[] { ToolForm.DialogControls.ok, ToolForm.DialogControls.cancel },
                LibraryName))
            {
                selectorForm.SetSelectedIndex(selectedIndex);
                if (editorService.ShowDialog(selectorForm) == System.Windows.Forms.DialogResult.OK)
                {
                    int newIndex = selectorForm.GetSelectedIndex();
                    // A result of -1 from the selector leaves the old id in place; cancelling does
                    // the same.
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
