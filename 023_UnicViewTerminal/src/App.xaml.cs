using System;
using System.Diagnostics;
using System.IO;
using System.Windows;
using Serilog;

namespace UnicView_Terminal
{
    public partial class App : Application
    {
        /// <summary>
        /// Per-user folder of the terminal; each plug-in gets its own folder under Plugins.
        /// </summary>
        public static string AppDataFolder { get; } =
            Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "UnicView Terminal");

        public static string ProductVersion { get; } =
            FileVersionInfo.GetVersionInfo(typeof(App).Assembly.Location).ProductVersion;

        protected override void OnStartup(StartupEventArgs e)
        {
            base.OnStartup(e);
            // The plug-in folder is relative, and 022 starts the terminal from its own folder.
            Directory.SetCurrentDirectory(AppDomain.CurrentDomain.BaseDirectory);
            Log.Logger = new LoggerConfiguration()
                        .MinimumLevel.Debug()
                        .WriteTo.File(Path.Combine(AppDataFolder, "Logs", "log.txt"), rollingInterval: RollingInterval.Day)
                        .CreateLogger();
            Log.Information("UnicView Terminal {version} started", ProductVersion);

            new MainWindow().Show();
        }

        protected override void OnExit(ExitEventArgs e)
        {
            Log.CloseAndFlush();
            base.OnExit(e);
        }
    }
}
