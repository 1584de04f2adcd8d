using System.Linq;
using System.Windows.Forms;
using Dorrador.Lib.Forms;

namespace Dorrador.App.UnicView.AD.UnicViewAD.Misc
{
    /// <summary>
    /// Table of the ids the last resource build gave to the images, icon libraries and fonts. The
    /// main window keeps one instance and shows it again, so closing only hides it.
    /// </summary>
    public class ResourceAllocationTableWindow : BaseForm
    {
        private readonly DataGridView _dataGridView;

        public string FolderProjectRoot { get; set; }

        public ResourceAllocationReport[] ResourceAllocationReports { get; set; }

        public ResourceAllocationTableWindow(string folderProjectRoot)
        {
            FolderProjectRoot = folderProjectRoot;
            HideOnClose = true;
            Text = "Resource Allocation Table";
            Width = 700;
            Height = 450;
            _dataGridView = new DataGridView
            {
                Dock = DockStyle.Fill,
                ReadOnly = true,
                AllowUserToAddRows = false,
                AllowUserToDeleteRows = false,
                RowHeadersVisible = false,
                AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.AllCells
            };
            _dataGridView.Columns.Add("Id", "Id");
            _dataGridView.Columns.Add("Length", "Ids used");
            _dataGridView.Columns.Add("Type", "Type");
            _dataGridView.Columns.Add("FileName", "File");
            _dataGridView.Columns.Add("FilePath", "Source");
            Controls.Add(_dataGridView);
        }

        /// <summary>
        /// One row per report in id order. An image takes one id; a library takes one per started
        /// 256 KiB. Sources inside the project folder are shown relative to it.
        /// </summary>
        public void Populate()
        {
            _dataGridView.Rows.Clear();
            foreach (var report in (ResourceAllocationReports ?? new ResourceAllocationReport[0]).OrderBy(x => x.Id))
            {
                var length = (report as IconResourceAllocationReport)?.Length ?? (report as FontResourceAllocationReport)?.Length ?? 1;
                var source = report.FilePath ?? "";
                if (!string.IsNullOrEmpty(FolderProjectRoot) && source.StartsWith(FolderProjectRoot))
                {
                    source = source.Substring(FolderProjectRoot.Length).TrimStart('\\', '/');
                }
                _dataGridView.Rows.Add(report.Id, length, report.ResourceType, report.FileName, source);
            }
        }
    }
}
