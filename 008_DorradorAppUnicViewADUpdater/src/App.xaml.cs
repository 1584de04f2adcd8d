/*
 * Starts the updater window from command-line arguments read as name/value pairs. For example,
 * "processName Foo downloadUri X" sets processName to "Foo" and downloadUri to "X" and leaves the
 * other two as empty strings. Unknown names are skipped, and a trailing name with no value is
 * ignored.
 */
using System.Windows;

namespace Dorrador.App.UnicView.AD.Updater
{
    public partial class App : Application
    {
        private void App_Startup(object sender, StartupEventArgs e)
        {
            var args = e.Args;

            var processName = "";
            var productName = "";
            var productVersion = "";
            var downloadUri = "";

            for (var i = 0; i < args.Length; i = i + 2)
            {
                // With an odd count such as three arguments, i = 2 gives 3 < 4, so the lone last
                // argument stops the loop instead of reading past the array.
                if (args.Length < i + 2)
                {
                    break;
                }

                var arg = args[i];
                var argValue = args[i + 1];

                switch (arg)
                {
                    case "processName":
                        processName = argValue;
                        break;
                    case "productName":
                        productName = argValue;
                        break;
                    case "productVersion":
                        productVersion = argValue;
                        break;
                    case "downloadUri":
                        downloadUri = argValue;
                        break;
                    default:
                        continue;
                }
            }

            var mainWindow = new MainWindow(processName, productName, productVersion, downloadUri);
            mainWindow.Show();
        }
    }
}
