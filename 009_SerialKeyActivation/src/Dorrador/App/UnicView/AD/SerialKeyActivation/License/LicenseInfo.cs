/*
 * Holds a license's type, serial key, machine count and machine ids, starting as an empty license
 * with type None and no machines.
 */
using SerialKeyActivation.License;
using System.Collections.Generic;

namespace Dorrador.App.UnicView.AD.SerialKeyActivation.License
{
	public class LicenseInfo
	{
		public LicenseTypes LicenseType { get; set; }
		public string SerialKey { get; set; }
		public int NumberOfMachines { get; set; }
		public List<string> MachineIds { get; set; }

		public LicenseInfo()
		{
			LicenseType = LicenseTypes.None;
			SerialKey = "";
			NumberOfMachines = 0;
			MachineIds = new List<string>();
		}
	}
}
