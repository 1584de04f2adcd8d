/*
 * Manages the folder of downloaded firmware. One method deletes the files directly inside it, and
 * the other downloads each listed firmware into it through one shared temporary directory. A
 * download that returns null stops the loop with an IOException naming its Uri.
 */
using System.Collections.Generic;
using System.IO;

namespace Dorrador.App.UnicView.AD.UnicViewAD.InternetUpdates
{
    public static class FirmwareDownloader
    {
        public static void ClearDownloadFolder()
        {
            var files = Directory.GetFiles(GlobalApplicationVariables.DownloadedFirmwareFilesFolder);
            foreach (var file in files)
            {
                File.Delete(file);
            }
        }

        public static void DownloadFirmwares(List<FirmwareInfo> firmwareInfos)
        {
            var temporaryDirectory = FileDownloader.GetTemporaryDirectory();

            foreach (var firmwareInfo in firmwareInfos)
            {
                if (FileDownloader.DownloadFileBlocking(firmwareInfo.Uri, GlobalApplicationVariables.DownloadedFirmwareFilesFolder, temporaryDirectory) == null)
                    throw new IOException("Firmware download failed: " + firmwareInfo.Uri);
            }
            // Reached only after every download succeeded.
            FileDownloader.DiposeTemporaryDirectory(temporaryDirectory);
        }
    }
}
