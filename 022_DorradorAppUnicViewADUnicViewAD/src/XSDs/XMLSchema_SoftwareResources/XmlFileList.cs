using System.Xml.Serialization;

namespace Dorrador.App.UnicView.AD.UnicViewAD.XSDs.XMLSchema_SoftwareResources
{
    /// <summary>
    /// The software-resources index: the name and address of each list to download.
    /// </summary>
    [System.SerializableAttribute()]
    [XmlRoot("XmlFileList")]
    public class XmlFileList
    {
        [XmlElement("XmlFile")]
        public XmlFileListXmlFile[] XmlFile { get; set; }
    }

    [System.SerializableAttribute()]
    public class XmlFileListXmlFile
    {
        public string Name { get; set; }

        public string Url { get; set; }
    }
}
