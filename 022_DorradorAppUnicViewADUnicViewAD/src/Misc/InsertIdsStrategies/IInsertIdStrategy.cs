/*
 * Contract for inserting ids for resource allocation reports, given output and rgb565 folders, a
 * rotation, lastFreeLibId and a quality flag.
 */
#region

using System.Collections.Generic;
using Dorrador.App.UnicView.AD.UnicViewAD.SystemConfigurationClasses;

#endregion

namespace Dorrador.App.UnicView.AD.UnicViewAD.Misc.InsertIdsStrategies
{
    public interface IInsertIdStrategy
    {
        void InsertIds(List<ResourceAllocationReport> resourceAllocationReports, string outputDirectory
            , string rgb565Folder, SystemConfiguration.Rotations rotation, int lastFreeLibId, bool highQuality);
    }
}
