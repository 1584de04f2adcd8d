using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.ComponentModel.Composition.Hosting;
using System.IO;
using Serilog;
using Dorrador.UnicViewTerminal.PluginApi.Plugin;

namespace UnicView_Terminal
{
    /// <summary>
    /// This class loads plugins from its PluginsDirectory.
    /// </summary>
    public class PluginManager
    {
        private static PluginManager _instance;

        /// <summary>
        /// This is the static instance of PluginManager.
        /// PluginManager is set up as a singleton thus only one instance may exist.
        /// </summary>
        public static PluginManager Instance
        {
            // The first read builds the instance, and that is when plugins are loaded from
            // PluginsDirectory, so the directory must be set before this. Changing it later has no
            // effect on this instance.
            get => _instance ?? (_instance = new PluginManager());

            private set => _instance = value;
        }

        //Import all plugins with the interface IGraphicalPlugin in directory PluginsDirectory
        [ImportMany(typeof(IGraphicalPlugin))]
        private List<Lazy<IGraphicalPlugin, IDictionary<string, object>>> _graphicalPlugins;

        public List<IGraphicalPlugin> LogPlugins { get; private set; }
        public List<IGraphicalPlugin> ConsolePlugins { get; private set; }
        public List<IGraphicalPlugin> ConnectionPlugins { get; private set; }
        public List<IGraphicalPlugin> CommandsPlugins { get; private set; }
        public List<IGraphicalPlugin> OtherPlugins { get; private set; }
        public List<IGraphicalPlugin> UndefinedPlugins { get; private set; }
        public static string PluginsDirectory { get; set; }

        /// <summary>
        /// Constructor. Only private so that PluginManager is set up as a singleton
        /// </summary>
        private PluginManager()
        {
            try
            {
                ComposePlugins();
                // Sorting must come before initialising, because InitializePlugins walks the
                // category lists that this fills. If composing failed, _graphicalPlugins stays
                // null and every list comes back empty, never null.
                SortPlugins();
                InitializePlugins();
            }
            catch (Exception e)
            {
                Log.Error(e, "Fatal error during plugin discovery.");
            }
        }

        /// <summary>
        /// Sorts plugins according to their PluginType into separate collections for each type.
        /// </summary>
        private void SortPlugins()
        {
            LogPlugins = FilterPlugins(_graphicalPlugins, PluginCategory.Log);
            ConsolePlugins = FilterPlugins(_graphicalPlugins, PluginCategory.Console);
            ConnectionPlugins = FilterPlugins(_graphicalPlugins, PluginCategory.Connection);
            CommandsPlugins = FilterPlugins(_graphicalPlugins, PluginCategory.Commands);
            OtherPlugins = FilterPlugins(_graphicalPlugins, PluginCategory.Other);
            // A plugin whose category is not one of these six ends up in no list.
            UndefinedPlugins = FilterPlugins(_graphicalPlugins, PluginCategory.Undefined);
        }

        /// <summary>
        /// Gives every loaded plugin its own application data folder.
        /// </summary>
        private void InitializePlugins()
        {
            LogPlugins.ForEach(SetAppDataFolderForPlugin);
            ConsolePlugins.ForEach(SetAppDataFolderForPlugin);
            ConnectionPlugins.ForEach(SetAppDataFolderForPlugin);
            CommandsPlugins.ForEach(SetAppDataFolderForPlugin);
            OtherPlugins.ForEach(SetAppDataFolderForPlugin);
            UndefinedPlugins.ForEach(SetAppDataFolderForPlugin);
        }

        private void SetAppDataFolderForPlugin(IPlugin plugin)
        {
            try
            {
                var appDataFolder = App.AppDataFolder;
                var name = plugin.PluginName;
                // The folder path is AppDataFolder\Plugins\PluginName, so plugins that report the
                // same name share one folder. A null name makes Path.Combine throw, and the catch
                // below handles it.
                var pluginFolder = Path.Combine(appDataFolder, "Plugins", name);
                if (!Directory.Exists(pluginFolder))
                {
                    Directory.CreateDirectory(pluginFolder);
                }

                plugin.SetAppDataFolder(pluginFolder);
            }
            catch (Exception e)
            {
                // A failure here only skips giving this plugin a folder. The plugin stays in its
                // category list.
                Console.WriteLine(e);
            }
        }

        /// <summary>
        /// Returns the plugins that belong to the given category.
        /// </summary>
        private List<IGraphicalPlugin> FilterPlugins(IEnumerable<Lazy<IGraphicalPlugin, IDictionary<string, object>>> graphicalPlugins, PluginCategory pluginCategory)
        {
            List<IGraphicalPlugin> sortedPluginList = new List<IGraphicalPlugin>();

            if (graphicalPlugins == null)
                return sortedPluginList;

            foreach (var lazy in graphicalPlugins)
            {
                try
                {
                    // Reading Value creates the plugin instance, and the same instance is reused
                    // across the six category passes. If creating the plugin or reading its
                    // category throws, the error is logged and the plugin is left out of that
                    // category.
                    var plugin = lazy.Value;
                    if (plugin == null)
                    {
                        Log.Error($"Failed to filter plugin: {lazy.Metadata}");
                        continue;
                    }

                    if (plugin.PluginCategory == pluginCategory)
                    {
                        sortedPluginList.Add(plugin);
                    }
                }
                catch (Exception e)
                {
                    Log.Error(e, $"Failed to filter plugin: {lazy?.Metadata}");
                }
            }
            return sortedPluginList;
        }

        /// <summary>
        /// Composet een directory met .dll plugin bestanden.
        /// </summary>
        private void ComposePlugins()
        {
            try
            {
                // If PluginsDirectory is null, CreateDirectory throws, so nothing is composed and
                // all categories stay empty.
                if (!Directory.Exists(PluginsDirectory))
                {
                    Directory.CreateDirectory(PluginsDirectory);
                }

                //Create the CompositionContainer with the parts in the catalog
                CompositionContainer container = new CompositionContainer(new DirectoryCatalog(PluginsDirectory));

                //Fill the imports of this object
                container.SatisfyImportsOnce(this);
            }
            catch (Exception e)
            {
                Log.Error(e, "Failed to compose plugins.");
            }
        }
    }
}
