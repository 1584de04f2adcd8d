/*
 * Builds a DataTable that shows each RamMap word as a number. Rows start every VpRowIncrement
 * words up to MaximumVp, using the same row and null-cell rules as DataTableAsciiPopulator.
 */
using System.Collections.Generic;
using System.Data;
using Dorrador.Lib.HelperClasses;

namespace Dorrador.App.UnicView.AD.UnicViewAD.Misc {
    public class DataTableDecimalPopulator : IDataTablePopulationStrategy {
        public int VpRowIncrement { get; set; }
        public int MaximumVp { get; set; }
        public List<ushort> RamMap { get; set; }

        public DataTable PopulateDataTable()
        {
            var table = new DataTable();
            for (int i = 0; i < VpRowIncrement; i++)
            {
                table.Columns.Add("colNumber" + i, typeof(string));
            }

            for (int num =0; num <= MaximumVp-VpRowIncrement; num += VpRowIncrement)
            {
                object[] obj = new object[16];
                for (int idx =0; idx<16; ++idx)
                {
                    if (num + idx + 1 <= RamMap.Count)
                    {
                        // The cast to object selects the ToInt32 helper that is called on an
                        // object.
                        obj[idx] = ((object)RamMap[num + idx]).ToInt32();
                    }
                }
                // A row is still added while its start minus VpRowIncrement is at most
                // RamMap.Count, so one row past the data can appear with only null cells.
                if(num - VpRowIncrement <= RamMap.Count)
                {
                    table.Rows.Add(obj);
                }
            }
            return table;
        }
    }
}
