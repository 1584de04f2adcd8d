/*
 * Picks the file-group manager for a display family and class given as strings, returning null
 * when either is not recognised.
 */
namespace SerialProjectDownloadPlugin.FileHandling
{
    public static class FileGroupManagerFactory
    {
        public static IFileGroupManager CreateFileGroupManager(string displayFamily, string displayClass)
        {
            // The comparison is with the enum name, so it is exact and case-sensitive: only "V"
            // matches here, not "v".
            if (displayFamily == DisplayFamily.V.ToString())
            {
                // In family V every known class gets the same manager type.
                switch (displayClass)
                {
                    case nameof(DisplayClass.P):
                        return new FileGroupManagerFamilyV();
                    case nameof(DisplayClass.I):
                        return new FileGroupManagerFamilyV();
                    case nameof(DisplayClass.C):
                        return new FileGroupManagerFamilyV();
                    case nameof(DisplayClass.L):
                        return new FileGroupManagerFamilyV();
                }
            }
            else if (displayFamily == DisplayFamily.J.ToString())
            {
                switch (displayClass)
                {
                    case nameof(DisplayClass.P):
                        return new FileGroupManagerFamilyJClassNormalClasses();
                    case nameof(DisplayClass.I):
                        return new FileGroupManagerFamilyJClassNormalClasses();
                    case nameof(DisplayClass.C):
                        return new FileGroupManagerFamilyJClassNormalClasses();
                    case nameof(DisplayClass.L):
                        return new FileGroupManagerFamilyJClassL();

                }
            }
            // Reached for an unknown or null family, or for an unknown or null class within a
            // known family, so callers must handle null.
            return null;
        }
    }
}
