/*
 * Reads an XML license file and checks it against the current machine. ValidateLicenseFile loads
 * the file through ParseOfflineLicenseFile into an OfflineLicenseFile, requires the machine code
 * to be listed there, then converts it with ToLicenseInfo. Each failure along the way gives null
 * instead of an exception.
 */
using Dorrador.App.UnicView.AD.SerialKeyActivation.License;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml;
using System.Xml.Linq;

namespace SerialKeyActivation.License
{
	public class OfflineLicenseInfo
	{
		public static LicenseInfo ValidateLicenseFile(string licenseFile, string machineCode)
		{
			if(string.IsNullOrWhiteSpace(licenseFile) || !File.Exists(licenseFile))
				return null;

			OfflineLicenseFile fileLicenseInfo = ParseOfflineLicenseFile(licenseFile);
			// List.Contains compares whole strings case-sensitively, so the machine code must
			// match a MachineId element exactly.
			if (fileLicenseInfo == null || !fileLicenseInfo.MachineIds.Contains(machineCode))
				return null;

			return fileLicenseInfo.ToLicenseInfo();
		}

		public static string XmlToString(string fileName)
		{
			var doc = new XmlDocument();
			doc.Load(fileName);
			var stringBuilder = new StringBuilder();
			var settings = new XmlWriterSettings { Indent = true, OmitXmlDeclaration = true };
			// Re-serializes the loaded document with indentation and without the XML declaration.
			doc.Save(XmlWriter.Create(stringBuilder, settings));
			return stringBuilder.ToString();
		}

		private static OfflineLicenseFile ParseOfflineLicenseFile(string licenseFile)
		{
			if (string.IsNullOrEmpty(licenseFile))
				return null;

			XDocument doc = null;

			try
			{
				doc = XDocument.Load(licenseFile);
			}
			catch (Exception ex)
			{
				Trace.WriteLine(ex);
			}

			if (doc == null)
				return null;

			OfflineLicenseFile fileLicenseInfo = new OfflineLicenseFile();

			// Only direct children of the root are read. Names are compared without a namespace,
			// so elements in a namespace are not matched.
			var elements = doc.Root?.Elements();
			try
			{
				// A repeated element overwrites the earlier value, except MachineId, where each
				// occurrence is added to the list.
				foreach (XElement el in elements)
				{
					if (el.Name == "SerialKey")
						fileLicenseInfo.SerialKey = el.Value;
					if (el.Name == "LicenseType")
						fileLicenseInfo.LicenseType = el.Value;
					if (el.Name == "Features")
						fileLicenseInfo.Features = "";
					if (el.Name == "NumberOfMachines")
						fileLicenseInfo.NumberOfMachines = int.TryParse(el.Value, out int iResult) ? iResult : 0;
					if (el.Name == "MachineId")
						fileLicenseInfo.MachineIds.Add(el.Value);
				}
			}
			catch(Exception ex)
			{
				Trace.WriteLine(ex);
				return null;
			}

			return fileLicenseInfo;
		}
	}

	public class OfflineLicenseFile
	{
		public string SerialKey { get; set; }
		public string LicenseType { get; set; }
		public string Features { get; set; }
		public int NumberOfMachines { get; set; }
		public List<string> MachineIds { get; set; } = new List<string>();

		public LicenseInfo ToLicenseInfo()
		{
			var serial = SerialKey;

			var licenseType = LicenseTypes.None;
			// Matching ignores case, so "pro" gives Pro. A numeric string such as "2" also parses,
			// to Standard, and a null or unknown name gives None.
			if (!Enum.TryParse(LicenseType, true, out licenseType))
				licenseType = LicenseTypes.None;

			var features = Features;
			var numberOfMachines = NumberOfMachines;
			var machineIds = MachineIds;
			
			// The MachineIds list is passed by reference, so both objects share one list. Features
			// is not carried over.
			return new LicenseInfo() {SerialKey = serial, LicenseType = licenseType, NumberOfMachines = numberOfMachines, MachineIds = machineIds};
		}
	}
}
