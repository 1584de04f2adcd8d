namespace Pab02UsbConnectionPlugin.Wrappers
{
    /// <summary>
    /// State of the accessory's link after a refresh; Vid and Pid are lower-case hex strings.
    /// </summary>
    public class UsbConnectionInfo
    {
        public enum ConnectionType
        {
            Communication
        }

        public bool IsConnected { get; set; }

        public string Pid { get; set; }

        public string Vid { get; set; }

        public ConnectionType Type { get; set; }
    }
}
