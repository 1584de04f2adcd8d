/*
 * Read-write contract for connection status: a connected flag and a baud rate.
 */
namespace Dorrador.UnicViewTerminal.PluginApi.Broking.Payloads
{
    public interface IConnectionStatePayload
    {
        bool IsConnected { get; set; }

        int Baudrate { get; set; }
    }
}
