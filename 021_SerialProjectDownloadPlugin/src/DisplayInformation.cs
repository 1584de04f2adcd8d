/*
 * Pairs a display family and class with the description text shown for that pairing.
 */
using SerialProjectDownloadPlugin;

namespace SerialProjectDownloadPlugin
{
    public class DisplayInformation
    {
        public string Description { get; set; }
        public DisplayFamily DisplayFamily { get; set; }
        public DisplayClass DisplayClass { get; set; }
    }
}
