using System.Collections.Generic;

namespace Dorrador.Lib.AdCompiler
{
    /// <summary>
    /// Chooses an icon library of the project for a LibId property.
    /// </summary>
    public class IconLibrarySelector : LibrarySelector
    {
        public static List<IResourceAllocationReport> ResourceAllocationReports;

        protected override List<IResourceAllocationReport> Reports => ResourceAllocationReports;
    }
}
