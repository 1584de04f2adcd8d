/*
 * Holds the newest matching software entry found by XmlParser.ParseSoftwareVersion, which fills
 * only Version and DownloadUrl.
 */
using System;
using System.ComponentModel;
using System.Net.NetworkInformation;

namespace Dorrador.App.UnicView.AD.UnicViewAD.InternetUpdates
{
    public class LatestSoftwareVersionInfo
    {
        public string Name { get; set; }
        public string Version { get; set; }
        public string DownloadUrl { get; set; }

        public string Description { get; set; }
        public string Notes { get; set; }
    }
}
