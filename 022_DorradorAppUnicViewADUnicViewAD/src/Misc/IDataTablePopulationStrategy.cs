/*
 * Contract for building a DataTable, configured by VpRowIncrement, MaximumVp and a RamMap list of
 * ushort values.
 */
using System.Collections.Generic;
using System.Data;

namespace Dorrador.App.UnicView.AD.UnicViewAD.Misc
{
    public interface IDataTablePopulationStrategy
    {
        DataTable PopulateDataTable();        
        int VpRowIncrement { get; set; }
        int MaximumVp { get; set; }
        List<ushort> RamMap { get; set; }
    }
}
