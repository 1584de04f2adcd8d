/*
 * Chooses a file sender from the display family and class. Family "V" with class P, I, C or L
 * gives FileSenderFamilyV, and family "J" with those classes gives FileSenderFamilyJ. Any other
 * pair, including a null class or a lower-case letter, falls through to null, so callers must
 * handle a null sender.
 */
namespace SerialProjectDownloadPlugin.FileSending
{
    public static class FileSenderFactory
    {
        public static IFileSender CreateFileSender(string displayFamily, string displayClass)
        {
            if (displayFamily == "V" && displayClass != null)
            {
                switch (displayClass)
                {
                    case "P":
                        return new FileSenderFamilyV();
                    case "I":
                        return new FileSenderFamilyV();
                    case "C":
                        return new FileSenderFamilyV();
                    case "L":
                        return new FileSenderFamilyV();
                }
            }

            if (displayFamily == "J" && displayClass != null)
            {
                switch (displayClass)
                {
                    case "P":
                        return new FileSenderFamilyJ();
                    case "I":
                        return new FileSenderFamilyJ();
                    case "C":
                        return new FileSenderFamilyJ();
                    case "L":
                        return new FileSenderFamilyJ();
                }
            }

            return null;
        }
    }
}
