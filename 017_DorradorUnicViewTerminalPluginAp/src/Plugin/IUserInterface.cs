/*
 * A plugin's WPF user interface: the hosted control and an icon element.
 */
using System.Windows;
using System.Windows.Controls;

namespace Dorrador.UnicViewTerminal.PluginApi.Plugin
{
    public interface IUserInterface
    {
        UserControl UserControl { get; }
        UIElement Icon { get; }
    }

    
}
