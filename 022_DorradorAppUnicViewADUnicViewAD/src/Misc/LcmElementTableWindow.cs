/*
 * Shows a project's compiled elements in two tabs: an object table and a RAM map. The object table
 * is filled by reflection over the LcmElements array, filtered by the category check boxes, and
 * can be written to a CSV file. The RAM map grid runs in virtual mode. Assigning the static
 * compilation report rebuilds three shared tables (hex, decimal, ASCII) from its RamMap.
 * PopulateRamMap then points the grid at the table for the checked radio button and sets its row
 * count, and CellValueNeeded reads each visible cell from that table on demand.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Dorrador.Lib.AdCompiler;
using Dorrador.Lib.AdCompiler.Compiler;
using Dorrador.Lib.AdCompiler.Controls;
using Dorrador.Lib.AdCompiler.DisplayVariables;
using Dorrador.Lib.Forms;
using Dorrador.Lib.HelperClasses;
using ExtensionMethods = Dorrador.Lib.HelperClasses.ExtensionMethods;

namespace Dorrador.App.UnicView.AD.UnicViewAD.Misc
{
    public partial class LcmElementTableWindow : BaseForm
    {

        /// <summary>
        /// Highest value pointer and cells per row, handed to every RAM map table populator; the
        /// grid's sixteen columns and its row address labels also use the row width.
        /// </summary>
        private const int MaximumVp = 28671;
        private const int VpRowIncrement = 16;
        /// <summary>
        /// Static, so every window shares the tables built from the last report assigned to the
        /// static property, including windows opened after the assignment.
        /// </summary>
        private static DataTable _hexadecimalDataTable;
        private static DataTable _decimalDataTable;
        private static DataTable _asciiDataTable;
        /// <summary>
        /// Table the virtual grid currently reads from; PopulateRamMap must set it before
        /// CellValueNeeded runs.
        /// </summary>
        private DataTable _currentDataTable;
        private static CompilationReportDisplayVariables14 _compilationReportDisplayVariables14;

        public LcmElementTableWindow(string folderProjectRoot)
        {
            InitializeComponent();
            FolderProjectRoot = folderProjectRoot;
            ShowControls = true;
            ShowDisplayVariables = true;
            // The object grid's columns are built in code, so the column names "PP" and the others
            // that later code looks up must stay as written here.
            var dgColPicId = new DataGridViewTextBoxColumn
            {
                Name = "PicId",
                HeaderText = "PicId",
                AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells,
                ReadOnly = true
            };

            var dgColName = new DataGridViewTextBoxColumn
            {
                Name = "Name",
                HeaderText = "Name",
                AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells,
                ReadOnly = true
            };

            var dgColType = new DataGridViewTextBoxColumn
            {
                Name = "Type",
                HeaderText = "Type",
                AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells,
                ReadOnly = true
            };

            var dgColCategory = new DataGridViewTextBoxColumn
            {
                Name = "Category",
                HeaderText = "Category",
                AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells,
                ReadOnly = true
            };

            var dgColValuePointer = new DataGridViewTextBoxColumn
            {
                Name = "VP",
                HeaderText = "VP\n(Hex | Dec)",
                AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells,
                ReadOnly = true
            };

            var dgColParameterPointer = new DataGridViewTextBoxColumn
            {
                Name = "PP",
                HeaderText = "PP\n(Hex | Dec)",
                AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells,
                ReadOnly = true
            };

            var dgColOther = new DataGridViewTextBoxColumn
            {
                Name = "Other",
                HeaderText = "Other",
                AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill,
                ReadOnly = true
            };

            // Populate fills only the first six of these seven columns, so "Other" stays empty and
            // is exported as empty fields.
            dataGridView.Columns.AddRange(dgColPicId, dgColName, dgColType, dgColCategory, dgColValuePointer, dgColParameterPointer, dgColOther);
            dataGridView.DefaultCellStyle.Font = new System.Drawing.Font("Consolas", 8.25f);

            // Row headers are shown because CellValueNeeded writes each row's starting address
            // into them.
            dataGridViewRamMap.RowHeadersVisible = true;
            dataGridViewRamMap.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            dataGridViewRamMap.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.AutoSizeToFirstHeader;

            // Builds one column per cell in a row, with headers "0x00" to "0x0F"; for c = 10 the
            // header is "0x0A".
            for (int c = 0; c < VpRowIncrement; c++)
            {
                dataGridViewRamMap.Columns.Add(@"colNumber" + c, @"0x" + c.ToString(@"X2"));
                dataGridViewRamMap.Columns[c].AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
                dataGridViewRamMap.Columns[c].SortMode = DataGridViewColumnSortMode.NotSortable;
            }

            HideOnClose = true;
        }

        #region Public Properties

        public ILcmElement[] LcmElements { get; set; }
        public string FolderProjectRoot { get; set; }
        public bool ShowControls { get; set; }
        public bool ShowDisplayVariables { get; set; }

        /// <summary>
        /// Static, and its setter rebuilds all three RAM map tables at once, so switching the
        /// display mode later only swaps tables.
        /// </summary>
        public static CompilationReportDisplayVariables14 CompilationReportDisplayVariables14
        {
            get { return _compilationReportDisplayVariables14; }
            set
            {
                _compilationReportDisplayVariables14 = value;
                UpdateDataTables();
            }
        }

        public bool IsMiniAd { get; set; }

        #endregion Public Properties

        #region Public Functions

        /// <summary>
        /// LcmElements must be set before this runs. Each element is read by reflection: any public
        /// property named PicId, Name, ValuePointer or ParameterPointer is picked up whatever its
        /// type.
        /// </summary>
        public void Populate()
        {
            dataGridView.Rows.Clear();
            foreach (var lcmElement in LcmElements)
            {
                object picId = null;
                object name = null;
                object displayName = null;
                var category = @"Other";
                object valuePointer = null;
                object parameterPointer = null;

                // An element that is both a Control and a DisplayVariable ends up as "Display
                // Variable", because the second test overwrites the first.
                if (lcmElement is Dorrador.Lib.AdCompiler.Controls.Control) category = @"Control";
                if (lcmElement is DisplayVariable) category = @"Display Variable";

                if (category == @"Control" && !ShowControls) continue;
                if (category == @"Display Variable" && !ShowDisplayVariables) continue;

                // The localized display name taken from the attribute becomes the text of the
                // "Type" column.
                var localizedAttribute = lcmElement.GetType().GetCustomAttributes(typeof(LocalizedDisplayNameAttribute), true).Cast<LocalizedDisplayNameAttribute>().FirstOrDefault();
                if (localizedAttribute != null)
                {
                    displayName = localizedAttribute.DisplayName;
                }

                foreach (var propertyInfo in lcmElement.GetType().GetProperties())
                {
                    switch (propertyInfo.Name)
                    {
                        case "PicId":
                            picId = propertyInfo.GetValue(lcmElement, null);
                            break;
                        case "Name":
                            name = propertyInfo.GetValue(lcmElement, null);
                            break;
                        case "ValuePointer":
                            valuePointer = propertyInfo.GetValue(lcmElement, null);
                            break;
                        case "ParameterPointer":
                            parameterPointer = propertyInfo.GetValue(lcmElement, null);
                            break;
                    }
                }

                // The order of these values must match the column order set in the constructor. A
                // value pointer of 4096 is shown as "1000 | 4096". A negative parameter pointer is
                // shown as "disabled". A missing property is shown as "-".
                var rowValues = new[]
                {
                    picId ?? "",
                    name ?? "",
                    displayName ?? "",
                    category,
                    valuePointer != null ? string.Format(@"{0:X4} | {1}", valuePointer.ToInt32(), valuePointer.ToInt32()) : @"-",
                    parameterPointer != null ? parameterPointer.ToInt32() >= 0 ? string.Format(@"{0:X4} | {1}", parameterPointer.ToInt32(), parameterPointer.ToInt32()) : @"disabled" : @"-"
                };
                dataGridView.Rows.Add(rowValues);
            }
        }

        /// <summary>
        /// Both the null check on the property and the one on its local copy read the same static
        /// field, so they test the same value. No table is rebuilt here; it only switches tables
        /// and resizes the grid.
        /// </summary>
        public void PopulateRamMap()
        {
            if (CompilationReportDisplayVariables14 == null) return;
            var crdv = CompilationReportDisplayVariables14;
            if (crdv == null) return;
            if (crdv.RamMap == null) return;

            SuspendLayout();
            WaitCircularForm.ShowSplashScreen(this);
            WaitCircularForm.SetStatus(@"Loading Table...");

            if (rbHexadecimal.Checked) _currentDataTable = _hexadecimalDataTable;
            if (rbDecimal.Checked) _currentDataTable = _decimalDataTable;
            if (rbAscii.Checked) _currentDataTable = _asciiDataTable;

            dataGridViewRamMap.Rows.Clear();
            // Setting the count to zero before the new count makes the virtual grid drop its
            // cached rows, so it asks for every cell again even when the new table has the same
            // number of rows.
            dataGridViewRamMap.RowCount = 0;
            dataGridViewRamMap.RowCount = _currentDataTable.Rows.Count;
            dataGridViewRamMap.Refresh();

            WaitCircularForm.CloseForm();
            ResumeLayout();
        }

        /// <summary>
        /// Any exception from writing the file, such as a locked or read-only target, is shown only
        /// as the general failure message.
        /// </summary>
        public void ExportCsvFile()
        {
            var folderDocumentation = Path.Combine(FolderProjectRoot, GlobalApplicationVariables.FolderDocumentation);
            var sfd = new SaveFileDialog
            {
                InitialDirectory = folderDocumentation,
                FileName = @"Object Table",
                AddExtension = true,
                DefaultExt = @"csv",
                OverwritePrompt = true,
                Filter = @"Comma Separated Values File|*.csv"
            };

            if (sfd.ShowDialog() != DialogResult.OK) return;

            bool exportSucceeded;
            try
            {
                WriteCsvFile(sfd.FileName);
                exportSucceeded = true;
            }
            catch (Exception)
            {
                exportSucceeded = false;
            }

            if (exportSucceeded)
                MessageBox.Show(@"Table exported!", @"Success", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            else
                MessageBox.Show(@"Exporting failed.", @"Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        public void WriteCsvFile(string filePath)
        {
            // The separator comes from the installed UI culture, so the file suits that machine's
            // spreadsheet settings: "," on en-US, ";" on many European cultures.
            var listSeparator = System.Globalization.CultureInfo.InstalledUICulture.TextInfo.ListSeparator;

            using (StreamWriter outputFile = new StreamWriter(File.Create(filePath)))
            {
                // Only visible columns are written, so the PP column is left out while display
                // variables are hidden.
                var columns = dataGridView.Columns.Cast<DataGridViewColumn>().Where(col => col.Visible).ToArray();
                // The line breaks in the headers become spaces, e.g. "VP\n(Hex | Dec)" is written
                // as "VP (Hex | Dec)", which keeps each record on a single line.
                var columnNames = columns.Select(column => column.HeaderText.Replace("\n", " ")).ToList();
                outputFile.WriteLine(string.Join(listSeparator, columnNames));
                foreach (var row in dataGridView.Rows.Cast<DataGridViewRow>())
                {
                    var cells = columns.Select(column => row.Cells[column.Name].Value).ToList();
                    outputFile.WriteLine(string.Join(listSeparator, cells));
                }
            }
        }

        #endregion Public Functions

        #region Event Handlers

        private void btnExport_Click(object sender, EventArgs e)
        {
            ExportCsvFile();
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void checkControls_CheckedChanged(object sender, EventArgs e)
        {
            ShowControls = checkControls.Checked;
            Populate();
        }

        /// <summary>
        /// The PP column is hidden together with display variables, because only display variables
        /// carry a parameter pointer here.
        /// </summary>
        private void checkDisplayVariables_CheckedChanged(object sender, EventArgs e)
        {
            ShowDisplayVariables = checkDisplayVariables.Checked;
            dataGridView.Columns[@"PP"].Visible = ShowDisplayVariables;
            Populate();
        }

        private void checkTopMost_CheckedChanged(object sender, EventArgs e)
        {
            TopMost = checkTopMost.Checked;
        }

        /// <summary>
        /// Static because the static property's setter calls it. It returns without change when the
        /// report or its RamMap is null, so tables from an earlier report stay in use.
        /// </summary>
        private static void UpdateDataTables()
        {
            var crdv = CompilationReportDisplayVariables14;
            if (crdv == null) return;
            if (crdv.RamMap == null) return;

            var dataTablePopulator0 = new DataTableHexadecimalPopulator
            {
                MaximumVp = MaximumVp,
                VpRowIncrement = VpRowIncrement,
                RamMap = crdv.RamMap
            };

            var dataTablePopulator1 = new DataTableDecimalPopulator
            {
                MaximumVp = MaximumVp,
                VpRowIncrement = VpRowIncrement,
                RamMap = crdv.RamMap
            };

            var dataTablePopulator2 = new DataTableAsciiPopulator
            {
                MaximumVp = MaximumVp,
                VpRowIncrement = VpRowIncrement,
                RamMap = crdv.RamMap
            };

            _hexadecimalDataTable = dataTablePopulator0.PopulateDataTable();
            _decimalDataTable = dataTablePopulator1.PopulateDataTable();
            _asciiDataTable = dataTablePopulator2.PopulateDataTable();
        }

        /// <summary>
        /// Cells in the grid's last row index are left blank. The row header is set lazily here,
        /// e.g. row 3 is labelled "0x0030" (3 × 16).
        /// </summary>
        private void dataGridViewRamMap_CellValueNeeded(object sender, DataGridViewCellValueEventArgs e)
        {
            if (e.RowIndex == dataGridViewRamMap.RowCount - 1) return;

            var val = _currentDataTable.Rows[e.RowIndex][e.ColumnIndex];
            dataGridViewRamMap.Rows[e.RowIndex].HeaderCell.Value = @"0x" + (e.RowIndex * VpRowIncrement).ToString(@"X4");
            e.Value = val;
        }

        /// <summary>
        /// Shared by all three radio buttons. Both the button being unchecked and the one being
        /// checked raise this event, so the checked-only test limits each switch to one
        /// repopulation.
        /// </summary>
        private void NumericRepresentationCheckedChanged(object sender, EventArgs e)
        {
            if (((RadioButton)sender).Checked) PopulateRamMap();
        }

        private void tabControl1_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The RAM map is rebuilt each time its tab is opened, so it shows a report assigned
            // while another tab was active.
            if (tabControl1.SelectedTab == tabControl1.TabPages[@"ramPage"])
            {
                PopulateRamMap();
            }
        }

        #endregion Event Handlers
    }
}
