/*
 * Builds a DataTable that shows each RamMap word as hexadecimal text. Rows start every
 * VpRowIncrement words up to MaximumVp, using the same row and null-cell rules as the other
 * populators.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Dorrador.Lib.HelperClasses;

namespace Dorrador.App.UnicView.AD.UnicViewAD.Misc {
    public class DataTableHexadecimalPopulator : IDataTablePopulationStrategy {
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
                        // The X4 format gives four uppercase hex digits padded with zeros, for
                        // example 255 becomes "00FF" and 4660 becomes "1234".
                        obj[idx] = RamMap[num + idx].ToString("X4");
                    }
                }
                // This condition can keep one trailing row that holds only null cells.
                if(num - VpRowIncrement <= RamMap.Count)
                {
                    table.Rows.Add(obj);
                }
            }
            return table;
        }
    }
}
