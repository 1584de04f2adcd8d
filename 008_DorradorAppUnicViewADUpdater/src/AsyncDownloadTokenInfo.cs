/*
 * Carries the final and staging file paths of one download.
 */
namespace Dorrador.App.UnicView.AD.Updater
{
    public class AsyncDownloadTokenInfo
    {
        public string DestinationFilePath { get; set; }
        public string TemporaryDestinationFilePath { get; set; }
    }
}
