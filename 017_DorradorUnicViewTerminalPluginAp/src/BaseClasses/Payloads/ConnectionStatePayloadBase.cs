/*
 * Settable connection status, a connected flag and baud rate, with no validation on either value.
 */
using Dorrador.UnicViewTerminal.PluginApi.Broking.Payloads;

namespace Dorrador.UnicViewTerminal.PluginApi.BaseClasses.Payloads
{
    public class ConnectionStatePayloadBase : IConnectionStatePayload
    {
        public bool IsConnected { get; set; }

        public int Baudrate { get; set; }
    }
}
