using System.Xml.Serialization;

namespace Dorrador.App.UnicView.AD.UnicViewAD.XSDs.XMLSchema_SoftwareVersion
{
    /// <summary>
    /// The software-version list: each released program with its version and download address.
    /// </summary>
    [System.SerializableAttribute()]
    [XmlRoot("SoftwareVersion")]
    public class SoftwareVersion
    {
        [XmlElement("Software")]
        public SoftwareVersionSoftware[] Software { get; set; }
    }

    [System.SerializableAttribute()]
    public class SoftwareVersionSoftware
    {
        public string Name { get; set; }

        public string Version { get; set; }

        public string Url { get; set; }
    }
}
