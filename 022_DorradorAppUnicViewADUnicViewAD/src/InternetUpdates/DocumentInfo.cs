/*
 * Carries one document's metadata. DocumentDownloader writes all eight properties, one per line,
 * into the on-disk record and reads them back in the same order.
 */
namespace Dorrador.App.UnicView.AD.UnicViewAD.InternetUpdates
{
    public class DocumentInfo
    {
        public string DocumentName { get; set; }
        public string DocumentVersion { get; set; }
        public string DocumentFormat { get; set; }
        public string TargetProductName { get; set; }
        public string TargetProductVersion { get; set; }

        public string DocumentUrl { get; set; }
        public string Description { get; set; }
        public string Notes { get; set; }
    }
}
