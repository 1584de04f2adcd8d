/*
 * Holds one firmware entry's series, class and address as plain strings.
 */
namespace Dorrador.App.UnicView.AD.UnicViewAD.InternetUpdates
{
    public class FirmwareInfo
    {
        public string Series { get; set; }
        public string FirmwareClass { get; set; }
        public string Uri { get; set; }
    }
}
