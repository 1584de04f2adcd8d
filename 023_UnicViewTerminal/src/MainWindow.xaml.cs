/*
 * Loads plugins from the plugin manager into four menus (log, console, other and connection), with
 * each plugin a checkable menu item whose Tag is the plugin's Guid. Checking an item wires that
 * plugin into the data-in, data-out and connection-state brokers and shows its user control;
 * unchecking removes it. The log, console and connection kinds each hold one current plugin in a
 * field that is swapped on selection, while other plugins pile up in OtherPlugins and are shown as
 * tabs. After the window loads, saved settings re-check the last plugins, falling back to
 * production defaults, and restore the theme. On closing, every active plugin is asked to close,
 * and any one of them can cancel it.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Diagnostics;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using MaterialDesignColors;
using MaterialDesignThemes.Wpf;
using Dorrador.UnicViewTerminal.PluginApi.BaseClasses;
using Dorrador.UnicViewTerminal.PluginApi.BaseClasses.Payloads;
using Dorrador.UnicViewTerminal.PluginApi.Broking;
using Dorrador.UnicViewTerminal.PluginApi.Broking.Payloads;
using Dorrador.UnicViewTerminal.PluginApi.Plugin;
using Serilog;
using UnicView_Terminal.Broker;

namespace UnicView_Terminal
{
    public partial class MainWindow : Window
    {
        #region Properties
        /// <summary>
        /// Tabs of the open other plugins. Unless it is set, reads return the default collection
        /// from the property metadata, and RegisterOtherPlugin and UnregisterOtherPlugin change
        /// that collection in place.
        /// </summary>
        public ObservableCollection<IGraphicalPlugin> OtherPlugins {
            get => (ObservableCollection<IGraphicalPlugin>) GetValue(OtherPluginsProperty);
            set => SetValue(OtherPluginsProperty, value);
        }

        /// <summary>
        /// Material Design swatches, used both to build the theme menu and to find the saved swatch
        /// by name in LoadThemeSettings.
        /// </summary>
        public IEnumerable<Swatch> Swatches { get; } = new SwatchesProvider().Swatches;
        #endregion

        #region Fields
        #region Static
        public static readonly DependencyProperty OtherPluginsProperty = DependencyProperty.Register(
            nameof(OtherPlugins),
            typeof(ObservableCollection<IGraphicalPlugin>),
            typeof(MainWindow),
            new PropertyMetadata(new ObservableCollection<IGraphicalPlugin>()));
        #endregion

        /// <summary>
        /// Plugin singleton, fetched in the constructor after the plugins directory is assigned.
        /// </summary>
        private readonly PluginManager   _pluginManager;
        /// <summary>
        /// Plugins are attached to the brokers as publishers and subscribers when selected and
        /// detached when unselected or closed.
        /// </summary>
        private readonly DataInBroker    _dataInBroker           = new DataInBroker();
        private readonly DataOutBroker   _dataOutBroker          = new DataOutBroker();
        private readonly ConnectionStateBroker _connectionStateBroker = new ConnectionStateBroker();

        /// <summary>
        /// Currently selected connection plugin, or null when none is checked; it is also the
        /// plugin given the connection-state broker when another one is selected.
        /// </summary>
        private IGraphicalPlugin _connectionPlugin;
        private IGraphicalPlugin _logPlugin;
        private IGraphicalPlugin _consolePlugin;

        /// <summary>
        /// Created on first use and then hidden instead of closed, so the same window and its state
        /// come back on each open.
        /// </summary>
        private Calculator _calculatorInstance;

        /// <summary>
        /// Current theme style, kept in step by SetLightDark and flipped by the light/dark menu
        /// item.
        /// </summary>
        private bool _isLight = true;
        #endregion

        #region Constructors
        public MainWindow() {
            InitializeComponent();

            // The directory is assigned before the singleton is read.
            PluginManager.PluginsDirectory = "Plugins";
            _pluginManager                 = PluginManager.Instance;

            // Each call only fills its own menu with items. No plugin is active until
            // LoadPluginSettings checks items after Loaded.
            RegisterLogPlugins();
            RegisterConsolePlugins();
            RegisterOtherPlugins();
            RegisterConnectionPlugins();

            // One theme menu entry per swatch, shown as a strip filled with the swatch's exemplar
            // hue.
            foreach (var swatch in this.Swatches) {
                var menuItem = new MenuItem() {
                    Tag = swatch,
                    Header = new Border() {
                        Background = new SolidColorBrush(swatch.ExemplarHue.Color),
                        MinWidth = 72,
                        MinHeight = 16
                    },
                };

                // The foreach variable is fresh on each iteration, so each lambda applies its own
                // swatch. ReplaceSwatch also saves it as the last theme.
                menuItem.Click += ( sender, args ) => ReplaceSwatch(swatch);
                PrimaryThemesMenu.Items.Add(menuItem);
            }

            // Restoring after Loaded means checking a menu item runs its Checked handler against a
            // fully built window.
            Loaded += (sender, args) => {
                LoadPluginSettings();
                LoadThemeSettings();

                Console.WriteLine($"Current Process ID: {Process.GetCurrentProcess().Id}");
            };

            // The fixed plugins come first, then the tabs. Null fields are skipped by the
            // null-conditional call. A plugin that throws is logged and skipped. The first plugin
            // that sets Cancel stops the window closing, and the plugins after it are not asked;
            // those before it have already been asked.
            Closing += (sender, args) => {
                var plugins = new List<IGraphicalPlugin>() {_connectionPlugin, _logPlugin, _consolePlugin};
                plugins.AddRange(OtherPlugins);
                foreach (IGraphicalPlugin plugin in plugins) {
                    var cancelArgs = new CancelEventArgs();
                    try {
                        plugin?.Close(this, cancelArgs);
                    } catch (Exception e) {
                        Log.Error(e, "Plugin {pluginName} threw an exception while trying to close.", plugin?.PluginName);
                        continue;
                    }
                    if (cancelArgs.Cancel) {
                        Log.Information("Application closing stopped by {pluginName}", plugin?.PluginName);
                        args.Cancel = true;
                        return;
                    }
                }
            };
        }
        #endregion

        #region Methods
        /// <summary>
        /// Restores log, console, other and then connection plugins. Because connection comes last,
        /// the others are already in the brokers when the connection plugin publishes its state on
        /// selection.
        /// </summary>
        private void LoadPluginSettings() {
            var lastLoadedLogPluginGuid = Properties.Settings.Default.LastLoadedLogPluginGuid;
            // With no production default, the null Guid? gives a blank string, which
            // LoadLastPlugin treats as having no default.
            var defaultLogPluginGuid    = GetDefaultPlugin(_pluginManager.LogPlugins).ToString();
            Log.Debug("Last Loaded Log GUID: {lastLoadedLogPluginGuid}\nDefault Log GUID: {defaultLogPluginGuid}",
                       lastLoadedLogPluginGuid,
                       defaultLogPluginGuid);
            this.LoadLastPlugin(lastLoadedLogPluginGuid,
                                LogPluginsMenuItem.Items,
                                defaultLogPluginGuid);

            var lastLoadedConsolePluginGuid = Properties.Settings.Default.LastLoadedConsolePluginGuid;
            var defaultConsolePluginGuid    = GetDefaultPlugin(_pluginManager.ConsolePlugins).ToString();
            Log.Debug("Last Loaded Console GUID: {lastLoadedConsolePluginGuid}\nDefault Console GUID: {defaultConsolePluginGuid}",
                       lastLoadedConsolePluginGuid,
                       defaultConsolePluginGuid);
            this.LoadLastPlugin(lastLoadedConsolePluginGuid,
                                ConsolePluginsMenuItem.Items,
                                defaultConsolePluginGuid);

            // Every production default among other plugins is checked on each start, whether or
            // not it was saved. It is added to a copied list, so the saved setting is not changed
            // here.
            var defaultOtherPluginGuids = GetDefaultPlugins(_pluginManager.OtherPlugins)
                                         .Select(x => x.ToString())
                                         .ToList();
            var otherPluginGuids    = Properties.Settings.Default.LastLoadedOtherPluginGuids;
            Log.Debug("Last Loaded Other GUID: {lastLoadedConnectionPluginGuids}\n",
                      otherPluginGuids);
            // Null when nothing was saved; stays null if there are also no defaults, and then the
            // loop is skipped.
            var LastLoadedPluginGuids = otherPluginGuids?.Cast<string>().ToList();
            if (defaultOtherPluginGuids.Any()) {
                if (LastLoadedPluginGuids == null) {
                    LastLoadedPluginGuids = new List<string>();
                }
                // Duplicates are possible. For example, saved {A} and defaults {A, B} give A, A,
                // B. The second A finds its item already checked, so setting IsChecked again does
                // not raise Checked, and B is then checked.
                LastLoadedPluginGuids.AddRange(defaultOtherPluginGuids);
            }
            if (LastLoadedPluginGuids != null) {
                foreach (var otherPluginGuid in LastLoadedPluginGuids) {
                    LoadLastPlugin(otherPluginGuid,
                                   OtherPluginsMenuItem.Items,
                                   null);
                }
            }

            var lastLoadedConnectionPluginGuid = Properties.Settings.Default.LastLoadedConnectionPluginGuid;
            var defaultConnectionPluginGuid    = GetDefaultPlugin(_pluginManager.ConnectionPlugins).ToString();
            Log.Debug("Last Loaded Connection GUID: {lastLoadedConnectionPluginGuid}\nDefault Connection GUID: {defaultConnectionPluginGuid}",
                       lastLoadedConnectionPluginGuid,
                       defaultConnectionPluginGuid);
            this.LoadLastPlugin(lastLoadedConnectionPluginGuid,
                                ConnectionPluginsMenuItem.Items,
                                defaultConnectionPluginGuid);
        }

        /// <summary>
        /// Each part has its own try so that a failure in one, such as no swatch matching the saved
        /// name, where First throws, still lets the other run. Failures leave the current theme as
        /// it is.
        /// </summary>
        private void LoadThemeSettings() {
            try {
                var lastThemeIsLight = Properties.Settings.Default.LastThemeStyleIsLight;
                // SetLightDark also writes the value back to settings.
                SetLightDark(lastThemeIsLight);
            } catch (Exception) {

            }

            try {
                var lastThemeSwatchName = Properties.Settings.Default.LastThemeSwatch;
                var swatch              = Swatches.First(x => x.Name == lastThemeSwatchName);
                ReplaceSwatch(swatch);
            } catch (Exception) {

            }
        }

        /// <summary>
        /// Guid of the first plugin marked as production default, or null if there is none or the
        /// sequence is empty.
        /// </summary>
        private Guid? GetDefaultPlugin(IEnumerable<IGraphicalPlugin> plugins) {
            return plugins.FirstOrDefault(x => x.IsProductionDefault)?.Guid;
        }

        /// <summary>
        /// Guids of all production-default plugins in sequence order, or an empty list if there are
        /// none.
        /// </summary>
        private List<Guid> GetDefaultPlugins(IEnumerable<IGraphicalPlugin> plugins) {
            return plugins
                  .Where(x => x.IsProductionDefault)
                  .Select(x => x.Guid)
                  .ToList();
        }

        /// <summary>
        /// Picks the saved Guid if it is not blank, else the default if that is not blank, else
        /// does nothing. It then checks the menu item whose Tag equals the Guid, which raises
        /// Checked and so runs that menu's selection handler. If no item matches, nothing is
        /// selected. Guid.Parse throws on a malformed string.
        /// </summary>
        private void LoadLastPlugin(
            string         lastPluginGuid,
            IEnumerable    menuItems,
            string         defaultGuid) {
            var menuItemsList = menuItems?.Cast<MenuItem>().ToList();
            // Tag holds a boxed Guid from AddPluginMenuItemToMenuItemGroup, so Equals compares
            // Guid values. Only the first match is checked.
            void SelectMenuItem(Guid guid) {
                foreach (var menuItem in menuItemsList) {
                    var roVal = menuItem.Tag.Equals(guid);
                    if (roVal) {
                        menuItem.IsChecked = true;
                        return;
                    }
                }
            }
            // The local function is declared above but only runs past this check, so it never
            // loops over a null list.
            if (menuItemsList == null) return;

            //Load the last plugin, load the default plugin, else do nothing
            if (string.IsNullOrWhiteSpace(lastPluginGuid)) {
                if (string.IsNullOrWhiteSpace(defaultGuid)) {
                    return;
                }
                SelectMenuItem(Guid.Parse(defaultGuid));
                return;
            }
            SelectMenuItem(Guid.Parse(lastPluginGuid));
        }

        /// <summary>
        /// One checkable item per connection plugin under the Connections group name, with its
        /// Checked and Unchecked events going to the connection handlers.
        /// </summary>
        private void RegisterConnectionPlugins() {
            foreach (IGraphicalPlugin connectionPlugin in _pluginManager.ConnectionPlugins) {
                this.AddPluginMenuItemToMenuItemGroup(ConnectionPluginsMenuItem,
                    connectionPlugin,
                    "Connections",
                    OnConnectionPluginSelected,
                    OnConnectionPluginUnselected);
                Log.Verbose($"Registering Plugin: - CONNECTION -\n" +
                    $"\tPlugin Name: {connectionPlugin.PluginName}\n" +
                    $"\tVersion: {connectionPlugin.Version}\n" +
                    $"\tDescription: {connectionPlugin.Description}\n");
            }
        }

        /// <summary>
        /// The same as for connections, with the log menu, the Logs group and the log handlers.
        /// </summary>
        private void RegisterLogPlugins() {
            foreach (IGraphicalPlugin logPlugin in _pluginManager.LogPlugins) {
                this.AddPluginMenuItemToMenuItemGroup(LogPluginsMenuItem,
                    logPlugin,
                    "Logs",
                    OnLogPluginSelected,
                    OnLogPluginUnselected);
                Log.Verbose($"Registering Plugin: - LOG -\n" +
                    $"\tPlugin Name: {logPlugin.PluginName}\n" +
                    $"\tVersion: {logPlugin.Version}\n" +
                    $"\tDescription: {logPlugin.Description}\n");
            }
        }

        /// <summary>
        /// The same again for console plugins, under the Consoles group.
        /// </summary>
        private void RegisterConsolePlugins() {
            foreach (IGraphicalPlugin consolePlugin in _pluginManager.ConsolePlugins) {
                this.AddPluginMenuItemToMenuItemGroup(ConsolePluginsMenuItem,
                    consolePlugin,
                    "Consoles",
                    OnConsolePluginSelected,
                    OnConsolePluginUnselected);
                Log.Verbose($"Registering Plugin: - CONSOLE -\n" +
                    $"\tPlugin Name: {consolePlugin.PluginName}\n" +
                    $"\tVersion: {consolePlugin.Version}\n" +
                    $"\tDescription: {consolePlugin.Description}\n");
            }
        }

        /// <summary>
        /// Other plugins get no group name, so several can be checked at once and each one opens a
        /// tab.
        /// </summary>
        private void RegisterOtherPlugins() {
            foreach (IGraphicalPlugin otherPlugin in _pluginManager.OtherPlugins) {
                this.AddPluginMenuItemToMenuItemGroup(OtherPluginsMenuItem,
                    otherPlugin,
                    null,
                    OnOtherPluginSelected,
                    OnOtherPluginUnselected);
                Log.Verbose($"Registering Plugin: - OTHER -\n" +
                    $"\tPlugin Name: {otherPlugin.PluginName}\n" +
                    $"\tVersion: {otherPlugin.Version}\n" +
                    $"\tDescription: {otherPlugin.Description}\n");
            }
        }

        /// <summary>
        /// Builds an item with an icon and name header and adds it to the parent menu. The Guid
        /// stored in Tag is how every handler later finds the plugin again.
        /// </summary>
        private void AddPluginMenuItemToMenuItemGroup(
                MenuItem parentMenuItem,
                IGraphicalPlugin graphicalPlugin,
                string groupName,
                       RoutedEventHandler selectionMethod,
                       RoutedEventHandler unselectionMethod) {
            var menuItem = new MenuItem {
                    Tag = graphicalPlugin.Guid,
                    IsCheckable = true,
                    StaysOpenOnClick = true,
                    ToolTip = graphicalPlugin.Description,
            };
            var icon = graphicalPlugin.Icon;
            Viewbox viewbox;
            if (icon != null) {
                viewbox = new Viewbox {
                    Child = icon,
                    Width = 24,
                    Height = 24,
                    Margin = new Thickness(0,0,10,0),
                    HorizontalAlignment = HorizontalAlignment.Stretch,
                    VerticalAlignment = VerticalAlignment.Center
                };
            } else {
                // A zero-size Viewbox takes the icon's place, so the header always has the same
                // two children.
                viewbox = new Viewbox() {
                    Width = 0,
                    Height = 0,
                    HorizontalAlignment = HorizontalAlignment.Stretch,
                    VerticalAlignment = VerticalAlignment.Center
                };
            }

            menuItem.Header = new StackPanel {
                Orientation = Orientation.Horizontal,
                Children = {
                    viewbox,
                    new TextBlock {
                        Text = graphicalPlugin.PluginName,
                        Padding = new Thickness(5, 0, 0, 0),
                        HorizontalAlignment = HorizontalAlignment.Stretch,
                        VerticalAlignment = VerticalAlignment.Center
                    }
                }
            };
            // A null or empty group name leaves the item without a group.
            if (!string.IsNullOrEmpty(groupName))
                MenuItemExtensions.SetGroupName(menuItem, groupName);
            menuItem.Checked += selectionMethod;
            menuItem.Unchecked += unselectionMethod;

            parentMenuItem.Items.Add(menuItem);
        }

        /// <summary>
        /// The `as` casts give null for a role the plugin does not implement, or when the plugin
        /// itself is null, and the broker is then handed null for that role.
        /// </summary>
        private void RegisterPluginInBroker<T>(IBroker<T> broker, IGraphicalPlugin plugin) {
            broker.AddPublisher(plugin as IPublisher<T>);
            broker.AddSubscriber(plugin as ISubscriber<T>);
        }

        private void UnregisterPluginInBroker<T>(IBroker<T> broker, IGraphicalPlugin plugin) {
            broker.RemovePublisher(plugin as IPublisher<T>);
            broker.RemoveSubscriber(plugin as ISubscriber<T>);
        }

        /// <summary>
        /// Detaches the old plugin from all three brokers, then attaches the new one. Either may be
        /// null: the old one on the first selection, and the new one on unselection.
        /// </summary>
        private void SwitchCurrentlyRegisteredPlugin(IGraphicalPlugin currentPlugin, IGraphicalPlugin newPlugin) {
            //Assume all off if they aren't registered already...
            UnregisterPluginInBroker<IDataOutPayload>(_dataOutBroker, currentPlugin);
            UnregisterPluginInBroker<IDataInPayload>(_dataInBroker, currentPlugin);
            UnregisterPluginInBroker<IConnectionStatePayload>(_connectionStateBroker, currentPlugin);

            RegisterPluginInBroker<IDataOutPayload>(_dataOutBroker, newPlugin);
            RegisterPluginInBroker<IDataInPayload>(_dataInBroker, newPlugin);
            RegisterPluginInBroker<IConnectionStatePayload>(_connectionStateBroker, newPlugin);
        }

        private void OnConnectionPluginSelected(object sender, RoutedEventArgs e) {
            var connectionPlugin = _pluginManager.ConnectionPlugins
                                                 .FirstOrDefault(x => x.Guid == (Guid)((MenuItem)sender).Tag);
            if (connectionPlugin == null) return;

            // The brokers are switched before the field is overwritten, because the field is what
            // holds the plugin being detached.
            SwitchCurrentlyRegisteredPlugin(_connectionPlugin, connectionPlugin);

            _connectionPlugin                  = connectionPlugin;
            ConnectionPluginContent.Content = _connectionPlugin.UserControl;

            //Sends the connection state
            _connectionPlugin.PublishStateEvents();

            // The choice is saved each time it changes, so LoadPluginSettings restores it on the
            // next start.
            Properties.Settings.Default.LastLoadedConnectionPluginGuid = _connectionPlugin.Guid.ToString();
            Properties.Settings.Default.Save();
        }

        private void OnConnectionPluginUnselected(object sender, RoutedEventArgs e) {
            SwitchCurrentlyRegisteredPlugin(_connectionPlugin, null);

            _connectionPlugin = null;
            ConnectionPluginContent.Content = null;

            // With the plugin detached, nothing is left to report the connection state, so a
            // disconnected state with baud rate 0 is published for the remaining subscribers.
            _connectionStateBroker.PublishPayloadManually(this, new BrokerPayloadWrapperBase<IConnectionStatePayload> {
                DateTime = DateTime.Now,
                Payload = new ConnectionStatePayloadBase() {
                    IsConnected = false,
                    Baudrate = 0
                },
                Sender = this
            });
        }

        /// <summary>
        /// The same flow as connection selection, minus the state publish: find the plugin by Tag,
        /// swap its broker registration, show it and save its Guid.
        /// </summary>
        private void OnLogPluginSelected(object sender, RoutedEventArgs e) {
            var logPlugin = _pluginManager.LogPlugins
                                                 .FirstOrDefault(x => x.Guid == (Guid)((MenuItem)sender).Tag);
            if (logPlugin == null) return;

            SwitchCurrentlyRegisteredPlugin(_logPlugin, logPlugin);

            _logPlugin                  = logPlugin;
            LogPluginContent.Content = _logPlugin.UserControl;

            Properties.Settings.Default.LastLoadedLogPluginGuid = _logPlugin.Guid.ToString();
            Properties.Settings.Default.Save();
        }

        /// <summary>
        /// Detaches the current log plugin and clears its content area. The saved Guid is kept, so
        /// it comes back on the next start.
        /// </summary>
        private void OnLogPluginUnselected(object sender, RoutedEventArgs e) {
            SwitchCurrentlyRegisteredPlugin(_logPlugin, null);

            _logPlugin = null;
            LogPluginContent.Content = null;
        }

        /// <summary>
        /// The same flow for console plugins, keeping the single current console in _consolePlugin.
        /// </summary>
        private void OnConsolePluginSelected(object sender, RoutedEventArgs e) {
            var consolePlugin = _pluginManager.ConsolePlugins
                                           .FirstOrDefault(x => x.Guid == (Guid)((MenuItem)sender).Tag);
            if (consolePlugin == null) return;

            SwitchCurrentlyRegisteredPlugin(_consolePlugin, consolePlugin);

            _consolePlugin                  = consolePlugin;
            ConsolePluginContent.Content = _consolePlugin.UserControl;

            Properties.Settings.Default.LastLoadedConsolePluginGuid = _consolePlugin.Guid.ToString();
            Properties.Settings.Default.Save();
        }

        /// <summary>
        /// Detaches the current console plugin and clears its content area; the saved Guid is left
        /// in settings.
        /// </summary>
        private void OnConsolePluginUnselected(object sender, RoutedEventArgs e) {
            SwitchCurrentlyRegisteredPlugin(_consolePlugin, null);

            _consolePlugin = null;
            ConsolePluginContent.Content = null;
        }

        /// <summary>
        /// Opens or focuses the plugin's tab, then adds its Guid to the saved list once. The
        /// Contains check keeps duplicates out and skips the save when nothing changed.
        /// </summary>
        private void OnOtherPluginSelected(object sender, RoutedEventArgs e) {
            var otherPlugin = _pluginManager.OtherPlugins
                                             .FirstOrDefault(x => x.Guid == (Guid)((MenuItem)sender).Tag);
            if (otherPlugin == null) return;

            RegisterOtherPlugin(otherPlugin);
            if (Properties.Settings.Default.LastLoadedOtherPluginGuids == null) {
                Properties.Settings.Default.LastLoadedOtherPluginGuids = new System.Collections.Specialized.StringCollection();
            }
            var guid = otherPlugin.Guid.ToString();
            if (Properties.Settings.Default.LastLoadedOtherPluginGuids.Contains(guid)) return;

            Properties.Settings.Default.LastLoadedOtherPluginGuids.Add(guid);
            Properties.Settings.Default.Save();
        }

        /// <summary>
        /// Searches the open tabs rather than the manager, so an item whose plugin has no tab does
        /// nothing here.
        /// </summary>
        private void OnOtherPluginUnselected(object sender, RoutedEventArgs e) {
            var otherPlugin = OtherPlugins
                                             .FirstOrDefault(x => x.Guid == (Guid)((MenuItem)sender).Tag);
            if (otherPlugin == null) return;

            UnregisterOtherPlugin(otherPlugin);
            Properties.Settings.Default.LastLoadedOtherPluginGuids?.Remove(otherPlugin.Guid.ToString());
            Properties.Settings.Default.Save();
        }

        /// <summary>
        /// A plugin that already has a tab only gets its tab selected, so it is never attached to
        /// the brokers twice. SelectedItem is set to the plugin object itself.
        /// </summary>
        private void RegisterOtherPlugin(IGraphicalPlugin plugin) {
            if (OtherPlugins.Contains(plugin)) {
                PluginsTabControl.SelectedItem = plugin;
                return;
            }
            RegisterPluginInBroker(_connectionStateBroker, plugin);
            RegisterPluginInBroker(_dataInBroker, plugin);
            RegisterPluginInBroker(_dataOutBroker, plugin);

            OtherPlugins.Add(plugin);
            PluginsTabControl.SelectedItem = plugin;
        }

        /// <summary>
        /// The plugin is asked first. If it sets Cancel, it stays attached to the brokers and keeps
        /// its tab.
        /// </summary>
        private void UnregisterOtherPlugin(IGraphicalPlugin plugin) {
            var cancelArgs = new CancelEventArgs();
            plugin.Close(this, cancelArgs);
            if (cancelArgs.Cancel) {
                Log.Information("Plugin closing stopped by {pluginName}", plugin.PluginName);
                return;
            }
            UnregisterPluginInBroker(_connectionStateBroker, plugin);
            UnregisterPluginInBroker(_dataInBroker, plugin);
            UnregisterPluginInBroker(_dataOutBroker, plugin);

            OtherPlugins.Remove(plugin);
        }
        #endregion

        #region EventHandlers
        /// <summary>
        /// Closes the tab's plugin and drops its saved Guid only if it really left OtherPlugins.
        /// Unchecking the matching menu item then raises Unchecked, but OnOtherPluginUnselected no
        /// longer finds the plugin in OtherPlugins and returns early.
        /// </summary>
        private void OtherPluginTabCloseButton_OnClick(object sender, RoutedEventArgs e) {
            var plugin = (sender as Button).DataContext as IGraphicalPlugin;
            UnregisterOtherPlugin(plugin);
            if (plugin != null && !OtherPlugins.Contains(plugin)) {
                Properties.Settings.Default.LastLoadedOtherPluginGuids?.Remove(plugin.Guid.ToString());
                Properties.Settings.Default.Save();
            }

            foreach (var item in OtherPluginsMenuItem.Items) {
                // Both sides come from Guid.ToString in the same default format, so the string
                // comparison matches the right item.
                if (plugin?.Guid.ToString() != ((MenuItem)item).Tag.ToString()) continue;
                ((MenuItem) item).IsChecked = false;
                break;
            }
        }

        /// <summary>
        /// Only one calculator exists. Its Closing is cancelled and the window hidden, so Show can
        /// show it again later.
        /// </summary>
        private void CrcCalculator_OnClick(object sender, RoutedEventArgs e) {
            if (_calculatorInstance == null) {
                _calculatorInstance = new Calculator() {Owner = this};
                _calculatorInstance.Closing += ( o, args ) => {
                    args.Cancel = true;
                    _calculatorInstance.Hide();
                };
            }
            _calculatorInstance.Show();
        }

        private void MenuAbout_OnClick(object sender, RoutedEventArgs e) {
            // Modal About dialog showing the product version, owned by this window.
            var window = new AboutWindow($"Version {App.ProductVersion}") {
                Owner = this,
            };
            window.ShowDialog();
        }

        private void MenuLightDark_OnClick(object sender, RoutedEventArgs e) {
            // Flips the stored style and applies it, which also saves it.
            _isLight = !_isLight;
            SetLightDark(_isLight);
        }

        /// <summary>
        /// PaletteHelper.SetLightDark takes "is dark", hence the negation. The field and the saved
        /// setting are both updated, so the menu toggle and the next start agree.
        /// </summary>
        private void SetLightDark(bool setLight) {
            var paletteHelper = new PaletteHelper();
            paletteHelper.SetLightDark(!setLight);
            _isLight = setLight;

            Properties.Settings.Default.LastThemeStyleIsLight = setLight;
            Properties.Settings.Default.Save();
        }

        private void ReplaceSwatch(Swatch swatch) {
            var paletteHelper = new PaletteHelper();
            // The accent is replaced only for swatches that have accents; otherwise the previous
            // accent stays. The saved name is what LoadThemeSettings looks up on the next start.
            paletteHelper.ReplacePrimaryColor(swatch);
            if (swatch.IsAccented) {
                paletteHelper.ReplaceAccentColor(swatch);
            }

            Properties.Settings.Default.LastThemeSwatch = swatch.Name;
            Properties.Settings.Default.Save();
        }
        #endregion
    }
}
