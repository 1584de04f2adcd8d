/*
 * Carries a destination file path and a temporary destination path together.
 */
namespace Dorrador.App.UnicView.AD.UnicViewAD.InternetUpdates
{
    public class AsyncDownloadTokenInfo
    {
        public string DestinationFilePath { get; set; }
        public string TemporaryDestinationFilePath { get; set; }
    }
}
