using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;

using Dorrador.Lib.SerialPort.BasicLayer;

namespace Dorrador.Lib.IPlugUnicViewAd.PluginUnicViewAdSerialTerminal
{
    #region Command List Manager structure

    /// <summary>
    /// Command List manager class
    /// * Maintain command list include name with associated commands
    /// * Add command to list
    /// * Edit command from list
    /// * DataGridView for data binding
    /// * Save list to file with extension name of ".clf" ( Command List File )
    /// * Load list from file with extension name of ".clf" ( Command List File )
    /// </summary>
    public class CommandListManager
    {
        #region DataGridView Rows Index Definition

        /// <summary>
        /// Index of Send cell
        /// </summary>
        public const int SendIndex = 0;

        /// <summary>
        /// Index of Auto cell
        /// </summary>
        public const int AutoIndex = 1;

        /// <summary>
        /// Index of Delay cell
        /// </summary>
        public const int DelayIndex = 2;

        /// <summary>
        /// Index of Name cell
        /// </summary>
        public const int NameIndex = 3;

        /// <summary>
        /// Index of Data cell
        /// </summary>
        public const int DataIndex = 4;

        /// <summary>
        /// Maximum length of a command in bytes
        /// </summary>
        public const int MaxCommandByteLength = 256;

        #endregion

        #region Command List DataBase (List<NameCommandPair>)

        /// <summary>
        /// Command list database
        /// </summary>
        public List<NameCommandPair> NameCommandPairList { get; private set; }

        /// <summary>
        /// Add command to the NameCommandPairList
        /// </summary>
        /// <param name="name">Name of command</param>
        /// <param name="command">Command string</param>
        public void AddCommand(string name, string command)
        {
            // Empty text is stored as a single space. A null name or command is stored unchanged.
            if (name == "")
            {
                name = " ";
            }

            if (command == "")
            {
                command = " ";
            }

            NameCommandPairList.Add(new NameCommandPair(name, command));
        }

        /// <summary>
        /// Delete command from NameCommandPairList
        /// </summary>
        /// <param name="rowIndex">Row index to be deleted</param>
        public void DeleteCommand(int rowIndex)
        {
        }

        /// <summary>
        /// Edit command from the NameCommandPairList
        /// </summary>
        /// <param name="rowIndex">Row index to edit the command</param>
        public void EditCommand(int rowIndex)
        {
            NameCommandPairList[rowIndex].Name = _dataGridView.Rows[rowIndex].Cells[NameIndex].Value.ToString();
            NameCommandPairList[rowIndex].Command = _dataGridView.Rows[rowIndex].Cells[DataIndex].Value.ToString();
        }

        /// <summary>
        /// Clear all commands
        /// </summary>
        public void ClearAllCommands()
        {
            // This empties only the list. The grid rows stay as they are.
            NameCommandPairList.Clear();
        }

        #endregion

        #region Command File I/O method

        /// <summary>
        /// Save Command Pair Entries to file
        /// </summary>
        /// <param name="fileName">File name with path</param>
        public void SaveList(string fileName)
        {
            // StreamWriter overwrites an existing file and writes in UTF-8.
            StreamWriter sw = new StreamWriter(fileName);

            foreach (DataGridViewRow row in _dataGridView.Rows)
            {
                // The uncommitted new row at the bottom is never saved.
                if (!row.IsNewRow)
                {
                    // Cells left empty are saved with the same defaults the grid shows: unchecked,
                    // delay 0 and empty text.
                    string autoCheckbox = (row.Cells[AutoIndex].Value == null) ? "False" : row.Cells[AutoIndex].Value.ToString();
                    string delay = (row.Cells[DelayIndex].Value == null) ? "0" : row.Cells[DelayIndex].Value.ToString();
                    string name = (row.Cells[NameIndex].Value == null) ? "" : row.Cells[NameIndex].Value.ToString();
                    string data = (row.Cells[DataIndex].Value == null) ? "" : row.Cells[DataIndex].Value.ToString();
                    // Each row is written as "#|auto|delay|name|data", for example
                    // "#|True|200|Ping|AT". The field positions match the column constants, so
                    // LoadList can index the split line with the same constants. A '|' inside the
                    // name or data adds fields, and LoadList then skips that line.
                    sw.WriteLine("#" + "|" + autoCheckbox + "|" + delay + "|" + name + "|" + data);
                }
            }

            sw.Close();
        }

        /// <summary>
        /// Load Command Pair Entries from file
        /// </summary>
        /// <param name="fileName">File name with path</param>
        public void LoadList(string fileName)
        {
            if (File.Exists(fileName) || Path.GetExtension(fileName).ToUpper().Equals(".clf"))
            {
                char[] spiliter = { '|' };
                string[] readString;

                // The grid is emptied before the file is read, so if reading throws, the old rows
                // are already gone.
                _dataGridView.Rows.Clear();

                foreach (string line in File.ReadAllLines(fileName))
                {
                    readString = line.Split(spiliter);

                    //Check the command list item correspond to the new format.
                    if (readString.Length == 5)
                    {
                        // Only lines that split into exactly five fields become rows. Any other
                        // line is skipped without notice.
                        int newRowIndex = _dataGridView.Rows.Add();
                        _dataGridView.Rows[newRowIndex].Cells[SendIndex].Value = "SEND";
                        // Convert.ToBoolean accepts only "True" or "False", case-insensitive and
                        // trimmed. Any other text throws FormatException.
                        _dataGridView.Rows[newRowIndex].Cells[AutoIndex].Value = Convert.ToBoolean(readString[CommandListManager.AutoIndex]);
                        _dataGridView.Rows[newRowIndex].Cells[DelayIndex].Value = readString[CommandListManager.DelayIndex];
                        _dataGridView.Rows[newRowIndex].Cells[NameIndex].Value = readString[CommandListManager.NameIndex];
                        _dataGridView.Rows[newRowIndex].Cells[DataIndex].Value = readString[CommandListManager.DataIndex];
                    }

                }
            }
        }

