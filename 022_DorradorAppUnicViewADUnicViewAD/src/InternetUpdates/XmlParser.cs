/*
 * Reads the downloaded XML files into plain objects. ParseSoftwareResources and
 * ParseSoftwareVersion deserialize into schema classes with XmlSerializer, while ParseDocuments
 * walks the DOM by element name. ParseSoftwareResources and ParseDocuments log any exception and
 * return null, and also return null for a missing file. ParseSoftwareVersion returns an object on
 * every path, starting from version "0.0.0" with an empty URL.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml;
using System.Xml.Serialization;
using Dorrador.App.UnicView.AD.UnicViewAD.ExceptionHandler;
using Dorrador.App.UnicView.AD.UnicViewAD.XSDs.XMLSchema_SoftwareResources;
using Dorrador.App.UnicView.AD.UnicViewAD.XSDs.XMLSchema_SoftwareVersion;
using Application = System.Windows.Forms.Application;

namespace Dorrador.App.UnicView.AD.UnicViewAD.InternetUpdates
{
    public static class XmlParser
    {
        public static List<Tuple<string, string>> ParseSoftwareResources(string xmlFilePath)
        {
            List<Tuple<string, string>> urls = new List<Tuple<string, string>>();

            if (File.Exists(xmlFilePath))
            {
                try
                {
                    using (StreamReader textReader = new StreamReader(xmlFilePath))
                    {
                        XmlSerializer xmlSerializer = new XmlSerializer(typeof(XmlFileList));

                        XmlFileList xmlFileList = (XmlFileList)xmlSerializer.Deserialize(textReader);
                        // Each XmlFile entry becomes a (Name, Url) pair. SoftwareInfo.UpdateInfo
                        // finds addresses by matching Item1 against known file names. A file with
                        // no entries gives an empty list, not null.
                        urls.AddRange(xmlFileList.XmlFile.Select(xmlFileListXmlFile => new Tuple<string, string>(xmlFileListXmlFile.Name, xmlFileListXmlFile.Url)));
                    }

                    return urls;
                }
                catch (Exception x)
                {
                    Logger.WriteToLogFile(x, false);
                    return null;
                }
            }
            else
            {
                return null;
            }
        }

        public static LatestSoftwareVersionInfo ParseSoftwareVersion(string xmlFilePath)
        {
            // Starting at "0.0.0" means any listed version above zero replaces this one. A file
            // with no matching entry returns the default unchanged.
            LatestSoftwareVersionInfo latestSoftwareVersionInfo = new LatestSoftwareVersionInfo() { Version = "0.0.0", DownloadUrl = "" };

            if (File.Exists(xmlFilePath))
            {
                try
                {
                    using (StreamReader textReader = new StreamReader(xmlFilePath))
                    {
                        XmlSerializer xmlSerializer = new XmlSerializer(typeof(SoftwareVersion));
                        SoftwareVersion softwareVersionObject = (SoftwareVersion)xmlSerializer.Deserialize(textReader);

                        // Entries are filtered by name twice: against
                        // GlobalApplicationVariables.ApplicationName here and against
                        // Application.ProductName below. An entry is used only when its Name
                        // equals both.
                        foreach (SoftwareVersionSoftware softwareListSoftware in softwareVersionObject.Software.Where(softwareListSoftware => softwareListSoftware.Name == GlobalApplicationVariables.ApplicationName))
                        {
                            if (softwareListSoftware.Name != Application.ProductName) { continue; } // make sure the right product data is associated with this project

                            // if Software Version is higher than the one in the VersionInfo variable, update version info
                            if (SoftwareInfo.CompareSoftwareVersion(softwareListSoftware.Version, latestSoftwareVersionInfo.Version) == 1) // which is higher
                            {
                                latestSoftwareVersionInfo.Version = softwareListSoftware.Version;
                                latestSoftwareVersionInfo.DownloadUrl = softwareListSoftware.Url;
                            }
                        }
                    }
                }
                catch (Exception x)
                {
                    // something wrong - log it and return empty version info
                    Logger.WriteToLogFile(x, false);
                    // The object may already hold the version and URL of an entry read before the
                    // exception, so it is not always the "0.0.0" default.
                    return latestSoftwareVersionInfo;
                }
            }

            return latestSoftwareVersionInfo;
        }

        public static List<DocumentInfo> ParseDocuments(string xmlFilePath)
        {
            List<DocumentInfo> documentInfos = new List<DocumentInfo>();

            if (File.Exists(xmlFilePath))
            {
                try
                {
                    XmlDocument xmlDocument = new XmlDocument();
                    xmlDocument.Load(xmlFilePath);
                    XmlElement xmlRoot = xmlDocument.DocumentElement;

                    // Each element child of the root is treated as one document. Comments and text
                    // nodes between documents are ignored.
                    IEnumerable<XmlNode> documents = xmlRoot?.ChildNodes.Cast<XmlNode>().Where(x => x.NodeType == XmlNodeType.Element);
                    if (documents == null)
                    {
                        return null;
                    }

                    // Each document needs DocumentName, DocumentVersion and Url children. First
                    // throws when one is missing, and the catch then returns null for the whole
                    // file instead of skipping that document.
                    documentInfos.AddRange
                    (
                        from document in documents
                        let documentName = document.ChildNodes.Cast<XmlNode>().First(x => x.Name == "DocumentName")?.InnerText
                        let documentVersion = document.ChildNodes.Cast<XmlNode>().First(x => x.Name == "DocumentVersion")?.InnerText
                        let url = document.ChildNodes.Cast<XmlNode>().First(x => x.Name == "Url")?.InnerText
                        select new DocumentInfo()
                        {
                            // Only these three properties are filled. The other DocumentInfo
                            // properties stay null.
                            DocumentName = documentName,
                            DocumentVersion = documentVersion,
                            DocumentUrl = url
                        }
                    );

                    return documentInfos;
                }
                catch (Exception x)
                {
                    Logger.WriteToLogFile(x, false);
                    return null;
                }
            }
            else
            {
                return null;
            }
        }
    }
}
