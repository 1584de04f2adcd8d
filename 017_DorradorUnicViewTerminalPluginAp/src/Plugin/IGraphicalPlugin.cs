namespace Dorrador.UnicViewTerminal.PluginApi.Plugin
{
    /// <summary>
    /// What the terminal's plug-in manager imports: a plug-in that also shows a user interface.
    /// </summary>
    public interface IGraphicalPlugin : IPlugin, IUserInterface
    {
    }
}
