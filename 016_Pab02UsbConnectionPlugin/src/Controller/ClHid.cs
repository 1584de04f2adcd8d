/*
 * Describes one HID device, with vendor, product, serial and interface GUID parsed from its device
 * path.
 */
namespace Pab02UsbConnectionPlugin.Controller
{
    internal class ClHid
    {
        public string Nome { get; set; }
        public string Pid { get; set; }
        public string Vid { get; set; }
        public string Path { get; set; }
        public string Serial { get; set; }
        public string Guid { get; set; }

        /// <summary>
        /// Splits the path on '#', so x#vid_1234&amp;pid_5678#abc#{g} gives Vid 1234, Pid 5678,
        /// Serial abc and Guid {g}; a path with too few parts returns null, and Nome stays unset.
        /// </summary>
        public static ClHid GetHid(string path)
        {
            try
            {
                var pathParts = path.Split('#');
                var idParts = pathParts[1].Split('&');

                var vid = idParts[0].Replace("vid_", "");
                var pid = idParts[1].Replace("pid_", "");
                var serial = pathParts[2];
                var guid = pathParts[3];

                return new ClHid { Vid = vid, Pid = pid, Path = path, Serial = serial, Guid = guid };
            }
            catch
            {
                return null;
            }
        }
    }
}
