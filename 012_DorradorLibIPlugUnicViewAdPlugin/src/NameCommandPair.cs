/*
 * A mutable pair linking a name string to a command string, both settable after construction.
 */
namespace Dorrador.Lib.IPlugUnicViewAd.PluginUnicViewAdSerialTerminal
{
    public class NameCommandPair
    {
        public string Name { get;set; }
        public string Command { get; set; }

        public NameCommandPair(string name, string command)
        {
            Name = name;
            Command = command;
        }
    }
}