        #endregion

        #region Command List Management function

        /// <summary>
        /// Initializing informations - Commmand List Manager Constructor
        /// </summary>
        public CommandListManager()
        {
            // This constructor has no grid or serial layer, so any method that uses the grid will
            // throw NullReferenceException.
            NameCommandPairList = new List<NameCommandPair>();
        }

        private readonly DataGridView _dataGridView;
        private readonly SerialPortBasicLayer _serialPortBasicLayer;


        /// <summary>
        /// Initializing all variables
        /// </summary>
        /// <param name="dataGridView">binded datagridview</param>
        /// <param name="serialPortBasicLayer">serial port basic layer</param>
        public CommandListManager(DataGridView dataGridView, SerialPortBasicLayer serialPortBasicLayer)
        {
            _dataGridView = dataGridView;

            _dataGridView.RowsAdded += RowAddedEventHandler;
            // The grid's first row already exists before the handler is subscribed, so it is
            // called by hand to give row 0 (count 1) its defaults.
            RowAddedEventHandler(this, new DataGridViewRowsAddedEventArgs(0, 1));


            _serialPortBasicLayer = serialPortBasicLayer;

            dataGridView.CellContentClick += new DataGridViewCellEventHandler(mDataGridView_CellContentClick);

            // The list starts empty. It is filled only by AddCommand or ReadDataGrid.
            NameCommandPairList = new List<NameCommandPair>();
        }

        /// <summary>
        /// Added new command list row handler
        /// </summary>
        /// <param name="senderm">objects per se</param>
        /// <param name="dataGridViewRowsAddedEventArgs">Arguments for added row</param>
        public void RowAddedEventHandler(object senderm, DataGridViewRowsAddedEventArgs dataGridViewRowsAddedEventArgs)
        {
            // Only the row at RowIndex gets defaults. When a batch of several rows is added, the
            // rows after the first are not touched.
            int rowIndex = dataGridViewRowsAddedEventArgs.RowIndex;

            _dataGridView.Rows[rowIndex].Cells[SendIndex].Value = "SEND";
            _dataGridView.Rows[rowIndex].Cells[AutoIndex].Value = false;
            // A new row gets a default delay of 200.
            _dataGridView.Rows[rowIndex].Cells[DelayIndex].Value = 200;
            _dataGridView.Rows[rowIndex].Cells[NameIndex].Value = "";
            _dataGridView.Rows[rowIndex].Cells[DataIndex].Value = "";
        }
        
        /// <summary>
        /// Read command names and corresponding commands in NameCommandPairList from _dataGridView object
        /// </summary>
        public void ReadDataGrid()
        {
            // The list is rebuilt from scratch on each call, so earlier entries do not survive.
            NameCommandPairList.Clear();

            // Exclude the last row.
            for (int i = 0; i < _dataGridView.Rows.Count - 1; i++)
            {
                string name;
                string command;
				
                // A null cell value makes ToString throw NullReferenceException. The catch turns
                // any failure into a single space.
                try
                {
                    name = _dataGridView.Rows[i].Cells[NameIndex].Value.ToString();
                }
                catch
                {
                    name = " ";
                }
				
                try
                {
                    command = _dataGridView.Rows[i].Cells[DataIndex].Value.ToString();
                }
                catch
                {
                    command = " ";
                }

                AddCommand(name, command);
            }
        }

        /// <summary>
        /// Write command names and corresponding commands in NameCommandPairList to _dataGridView object
        /// </summary>
        public void WriteDataGrid()
        {
            // Clear
            while (_dataGridView.Rows.Count > (_dataGridView.AllowUserToAddRows ? 1 : 0))
            {
                // Rows are taken from the top until only the uncommitted new row is left, because
                // that row cannot be removed.
                _dataGridView.Rows.RemoveAt(0);
            }
            
            foreach (NameCommandPair pair in NameCommandPairList)
            {
                // The new row gets its defaults from RowAddedEventHandler, then the name and
                // command go into the Name and Data columns.
                int newRowIndex = _dataGridView.Rows.Add();
                _dataGridView.Rows[newRowIndex].Cells[NameIndex].Value = pair.Name;
                _dataGridView.Rows[newRowIndex].Cells[DataIndex].Value = pair.Command;
            }
        }

        private void mDataGridView_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            // Preventing Null reference exception
            if (!(_dataGridView.Columns[e.ColumnIndex] is DataGridViewButtonColumn) || e.RowIndex < 0 ) return;
            
            try
            {
                // The Data column text is sent as ASCII, with CRC when the serial layer's UseCrc
                // is set.
                _serialPortBasicLayer.SendData(_dataGridView.Rows[e.RowIndex].Cells[DataIndex].Value.ToString(), DataFormat.ASCII, _serialPortBasicLayer.UseCrc);
            }
            catch (Exception ex)
            {
                // No exception is rethrown, so a failed send of any type leaves the grid unchanged
                // and shows nothing.
                if (ex.GetType() == typeof(NullReferenceException))
                {
                    // Do nothing.
                }
            }
        }

        #endregion
    }

    #endregion

}
