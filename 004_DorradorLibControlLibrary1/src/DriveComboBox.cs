using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace Dorrador.Lib.ControlLibrary1
{
    /// <summary>
    /// A tool strip combo box listing the removable drives (their root paths, e.g. "E:\"), read
    /// again each time it drops down.
    /// </summary>
    public class DriveComboBox : ToolStripComboBox
    {
        public DriveComboBox()
        {
            UpdateDrives();
        }

        protected override void OnDropDown(System.EventArgs e)
        {
            UpdateDrives();
            base.OnDropDown(e);
        }

        private void UpdateDrives()
        {
            var selected = SelectedItem as string;
            var drives = DriveInfo.GetDrives()
                .Where(drive => drive.DriveType == DriveType.Removable && drive.IsReady)
                .Select(drive => drive.Name)
                .ToArray<object>();

            Items.Clear();
            Items.AddRange(drives);
            if (selected != null && Items.Contains(selected))
            {
                SelectedItem = selected;
            }
        }
    }
}
