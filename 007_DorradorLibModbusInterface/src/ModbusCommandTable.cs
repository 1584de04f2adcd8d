using System.Collections.Generic;
using System.Windows.Forms;
using Dorrador.Lib.Modbus;

namespace Dorrador.Lib.ModbusInterface
{
    /// <summary>
    /// "Mapping Preview": the function table as it will be mapped, one read-only row per command.
    /// </summary>
    public class ModbusCommandTable : Form
    {
        public ModbusCommandTable(List<ModbusCommand> modbusCommands)
        {
            var grid = new DataGridView
            {
                Dock = DockStyle.Fill,
                ReadOnly = true,
                AllowUserToAddRows = false,
                AllowUserToDeleteRows = false,
                RowHeadersVisible = false,
                DataSource = modbusCommands
            };

            Text = "Mapping Preview";
            ClientSize = new System.Drawing.Size(800, 450);
            Controls.Add(grid);
        }
    }
}
