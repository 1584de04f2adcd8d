/*
 * Holds one license record: its type, serial key, permitted machine count and the ids of machines
 * tied to it.
 */
using System.Collections.Generic;

namespace SerialKeyActivation.License
{
    public class LicenseInfo
    {
        public LicenseTypes LicenseType { set; get; }
        public string SerialKey { set; get; }
        public int NumberOfMachines { set; get; }
        public List<string> MachineIds { set; get; }

        public LicenseInfo()
        {
            LicenseType = LicenseTypes.None;
            SerialKey = string.Empty;
            NumberOfMachines = 0;
            // The list starts empty rather than null, so ids can be added without a null check.
            MachineIds = new List<string>();
        }
    }
}
