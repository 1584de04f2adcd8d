/*
 * Builds a fixed lookup table of display manufacturers, each entry pairing a one-letter code and a
 * name with the folder name used on the device. The static constructor fills the shared list once,
 * before the class is first used.
 */
using System.Collections.Generic;

namespace Dorrador.App.UnicView.AD.UnicViewAD.ManufacturersInfo
{
	public struct ManufacturerInfo
	{
		public string DestinationFolderOnDevice { get; set; }
		public string Code { get; set; }
		public string Name { get; set; }
	}

	public static class Manufacturers
	{
		public static readonly List<ManufacturerInfo> ManufacturerInfos;

		static Manufacturers()
		{
			ManufacturerInfos = new List<ManufacturerInfo>();
			ManufacturerInfos.Add(new ManufacturerInfo()
			{
				Code = "D",
				Name = "DWIN",
				DestinationFolderOnDevice = "XRD_TFT"
			});
			ManufacturerInfos.Add(new ManufacturerInfo()
			{
				Code = "V",
				Name = "VTECH",
				DestinationFolderOnDevice = "DORRADOR_TFT"
			});
			// This entry shares the XRD_TFT folder with the DWIN entry, so a folder name alone
			// does not pick out one manufacturer.
			ManufacturerInfos.Add(new ManufacturerInfo()
			{
				Code = "X",
				Name = "XRD",
				DestinationFolderOnDevice = "XRD_TFT"
			});
			ManufacturerInfos.Add(new ManufacturerInfo()
			{
				Code = "J",
				Name = "JWIN",
				DestinationFolderOnDevice = "DORRADOR"
			});
		}
	}
}
