/*
 * Plugin contract: metadata, category and Guid, plus hooks for the app-data folder, closing and
 * publishing state events.
 */
using System;

namespace Dorrador.UnicViewTerminal.PluginApi.Plugin
{
    public interface IPlugin
    {
        string PluginName { get; }
        string Description { get;  }
        string Version { get; }
        PluginCategory PluginCategory { get; }

        bool IsProductionDefault { get; }
        Guid Guid { get;  }

        void SetAppDataFolder(string appDataFolder);
        /// <summary>
        /// Has the CancelEventHandler signature, so it can be attached to a closing event.
        /// </summary>
        void Close(object sender, System.ComponentModel.CancelEventArgs args);
        void PublishStateEvents();
    }

    public enum PluginCategory
    {
        Log,
        Console,
        [Obsolete("Do not use this option.")]
        Commands,
        Connection,
        Other,

        [Obsolete("Do not use this option.")]
        Undefined
    }
}
