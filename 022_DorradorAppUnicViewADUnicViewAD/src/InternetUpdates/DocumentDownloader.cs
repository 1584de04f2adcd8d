/*
 * Brings the local document folder up to date with a list of documents. A document is skipped when
 * a record with the same name and version is already on disk. Otherwise it is downloaded through
 * FileDownloader, and a successful download gets an eight-line .xml record.
 * GetDocumentVersionsOnDisk reads those records back on the next run, so the write order and the
 * read order must match.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Dorrador.App.UnicView.AD.UnicViewAD.ExceptionHandler;

namespace Dorrador.App.UnicView.AD.UnicViewAD.InternetUpdates
{
    public class DocumentDownloader
    {
        /// <summary>
        /// The result stays Success unless a download throws an IOException. A null return from the
        /// downloader only skips that document.
        /// </summary>
        public static SoftwareInfo.UpdateResults DownloadDocuments(List<DocumentInfo> documentInfos)
        {
            SoftwareInfo.UpdateResults overallResult = SoftwareInfo.UpdateResults.Success;
            DirectoryInfo tempFolder = FileDownloader.GetTemporaryDirectory();
            // The records are read once, before the loop, so records written during this run do
            // not affect later lookups in the same run.
            List<DocumentInfo> fileDocumentInfos = GetDocumentVersionsOnDisk();

            foreach (DocumentInfo documentInfo in documentInfos)
            {
                // determine whether what we have on disk is the same version as what we are downloading. if so, do not download
                DocumentInfo fileDocumentInfo = fileDocumentInfos.FirstOrDefault(x => x.DocumentName == documentInfo.DocumentName);

                // Versions are compared as plain strings, so "1.0" and "1.00" count as different
                // and the document is downloaded.
                if (fileDocumentInfo != null && fileDocumentInfo.DocumentVersion == documentInfo.DocumentVersion)
                {
                    Console.WriteLine(documentInfo.DocumentName + " skipped");
                    continue;
                }

                try
                {
                    var downloadResult = FileDownloader.DownloadFileBlocking(documentInfo.DocumentUrl, GlobalApplicationVariables.DownloadedDocumentFilesFolder, tempFolder);
                    if (downloadResult == null)
                    {
                        Console.WriteLine(documentInfo.DocumentName + " not downloaded");
                        continue;
                    }
                    Console.WriteLine(documentInfo.DocumentName + " downloaded");

                    // The record is written only after DownloadFileBlocking returns a result without
                    // throwing, so a document whose download threw an IOException or returned null
                    // is tried again next time.
                    CreateDocumentVersionOnDisk(documentInfo);
                }
                catch (IOException x)
                {
                    // The loop goes on with the next document after the failure is logged.
                    overallResult = SoftwareInfo.UpdateResults.OpenFiles;
                    Logger.WriteToLogFile(x, false);
                }
            } // foreach

            // One temporary folder serves every document and is deleted once, at the end.
            // DiposeTemporaryDirectory swallows any failure to delete it.
            FileDownloader.DiposeTemporaryDirectory(tempFolder);

            return overallResult;
        }

        private static void CreateDocumentVersionOnDisk(DocumentInfo documentInfo)
        {
            // The record is named after DocumentName with its extension replaced. For example,
            // "Guide.pdf" gets "Guide.xml" in the documents folder.
            string filePath = Path.ChangeExtension
            (
                Path.Combine
                (
                    GlobalApplicationVariables.DownloadedDocumentFilesFolder,
                    documentInfo.DocumentName
                ),
                ".xml"
            );

            // A name that resolves outside the folder, such as one containing "..\", gets no
            // record, so that document is downloaded again on the next run.
            if (!IsPathInsideFolder(filePath, GlobalApplicationVariables.DownloadedDocumentFilesFolder))
            {
                return;
            }

            // The position of each line is the record format. GetDocumentVersionsOnDisk reads the
            // values back by these indexes.
            List<string> fileLines = new List<string>()
            {
                documentInfo.DocumentName, // 0
                documentInfo.DocumentVersion, // 1
                documentInfo.DocumentFormat, // 2
                documentInfo.TargetProductName, // 3
                documentInfo.TargetProductVersion, // 4
                documentInfo.DocumentUrl, // 5
                documentInfo.Description, // 6
                documentInfo.Notes // 7
            };

            File.WriteAllLines(filePath, fileLines);
        }

        private static bool IsPathInsideFolder(string path, string folder)
        {
            // The folder is normalised to a full path ending in exactly one separator, so
            // "C:\Docs" does not match "C:\DocsOld\a.xml". An empty folder means the current
            // directory.
            string folderFullPath = Path.GetFullPath(string.IsNullOrEmpty(folder) ? "." : folder)
                .TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar) + Path.DirectorySeparatorChar;
            return Path.GetFullPath(path).StartsWith(folderFullPath, StringComparison.OrdinalIgnoreCase);
        }

        public static List<DocumentInfo> GetDocumentVersionsOnDisk()
        {
            // get a list of MD files on disk
            List<DocumentInfo> documentInfos = new List<DocumentInfo>();
            // The extension match is exact and case-sensitive, so "A.XML" is not read.
            // Directory.GetFiles throws if the folder does not exist.
            List<string> fileNames = Directory.GetFiles(GlobalApplicationVariables.DownloadedDocumentFilesFolder).Where(x => Path.GetExtension(x) == ".xml").ToList();
            foreach (string fileName in fileNames)
            {
                // read the MD file
                string[] fileLines = File.ReadAllLines(fileName);
                // Every .xml file in the folder needs at least eight lines. A shorter file makes
                // this indexing throw IndexOutOfRangeException.
                string docName = fileLines[0];
                string docVersion = fileLines[1];
                string docFormat = fileLines[2];
                string targetProductName = fileLines[3];
                string targetProductVersion = fileLines[4];
                string docUrl = fileLines[5];
                string description = fileLines[6];
                string notes = fileLines[7];

                DocumentInfo documentInfo = new DocumentInfo()
                {
                    DocumentName = docName,
                    DocumentVersion = docVersion,
                    DocumentFormat = docFormat,
                    TargetProductName = targetProductName,
                    TargetProductVersion = targetProductVersion,
                    DocumentUrl = docUrl,
                    Description = description,
                    Notes = notes
                };

                documentInfos.Add(documentInfo);
            }

            return documentInfos;
        }

        private void CheckDocumentVersion(DocumentInfo documentInfo, string folder)
        {
        }
    }
}
