/*
 * Builds a DataTable that shows each RamMap word as two characters, with rows starting every
 * VpRowIncrement words up to MaximumVp. GetByte(1) supplies the first character and GetByte(0) the
 * second.
 */
using System.Collections.Generic;
using System.Data;
using Dorrador.Lib.HelperClasses;

namespace Dorrador.App.UnicView.AD.UnicViewAD.Misc {
    public class DataTableAsciiPopulator : IDataTablePopulationStrategy {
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

            // Cells past the end of RamMap stay null. With increment 16, MaximumVp 64 and 20
            // words, row 16 gets 4 cells, row 32 is added with no values, and row 48 is skipped
            // because 48 − 16 > 20.
            for (int num =0; num <= MaximumVp-VpRowIncrement; num += VpRowIncrement)
            {
                object[] obj = new object[16];
                for (int idx =0; idx<16; ++idx)
                {
                    if (num + idx + 1 <= RamMap.Count)
                    {
                        // Convert.ToChar turns the byte value into the character with that code.
                        var char1 = System.Convert.ToChar(RamMap[num + idx].GetByte(1));
                        var char2 = System.Convert.ToChar(RamMap[num + idx].GetByte(0));
                        obj[idx] = char1 + "" + char2;
                    }
                }
                if(num - VpRowIncrement <= RamMap.Count)
                {
                    table.Rows.Add(obj);
                }
            }
            return table;
        }
    }
}
