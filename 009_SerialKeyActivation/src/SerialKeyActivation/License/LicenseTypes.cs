/*
 * Names license levels; None (0) stands for no valid license.
 */
using System.Security.Principal;
using SerialKeyActivation.Encryption;

namespace SerialKeyActivation.License
{
	public enum LicenseTypes
	{
		None = 0,
		Free = 1,
		Standard = 2,
		Pro = 3
	}
}
