/*
 * Packs a project into a zip archive with a forced ".uvadprj" extension and a JSON descriptor at
 * its root, and unpacks it again. Writing stages the descriptor in a fresh temp folder. When the
 * destination already exists, writing first renames it to a "-old" backup, restores that backup if
 * archiving throws, and deletes it once the new archive is in place. Reading extracts only the
 * descriptor. Decompressing extracts every other entry, skipping any whose path would resolve
 * outside the destination folder.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using Ionic.Zip;
using Newtonsoft.Json;
using Dorrador.App.UnicView.AD.UnicViewAD.Misc;
using Error = Dorrador.App.UnicView.AD.UnicViewAD.ExceptionHandler.Logger;

namespace Dorrador.App.UnicView.AD.UnicViewAD.ProjectManagement
{
	public class StoragespaceHelper
	{
		public static string FileExtensionWithoutPeriod { get; } = "uvadprj";
		public static string FileExtensionWithPeriod { get; } = "." + FileExtensionWithoutPeriod;

		private const string StoragespaceDescriptorFilenameWithExtension = "descriptor.json";
		private readonly string _storagespaceFilepath;

		public string StoragespaceTempFolder { get; } = GlobalApplicationVariables.StoragespaceTempFolder;

		public StoragespaceHelper(string filepath)
		{
			_storagespaceFilepath = filepath;
		}

		/// <summary>
		/// Returns null when the archive cannot be opened or has no descriptor entry; the name is
		/// matched exactly, so only a descriptor at the archive root is found, as
		/// ArchiveProjectFile writes it.
		/// </summary>
		public IStoragespaceDescriptor ReadDescriptor()
		{
			var tempDirectory = FileManipulation.GetTempDirectory();
			string tempDateFilepath = Path.Combine(tempDirectory, StoragespaceDescriptorFilenameWithExtension);
			try
			{
				using (ZipFile zip = ZipFile.Read(_storagespaceFilepath))
				{
					zip.AlternateEncoding = Encoding.UTF8;
					zip.AlternateEncodingUsage = ZipOption.AsNecessary;
					var entryFound = zip.Entries.FirstOrDefault(x => x.FileName.Equals(StoragespaceDescriptorFilenameWithExtension));
					if (entryFound == null)
					{
						return null;
					}
					entryFound.Extract(tempDirectory, ExtractExistingFileAction.OverwriteSilently);
				}
			}
			catch (Exception)
			{
				return null;
			}
			// The temporary folder is removed only after the descriptor text has been read from
			// it.
			var descriptor = JsonConvert.DeserializeObject<StoragespaceDescriptor>(File.ReadAllText(tempDateFilepath));
			Directory.Delete(tempDirectory, true);
			return descriptor;
		}

		/// <summary>
		/// Each call stages the descriptor in its own GUID-named folder, so calls writing at the
		/// same time do not overwrite each other's descriptor.
		/// </summary>
		public void WriteStoragespaceFileToDisk(IStoragespaceDescriptor storagespaceDescriptor, string destinationFilepath, IEnumerable<ZippableEntry> externalEntriesToInclude, string comments = "")
		{
			var tempDirectory = Path.Combine(StoragespaceTempFolder, Guid.NewGuid().ToString());
			Directory.CreateDirectory(tempDirectory);
			string tempDescriptorFilepath = Path.Combine(tempDirectory, StoragespaceDescriptorFilenameWithExtension);
			string json = JsonConvert.SerializeObject(storagespaceDescriptor);
			File.WriteAllText(tempDescriptorFilepath, json);

			// Any extension is replaced: "C:\a\proj.zip" becomes "C:\a\proj.uvadprj", and its
			// backup is "C:\a\proj.uvadprj-old".
			destinationFilepath= Path.ChangeExtension(destinationFilepath, FileExtensionWithPeriod);
			if (File.Exists(destinationFilepath))
			{
				// The existing archive is set aside as a -old backup. It is put back if writing
				// fails, and the failure is logged and passed on to the caller.
				RenameExistingFileToOld(destinationFilepath);
				try
				{
					ArchiveProjectFile(destinationFilepath, externalEntriesToInclude, tempDescriptorFilepath, comments);
				}
				catch (Exception e)
				{
					RenameOldToExistingFile(destinationFilepath);
					Error.WriteToLogFile(e, false);
					throw;
				}
				//delete old 
				DeleteOldFile(destinationFilepath);
			}
			else
			{
				ArchiveProjectFile(destinationFilepath, externalEntriesToInclude, tempDescriptorFilepath, comments);
			}
			
			Directory.Delete(tempDirectory, true);
		}

		private void RenameExistingFileToOld(string destinationFilepath)
		{
			File.Move(destinationFilepath, Path.ChangeExtension(destinationFilepath, FileExtensionWithPeriod+"-old"));
		}
		private void RenameOldToExistingFile(string destinationFilepath)
		{
			File.Move(Path.ChangeExtension(destinationFilepath, FileExtensionWithPeriod + "-old"), destinationFilepath);
		}

		/// <summary>
		/// The backup is deleted only when the new archive exists at the destination.
		/// </summary>
		private void DeleteOldFile(string destinationFilepath)
		{
			if (!File.Exists(destinationFilepath))
			{
				return;
			}
			File.Delete(Path.ChangeExtension(destinationFilepath, FileExtensionWithPeriod + "-old"));
		}
		/// <summary>
		/// An entry that fails to be added is logged and skipped, so the archive is still saved
		/// without it.
		/// </summary>
		private void ArchiveProjectFile(string destinationFilepath, IEnumerable<ZippableEntry> externalEntriesToInclude, string tempDescriptorFilepath, string comments = "")
		{
			using (ZipFile zip = new ZipFile(destinationFilepath))
			{
				zip.AlternateEncoding = Encoding.UTF8;
				zip.AlternateEncodingUsage = ZipOption.AsNecessary;
				zip.Comment = comments;
				foreach (ZippableEntry entry in externalEntriesToInclude)
				{
					try
					{
						if (entry.IsDirectory)
						{
							try
							{
								zip.AddDirectory(entry.SourcePath, entry.ZipPath);
							}
							catch (Exception e)
							{
								Error.WriteToLogFile(e, false);
							}
						}

						if (!entry.IsDirectory)
						{
							try
							{
								zip.AddFile(entry.SourcePath, entry.ZipPath);
							}
							catch (Exception e)
							{
								Error.WriteToLogFile(e, false);
							}
						}
					}
					catch (Exception e)
					{
						Error.WriteToLogFile(e, false);
					}
				}
				// An empty directory path puts the descriptor at the archive root.
				zip.AddFile(tempDescriptorFilepath, "");
				zip.Save();
			}
		}

		/// <summary>
		/// The descriptor entry is not extracted, and existing files are overwritten without
		/// asking.
		/// </summary>
		public void DecompressProjectFileData(string destinationPath){
			using (ZipFile zip = ZipFile.Read(_storagespaceFilepath))
			{
				zip.AlternateEncoding = Encoding.UTF8;
				zip.AlternateEncodingUsage = ZipOption.AsNecessary;
				foreach (ZipEntry entry in zip.Entries.Where(x => !x.FileName.Equals(StoragespaceDescriptorFilenameWithExtension)))
				{
					if (!IsInsideFolder(destinationPath, entry.FileName))
					{
						continue;
					}
					entry.Extract(destinationPath, ExtractExistingFileAction.OverwriteSilently);
				}
			}
		}

		/// <summary>
		/// Example: with folder "C:\p", entry "..\x.txt" resolves to "C:\x.txt", which does not
		/// start with "C:\p\", so it is rejected. The trailing separator keeps "C:\p2\..." from
		/// counting as inside "C:\p". The comparison ignores case.
		/// </summary>
		private static bool IsInsideFolder(string folder, string entryName)
		{
			string root = Path.GetFullPath(string.IsNullOrEmpty(folder) ? "." : folder);
			if (!root.EndsWith(Path.DirectorySeparatorChar.ToString()))
			{
				root += Path.DirectorySeparatorChar;
			}
			string target = Path.GetFullPath(Path.Combine(root, entryName));
			return target.StartsWith(root, StringComparison.OrdinalIgnoreCase);
		}
	}
}
