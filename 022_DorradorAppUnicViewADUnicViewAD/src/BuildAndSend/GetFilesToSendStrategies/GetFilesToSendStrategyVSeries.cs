/*
 * Builds an ordered list of full paths, inside the build output folder, of files to send to the
 * device, driven by the OutputFilesTransferSelection flags. The list holds the config text file,
 * the merged binary, checked pictures, font libraries, icon libraries and then the OS file.
 * Picture, font and icon files are named after the Id of the project's resource allocation
 * reports. Paths are only built here; whether each file exists is not checked.
 */
using System.Collections.Generic;
using System.IO;
using Dorrador.App.UnicView.AD.UnicViewAD.Misc;
using Dorrador.App.UnicView.AD.UnicViewAD.ProjectManagement;
using Dorrador.App.UnicView.AD.UnicViewAD.ProjectTree;
using System.Linq;

namespace Dorrador.App.UnicView.AD.UnicViewAD.BuildAndSend.GetFilesToSendStrategies
{
	public class GetFilesToSendStrategyVSeries : IGetFilesToSendStrategy
	{
		/// <summary>
		/// Returns full paths of files in build directory that needs to be sent to the device
		/// </summary>
		/// <param name="outputFolderPath">Output path</param>
		/// <param name="project"></param>
		/// <param name="projectTreeWindow"></param>
		/// <returns></returns>
		public List<string> GetFilesToSend(string outputFolderPath,
											Project project,
											ProjectTreeWindow projectTreeWindow,
											bool highQualityImages)
		{
			// Returns null rather than an empty list when the project, the tree window or the
			// output folder is missing, so callers must handle null.
			if (project == null)
			{
				return null;
			}

			// visible pictures etc.
			if (projectTreeWindow == null)
			{
				return null;
			}

			if (!Directory.Exists(outputFolderPath))
			{
				return null;
			}

			// A one-element list filtered on null, so an unselected config file adds nothing.
			var filesToSend = new List<string>
								{
									(OutputFilesTransferSelection.FileConfigTxt)
										? Path.Combine(outputFolderPath, GlobalApplicationVariables.FileConfigTxt + GlobalApplicationVariables.ExtensionConfigTxt)
										: null,
								}.Where(x => x != null).ToList();

			// send merged configuration
			if (OutputFilesTransferSelection.FileMergedFile)
			{
				var configfile = string.Format(@"UnicViewAD.bin");
				var configFileFullPath = Path.Combine(outputFolderPath, configfile);

				filesToSend.Add(configFileFullPath);
			}

			// send pictures. only selected pictures.
			var pngFileList = new List<string>();
			if (OutputFilesTransferSelection.Pictures)
			{
				// Only images whose Id is checked in the project tree are added; for example, Id 7
				// becomes <output>/7.jpg whatever the source file's format.
				var reports = project.ResourceAllocationReports.Where(x => x.ResourceType == ResourceAllocationReport.ResourceTypes.Image);
				foreach (var report in reports)
				{
					if (projectTreeWindow.IsItemChecked(report.Id))
					{
						var fileName = report.Id.ToString();
						var fileFullPath = Path.Combine(outputFolderPath, fileName);
						fileFullPath = Path.ChangeExtension(fileFullPath, "jpg");
						pngFileList.Add(fileFullPath);
					}
				}
			}

			// send font libraries. Stock font #0 is always skipped
            var fontFileList = new List<string>();
            if (OutputFilesTransferSelection.FontLibraries)
            {
                var reports = project.ResourceAllocationReports.Where(x => x.ResourceType == ResourceAllocationReport.ResourceTypes.Font);
                foreach (var report in reports)
                {
                    // Font Id 0 is never added.
                    if (report.Id != 0)
                    {
                        if ((report.Id == 0) || OutputFilesTransferSelection.FontLibraries)
                        {
							// The extension comes from the resource's own file name; for example,
							// Id 3 with FileName x.fnt becomes <output>/3.fnt.
							string extension = Path.GetExtension(report.FileName);

							var fileName = report.Id.ToString();
                            var fileFullPath = Path.Combine(outputFolderPath, fileName);
                            fileFullPath = Path.ChangeExtension(fileFullPath, extension);
                            fontFileList.Add(fileFullPath);
                        }
                    }
                }
            }

			// send icon libraries.
			var iconFileList = new List<string>();
			if (OutputFilesTransferSelection.IconLibraries)
			{
				// Unlike pictures, every icon report is added, with no project-tree check.
				var reports = project.ResourceAllocationReports.Where(x => x.ResourceType == ResourceAllocationReport.ResourceTypes.Icon);
				foreach (var report in reports)
				{
					string extension = Path.GetExtension(report.FileName);

					var fileName = report.Id.ToString();
					var fileFullPath = Path.Combine(outputFolderPath, fileName);
					fileFullPath = Path.ChangeExtension(fileFullPath, extension);
					iconFileList.Add(fileFullPath);
				}
			}

			// send OS file
			var filesoslist = new List<string>
								{
									(OutputFilesTransferSelection.FileOs23)
										? Path.Combine(outputFolderPath, GlobalApplicationVariables.FileNameOs + GlobalApplicationVariables.ExtensionOsFile)
										: null,
								}.Where(x => x != null).ToList();

			// The order of these AddRange calls sets the order of the returned list: config and
			// merged file, pictures, fonts, icons, OS file.
			var listofFilesToSend = new List<string>();
			listofFilesToSend.AddRange(filesToSend);
			listofFilesToSend.AddRange(pngFileList);
			listofFilesToSend.AddRange(fontFileList);
			listofFilesToSend.AddRange(iconFileList);
			listofFilesToSend.AddRange(filesoslist);

			return listofFilesToSend;
		}
	}
}
