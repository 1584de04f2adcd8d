using System.Collections.Generic;

namespace Dorrador.Lib.AdCompiler
{
    /// <summary>
    /// Chooses a font library of the project for a LibId property.
    /// </summary>
    public class FontLibrarySelector : LibrarySelector
    {
        public static List<IResourceAllocationReport> ResourceAllocationReports;

        protected override List<IResourceAllocationReport> Reports => ResourceAllocationReports;
    }
}
