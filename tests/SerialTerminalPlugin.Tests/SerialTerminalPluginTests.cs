/*
 * Drives the designer and its serial terminal plug-in end to end against a display device program
 * that a shell script runs on a pseudo-terminal. The device logs each frame it receives as a hex
 * line in frames.log and stores downloaded files as .bin files in its own temp folder. Tests find
 * controls by name or private fields by reflection, and they poll while pumping the message loop.
 * A timer closes modal dialogs and keeps their titles, so each test can assert which errors
 * appeared.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Dorrador.App.UnicView.AD.UnicViewAD;
using Dorrador.App.UnicView.AD.UnicViewAD.Plugins;
using Dorrador.App.UnicView.AD.UnicViewAD.ProjectManagement;
using Dorrador.Lib.Forms;
using Dorrador.Lib.IPlugUnicViewAd;
using Dorrador.Lib.IPlugUnicViewAd.PluginUnicViewAdSerialTerminal;
using Dorrador.Lib.SerialPort.BasicLayer;
using Xunit;

namespace SerialTerminalPlugin.Tests
{
    public class SerialTerminalPluginTests
    {
        [Fact]
        public void VpWriteFromAdToolsReachesTheDisplayAsItsFrame()
        {
            using (var device = new DisplayDevice("vp"))
            using (var dialogs = new DialogDismisser())
            using (var window = new MainWindow())
            {
                // MainWindow itself implements the plug-in interface.
                IPluginUnicViewAdSerialTerminal plugin = OpenOn(window, device);

                ((NumericUpDown)window.Controls.Find("numWriteVpAddress", true).Single()).Value = 0x1000;
                ((NumericUpDown)window.Controls.Find("numWriteVpValue", true).Single()).Value = 0x1234;
                ((Button)window.Controls.Find("btnSendWriteVp", true).Single()).PerformClick();

                // The length byte 05 counts 82 10 00 12 34.
                Assert.Contains("5A A5 05 82 10 00 12 34", device.WaitForFrames("5A A5 05 82"));

                // Reading it back: the display's answer shows in the AD tools and in the terminal.
                ((NumericUpDown)window.Controls.Find("numReadVpAddress", true).Single()).Value = 0x1000;
                ((Button)window.Controls.Find("btnSendReadVp", true).Single()).PerformClick();
                // The receiver viewer shows its text in its first child control.
                var received = window.Controls.Find("serialReceiverViewer1", true).Single().Controls[0];
                var adToolsReceived = window.Controls.Find("richTxtRxData", true).Single();
                Assert.True(WaitFor(() => received.Text.Contains("5A A5 06 83 10 00 01 12 34")), received.Text);
                Assert.True(WaitFor(() => adToolsReceived.Text.Contains("[5A A5 06 83 10 00 01 12 34]")), adToolsReceived.Text);
                // The test expects CloseCurrentPort to return false here. No dialog may appear
                // during the whole exchange.
                Assert.False(plugin.CloseCurrentPort());
                Assert.Empty(dialogs.Seen);
            }
        }

        [Fact]
        public void PortClosedWithResultIsReportedClosed_AndASendThroughItFails()
        {
            using (var device = new DisplayDevice("result"))
            {
                var layer = new SerialPortBasicLayer();
                // After the close reports PortAlreadyClosed, a send throws
                // InvalidOperationException, which shows the port really is closed.
                Assert.Equal(ResultCodes.PortAlreadyOpen, layer.PortOpenWithResult(device.Port, 115200));
                Assert.Equal(ResultCodes.PortAlreadyClosed, layer.ClosePortWithResult());
                Assert.Throws<InvalidOperationException>(() => layer.SendDataWithResult("5A"));
            }
        }

        [Fact]
        public void FrameHeaderSetByTheDesignerHeadsTheFramesSent()
        {
            // The header option is passed through to the device script, so the device reads frames
            // headed A5 5A.
            using (var device = new DisplayDevice("hdr", "--header A55A"))
            using (new DialogDismisser())
            using (var window = new MainWindow())
            {
                window.SetFrameHeader("A55A");
                OpenOn(window, device);

                ((Button)window.Controls.Find("btnSendReadVersion", true).Single()).PerformClick();

                // The length 03 counts 81 00 01.
                Assert.Contains("A5 5A 03 81 00 01", device.WaitForFrames("A5 5A"));
            }
        }

        [Fact]
        public void OpeningAPortThatIsGoneReportsTheErrorAndLeavesThePortClosed()
        {
            using (var dialogs = new DialogDismisser())
            using (var window = new MainWindow())
            {
                IPluginUnicViewAdSerialTerminal plugin = window;
                var statusChanged = false;
                plugin.PortStatusChanged += (sender, args) => statusChanged = true;
                using (var device = new DisplayDevice("gone"))
                {
                    plugin.UpdatePorts();
                    // The port is selected while the device is running and listed by UpdatePorts.
                    // The device is then disposed, so the path is gone by the time the port is
                    // opened.
                    Assert.True(plugin.SetCurrentPort(device.Port));
                }

                // The failed open must raise exactly one dialog titled Error, fire no
                // PortStatusChanged event and leave the button offering to open the port.
                Assert.False(plugin.OpenCurrentPort());
                Assert.Equal(new[] { "Error" }, dialogs.Seen);
                Assert.False(plugin.GetCurrentPortIsOpen());
                Assert.False(statusChanged);
                Assert.Equal("Open Port", window.Controls.Find("btnOpenClosePort", true).Single().Text);
            }
        }

        [Fact]
        public void BuiltProjectDownloadedFromTheDesignerArrivesWholeAndInOrder()
        {
            // Program.Main once the licence check has passed, with the plug-in in the Plugins folder
            // beside the executable, where 012's build puts it.
            typeof(Program).GetMethod("VerifyApplicationFolderStructure", BindingFlags.Static | BindingFlags.NonPublic).Invoke(null, null);
            // Copies the assembly holding MainWindow into the plug-ins folder, overwriting any
            // earlier copy.
            var pluginFile = typeof(MainWindow).Assembly.Location;
            Directory.CreateDirectory(GlobalApplicationVariables.PluginsApplicationFolder);
            File.Copy(pluginFile, Path.Combine(GlobalApplicationVariables.PluginsApplicationFolder, Path.GetFileName(pluginFile)), true);
            // High-quality pictures, which a J class C display takes as .bmp files.
            Dorrador.App.UnicView.AD.UnicViewAD.Properties.Settings.Default.CompileHighQualityJPEG = true;
            // A unique folder keeps the new project apart from earlier runs.
            var folder = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "download-" + Guid.NewGuid().ToString("N"))).FullName;
            using (var device = new DisplayDevice("download"))
            using (var dialogs = new DialogDismisser())
            using (var window = new MainDockingWindow())
            {
                // Sets the static instance before Show.
                Program.MainDockingWindowInstance = window;
                window.Show();
                // File > New Project for a J series display, a screen added in the tree, Compile All.
                window.BeginInvoke((Action)(() =>
                {
                    var dialog = Application.OpenForms.OfType<NewProjectWindow>().Single();
                    Field<TextBox>(dialog, "_textBoxName").Text = "Panel";
                    Field<TextBox>(dialog, "_textBoxDirectory").Text = folder;
                    Field<ComboBox>(dialog, "_comboBoxDisplay").SelectedIndex = 4;
                    dialog.DialogResult = DialogResult.OK;
                }));
                // The dialog-filling action was queued before this click because the click does
                // not return until the New Project window closes. The queued action runs from that
                // window's message loop, and setting DialogResult closes it.
                Field<ToolStripMenuItem>(window, "menuItemNewProject").PerformClick();
                Field<Button>(Field<object>(window, "_projectTreeWindow"), "btnAdd").PerformClick();
                Tool(window, "toolStripProject", "Compile All").PerformClick();
                // The project lives in a private static field, so it is read without an instance.
                var project = (Project)typeof(MainDockingWindow).GetField("_project", BindingFlags.Static | BindingFlags.NonPublic).GetValue(null);
                var output = Path.Combine(project.FolderProjectRoot, "Output");

                // The Serial toolbar: the port set and opened on the plug-in, then Download Files.
                var plugin = SerialTerminalPluginManager.SerialTerminalPluginInstance;
                Assert.True(plugin.SetCurrentPort(device.Port));
                Assert.True(plugin.OpenCurrentPort());
                Tool(window, "toolStripProjectPlugins", "Download Files").PerformClick();

                // CONFIG.txt goes first as register writes, then each library by its id and the
                // pictures; the QR code library is an empty placeholder, so no body follows its OK.
                var files = new[] { "lib13", "13Touch_Control_Config.bin", "lib14", "14Variable_Config.bin", "lib22", "22_Config.bin",
                    "lib0", "0_DefaultFont.hzk", "pic0", "0_DefaultBackgroundImage.bmp" };
                // Allows up to 1200 × 50 ms, about a minute, for all five files to arrive and for
                // the splash form to close.
                Assert.True(WaitFor(() => device.Files.Length == files.Length / 2 && WaitCircularForm.SplashClosed, 1200));
                // The array pairs the name each received file must end with and the output file it
                // must match byte for byte, in the path order that Files gives.
                for (var i = 0; i < files.Length / 2; i++)
                {
                    Assert.EndsWith(files[2 * i] + ".bin", device.Files[i]);
                    Assert.Equal(File.ReadAllBytes(Path.Combine(output, files[2 * i + 1])), File.ReadAllBytes(device.Files[i]));
                }
                // An empty prefix matches any line, so this returns as soon as anything has been
                // logged.
                var frames = device.WaitForFrames("");
                // One frame is sent for each CONFIG.txt line starting with R, so that count is the
                // index of the marker frame.
                Assert.Equal(File.ReadLines(Path.Combine(output, "CONFIG.txt")).Count(line => line.StartsWith("R")), Array.IndexOf(frames, "5A A5 03 80 1D 5A"));
                // After the marker, exactly these six frames must follow, in this order.
                Assert.Equal(new[] { "5A A5 03 8F 55 0C", "5A A5 03 8F 55 0D", "5A A5 03 8F 55 0E", "5A A5 03 8F 55 16", "5A A5 03 8F 55 00", "5A A5 06 80 F5 5A 00 00 00" },
                    frames.SkipWhile(frame => frame != "5A A5 03 80 1D 5A").Skip(1));
                Assert.Empty(dialogs.Seen);
                plugin.CloseCurrentPort();
            }
            Directory.Delete(folder, true);
        }

        /// <summary>
        /// Single throws if no item, or more than one, has the tooltip.
        /// </summary>
        private static ToolStripItem Tool(Form window, string toolStrip, string toolTip) =>
            Field<ToolStrip>(window, toolStrip).Items.Cast<ToolStripItem>().Single(item => item.ToolTipText == toolTip);

        /// <summary>
        /// Looks up instance fields only. A wrong name makes GetField return null, so GetValue then
        /// throws.
        /// </summary>
        private static T Field<T>(object owner, string name) =>
            (T)owner.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(owner);

        /// <summary>
        /// Selects and opens the device's port as the designer's Serial toolbar does, then shows
        /// the terminal.
        /// </summary>
        private static IPluginUnicViewAdSerialTerminal OpenOn(IPluginUnicViewAdSerialTerminal plugin, DisplayDevice device)
        {
            Assert.True(plugin.SetCurrentPort(device.Port));
            Assert.True(plugin.OpenCurrentPort());
            plugin.OpenPlugin();
            return plugin;
        }

        /// <summary>
        /// Returns the final check, so a condition that turns true during the last sleep still
        /// passes. The default 100 tries come to about 5 s.
        /// </summary>
        private static bool WaitFor(Func<bool> condition, int tries = 100)
        {
            for (var i = 0; i < tries && !condition(); i++)
            {
                // Lets queued UI messages, such as text updates and timer ticks, run while the
                // test holds the UI thread.
                Application.DoEvents();
                Thread.Sleep(50);
            }
            return condition();
        }

        /// <summary>
        /// Closes every modal dialog the code under test opens (as a user would press its button)
        /// and keeps their titles.
        /// </summary>
        private sealed class DialogDismisser : IDisposable
        {
            /// <summary>
            /// A Windows Forms timer ticks on the UI thread and only while messages are being
            /// pumped.
            /// </summary>
            private readonly System.Windows.Forms.Timer _timer = new System.Windows.Forms.Timer { Interval = 100 };
            public readonly List<string> Seen = new List<string>();

            public DialogDismisser()
            {
                _timer.Tick += (sender, args) =>
                {
                    // ToList takes a snapshot, because closing a form changes OpenForms during the
                    // loop.
                    foreach (var form in Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToList())
                    {
                        Seen.Add(form.Text);
                        form.Close();
                    }
                };
                _timer.Start();
            }

            public void Dispose() => _timer.Dispose();
        }

        /// <summary>
        /// The display stand-in (stubs/DisplayDevice) on a pseudo-terminal; disposing it unplugs it.
        /// </summary>
        private sealed class DisplayDevice : IDisposable
        {
            private readonly Process _socat;
            /// <summary>
            /// Each device gets its own folder for its log and received files.
            /// </summary>
            private readonly string _dir = Path.Combine(Path.GetTempPath(), "display-" + Guid.NewGuid().ToString("N"));
            public readonly string Port;

            public DisplayDevice(string name, string options = "")
            {
                // Adding the process id keeps port paths apart when several test runs are active.
                Port = "/dev/ttyUSB-" + name + Process.GetCurrentProcess().Id;
                var root = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory);
                while (!Directory.Exists(Path.Combine(root.FullName, "stubs", "DisplayDevice"))) root = root.Parent;
                var start = new ProcessStartInfo("sh", $"\"{Path.Combine(root.FullName, "stubs", "DisplayDevice", "start-device.sh")}\" \"{_dir}\" {Port} {options}")
                { UseShellExecute = false, RedirectStandardOutput = true };
                using (var script = Process.Start(start))
                {
                    // Reads all output before WaitForExit so that a full pipe cannot block the
                    // script.
                    var output = script.StandardOutput.ReadToEnd();
                    script.WaitForExit();
                    Assert.Equal(0, script.ExitCode);
                    // The script must print exactly one PID= line. That process is kept so Dispose
                    // can end it.
                    _socat = Process.GetProcessById(int.Parse(output.Split('\n').Single(l => l.StartsWith("PID=")).Substring(4)));
                }
            }

            /// <summary>The frames the display has received, once one starts with the given bytes.</summary>
            public string[] WaitForFrames(string start)
            {
                var log = Path.Combine(_dir, "frames.log");
                // Polls up to 50 times at 100 ms, about 5 s. On a timeout it returns whatever has
                // been logged, so the caller's assert shows that content.
                for (var i = 0; i < 50; i++)
                {
                    var frames = File.Exists(log) ? File.ReadAllLines(log) : new string[0];
                    if (frames.Any(f => f.StartsWith(start))) return frames;
                    Thread.Sleep(100);
                }
                return File.Exists(log) ? File.ReadAllLines(log) : new string[0];
            }

            /// <summary>
            /// File names are sorted, so their order depends on how the device names them.
            /// </summary>
            public string[] Files => Directory.GetFiles(_dir, "*.bin").OrderBy(f => f).ToArray();

            public void Dispose()
            {
                // kill sends its default termination signal. The second wait makes sure the
                // process has ended before cleanup.
                Process.Start("kill", _socat.Id.ToString()).WaitForExit();
                _socat.WaitForExit();
                // socat removes its link when it ends; a link left dangling would still be listed.
                if (Directory.GetFiles("/dev").Contains(Port)) File.Delete(Port);
                Directory.Delete(_dir, true);
            }
        }
    }
}
