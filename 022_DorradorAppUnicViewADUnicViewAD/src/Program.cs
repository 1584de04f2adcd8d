/*
 * Starts the desktop application: it sets up rendering, error hooks, the tray icon and UI culture,
 * checks the license behind a splash screen, then runs the main docking window and saves settings
 * on exit. License checking first reads the license stored on the machine and revalidates it
 * through the validator. When that fails it falls back to a serial-key wizard that can also
 * activate offline, and an accepted license is handed to RegistryManipulator.WriteRegistry. Once
 * licensed, an update check and a font-list load are started on background workers, required
 * folders and default files are created, and the main window runs. The static fields keep the
 * license, localization data and main window for use by the rest of the program.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Configuration;
using System.Diagnostics;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Runtime.ExceptionServices;
using System.Windows.Forms;
using Infralution.Localization;
using SerialKeyActivation.License;
using Dorrador.App.UnicView.AD.SerialKeyActivation.License;
using Dorrador.App.UnicView.AD.SerialKeyActivator;
using Dorrador.App.UnicView.AD.UnicViewAD.ExceptionHandler;
using Dorrador.App.UnicView.AD.UnicViewAD.InternetUpdates;
using Dorrador.App.UnicView.AD.UnicViewAD.Properties;
using Dorrador.App.UnicView.AD.UnicViewAD.ProjectFontResources;
using Dorrador.App.UnicView.AD.UnicViewAD.SerialKeyManager;
using Dorrador.App.UnicView.AD.UnicViewAD.SerialKeyManager.UnicViewLicensing;
using Dorrador.App.UnicView.AD.UnicViewAD.SystemConfigurationClasses;
using Dorrador.Lib.ControlLibrary1;
using Dorrador.Lib.Forms;

namespace Dorrador.App.UnicView.AD.UnicViewAD
{
    internal static class Program
    {
        /// <summary>
        /// Built from the saved Culture setting when the class is first used;
        /// SavePersistentSettings writes the current UI culture name back on exit, so it is read
        /// here on the next start.
        /// </summary>
        private static readonly CultureInfo CultureOverride = new CultureInfo(Settings.Default.Culture);

        private static SplashScreen _splashScreen;
        /// <summary>
        /// Assigned in Main before the first UpdateLicense call; while it is null UpdateLicense
        /// returns false without doing anything.
        /// </summary>
        private static ILicenseValidator _licenseValidator;
        internal static LocalizationInfo LocalizationInfo;
        internal static MainDockingWindow MainDockingWindowInstance;

        /// <summary>
        /// Threshold for the renewal warning in UpdateLicense: the warning appears when fewer than
        /// 30 whole days remain.
        /// </summary>
        private const int ExpirationWarningDaysLeft = 30;

        internal static ILicense License { get; private set; }
        internal static string PLACEHOLDER_FIRMWARE_VERSION = "10.0";
        internal static string PLACEHOLDER_MODBUS_TYPE = "None";

        internal static readonly List<DisplayInformation> DisplayInformationList = new List<DisplayInformation>
        {
            new DisplayInformation("V", "P", Size.Empty),
            new DisplayInformation("V", "I", Size.Empty),
            new DisplayInformation("V", "C", Size.Empty),
            new DisplayInformation("V", "L", Size.Empty),
            new DisplayInformation("J", "P", Size.Empty),
            new DisplayInformation("J", "I", Size.Empty),
            new DisplayInformation("J", "C", Size.Empty),
            new DisplayInformation("J", "L", Size.Empty),
        };

        /// <summary>
        /// Sixteen sizes; the last eight repeat the first eight, in the same order, with the two
        /// numbers swapped.
        /// </summary>
        internal static readonly List<ResolutionSize> ResolutionSizes = new List<ResolutionSize>
        {
            new ResolutionSize(320, 240),
            new ResolutionSize(320, 480),
            new ResolutionSize(480, 272),
            new ResolutionSize(640, 480),
            new ResolutionSize(800, 480),
            new ResolutionSize(800, 600),
            new ResolutionSize(1024, 600),
            new ResolutionSize(1024, 768),
            new ResolutionSize(240, 320),
            new ResolutionSize(480, 320),
            new ResolutionSize(272, 480),
            new ResolutionSize(480, 640),
            new ResolutionSize(480, 800),
            new ResolutionSize(600, 800),
            new ResolutionSize(600, 1024),
            new ResolutionSize(768, 1024),
        };

        /// <summary>
        /// Windows Forms needs a single-threaded apartment on the UI thread, which this attribute
        /// gives Main.
        /// </summary>
        [STAThread]
        private static void Main()
        {
            // Must run before any form exists: SetCompatibleTextRenderingDefault throws once a
            // window has been created, and the splash screen is the first window.
            InitializeApplication();

            _splashScreen = new SplashScreen(Application.ProductVersion);
            _splashScreen.Show();

            _splashScreen.SetText("Checking license");

            _licenseValidator = new UnicViewLicensingSystemValidator();

            // Reads the stored license, revalidating it or running the serial-key wizard; License
            // stays null if the user cancels the wizard.
            UpdateLicense(getExistingLicense: true);

            // A null License, from a cancelled wizard or a validator that returned nothing, is
            // treated like a blocked one and ends the program.
            if (License?.IsBlocked ?? true)
            {
                Trace.WriteLine($"Exiting Application. No valid License found.");
                PrepareApplicationExit();
                return;
            }

            // License is non-null here; an expired license still passes when it is a developer
            // license.
            if ((License?.IsExpired ?? true) && !License.IsDeveloper())
            {
                Trace.WriteLine("Exiting Application. License expired.");
                PrepareApplicationExit();
                return;
            }

            Logger.WriteToDebugLogFileAsync("Starting UnicView AD", true);

            _splashScreen.SetText("License OK, updating resources");

            // Both calls only start background workers and return at once, so the splash closes
            // and the main window opens without waiting for them.
            UpdateViaInternet();

            InitializeFontResources();

            _splashScreen.SetText("Verifying application integrity");
            VerifyApplicationFolderStructure();

            _splashScreen?.Close();
            _splashScreen = null;

            // Application.Run blocks until the main window closes; the exit routine then saves
            // settings and removes the tray icon.
            MainDockingWindowInstance = new MainDockingWindow();
            Application.Run(MainDockingWindowInstance);

            PrepareApplicationExit();
        }

        /// <summary>
        /// With getExistingLicense true it starts from the license stored on the machine, otherwise
        /// straight from the serial-key wizard. It returns false when no license came back, leaving
        /// License unchanged. Otherwise it stores the license and returns true, even for an expired
        /// one, so callers must check IsExpired themselves.
        /// </summary>
        internal static bool UpdateLicense(bool getExistingLicense)
        {
            if (_licenseValidator == null) return false;

            var license = getExistingLicense
                 ? ValidateExistingLicense(_licenseValidator)
                 : ValidateNewLicense(_licenseValidator);

            if (license == null) return false;

            // Developer licenses skip both the expiry message and the days-left warning.
            if (license.IsDeveloper())
            {
                License = license;
                LocalizationInfo = _licenseValidator.GetLocalizationInfo(License?.SerialKey);
                return true;
            }

            // An expired license is stored after the warning, and LocalizationInfo is not read
            // from it.
            if (license.IsExpired)
            {
                MessageBox.Show("YOUR LICENSE IS EXPIRED." +
                                "\n\nPlease contact our sales representative to renew.",
                    "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);

                License = license;
                return true;
            }

            // TimeSpan.Days truncates: an expiry 10.9 days away gives 10, which is under 30, so
            // the message says 10 DAYS.
            var leftDays = (int)(license.Expires - DateTime.Now).Days;

            if (leftDays < ExpirationWarningDaysLeft)
            {
                MessageBox.Show($"YOUR LICENSE WILL EXPIRE IN {leftDays} DAYS.\n\n" +
                                "Please contact our sales representative to renew.",
                    "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }

            License = license;
            LocalizationInfo = _licenseValidator.GetLocalizationInfo(License?.SerialKey);

            return true;
        }

        /// <summary>
        /// Exception handlers are attached before the tray icon, culture and form defaults are set,
        /// so failures in those later steps already reach ErrorCatcher.
        /// </summary>
        private static void InitializeApplication()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            AppDomain.CurrentDomain.UnhandledException += ErrorCatcher.UnhandledExceptionHandler;
            Application.ThreadException += ErrorCatcher.ThreadExceptionHandler;

            // The icon stays in the tray for the whole run; PrepareApplicationExit disposes it.
            TaskBarNotification.NotifyIcon = new NotifyIcon
            {
                Icon = Icons.UnicViewAD_1_13_0,
                Visible = true
            };

            if (CultureOverride != null)
            {
                CultureManager.ApplicationUICulture = CultureOverride;
            }

            // A blank Culture setting replaces the override with the culture of the installed
            // Windows UI.
            if (String.IsNullOrWhiteSpace(Settings.Default.Culture))
            {
                CultureManager.ApplicationUICulture = CultureInfo.InstalledUICulture;
            }

            // Static defaults on BaseForm, set once here before the splash screen or any other
            // form is built.
            BaseForm.OverridingFont = GlobalApplicationVariables.DefaultApplicationFont;
            BaseForm.OverridingIcon = Icons.UnicViewAD_1_13_0;
        }

        /// <summary>
        /// Used on both early license exits and after the main window closes; on the early paths
        /// the splash is still open, so it is closed here first.
        /// </summary>
        private static void PrepareApplicationExit()
        {
            if (_splashScreen != null)
            {
                _splashScreen.Close();
                _splashScreen = null;
            }

            SavePersistentSettings();

            TaskBarNotification.NotifyIcon.Dispose();

            Logger.WriteToDebugLogFile("Stopping UnicView AD", true);
            Application.Exit();
        }

        private static ILicense ValidateNewLicense(ILicenseValidator licenseValidator)
        {
            return LaunchLicenseValidationWizard(licenseValidator);
        }

        private static ILicense ValidateExistingLicense(ILicenseValidator licenseValidator)
        {
            ILicense localLicense = null;

            // Any exception is swallowed, so an unreadable stored license is handled exactly like
            // a missing one and the wizard opens.
            try
            {
                localLicense = licenseValidator.GetLicenseInfoOnMachine();
            }
            catch
            {
                // ignored
            }

            if (localLicense == null)
            {
                return LaunchLicenseValidationWizard(licenseValidator);
            }

            ILicense validatedLicense;
            // With the server unreachable the locally stored license is returned unchanged, which
            // lets the program start without a connection.
            try
            {
                validatedLicense = licenseValidator.Validate(localLicense.SerialKey);
            }
            catch (ServerUnreacheableException)
            {
                return localLicense;
            }

            // A null answer from the validator also keeps the local copy.
            if (validatedLicense == null)
            {
                return localLicense;
            }

            // A blocked result, or an expired one that is not a developer license, sends the user
            // to the wizard for a new key.
            if (validatedLicense.IsBlocked)
            {
                return LaunchLicenseValidationWizard(licenseValidator);
            }

            if (validatedLicense.IsExpired && !validatedLicense.IsDeveloper())
            {
                MessageBox.Show("YOUR LICENSE IS EXPIRED." +
                                "\n\nPlease contact our sales representative to renew.",
                    "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);

                return LaunchLicenseValidationWizard(licenseValidator);
            }

            return validatedLicense;
        }

        /// <summary>
        /// Shows the serial-key window again and again until a key yields a license that is neither
        /// blocked nor expired, developer licenses excepted from the expiry rule. Closing the
        /// window with anything but OK returns null. Only a license that leaves the loop is written
        /// by RegistryManipulator and announced as accepted.
        /// </summary>
        private static ILicense LaunchLicenseValidationWizard(ILicenseValidator licenseValidator)
        {
            ILicense license;

            while (true)
            {
                using (var serialKeyInput = new SubmitSerialKeyWindow())
                {
                    if (serialKeyInput.ShowDialog() != DialogResult.OK)
                    {
                        return null;
                    }

                    try
                    {
                        license = licenseValidator.Validate(serialKeyInput.SerialKey);
                    }
                    catch (ServerUnreacheableException)
                    {
                        // OK starts offline activation; every other result returns null and ends
                        // the wizard.
                        var dialogResult = MessageBox.Show(
                            "The server couldn't be accessed." + Environment.NewLine + Environment.NewLine +
                            "Please verify your Internet connection and try again later, or use an offline License file." + Environment.NewLine + Environment.NewLine +
                            "Click \"OK\" to start offline licensing, or \"Cancel\" to abort.",
                            "Error", MessageBoxButtons.OKCancel, MessageBoxIcon.Error);

                        switch (dialogResult)
                        {
                            case DialogResult.None:
                                return null;
                            case DialogResult.OK:

                                // The machine code is passed to the activator window and also
                                // stored on the resulting license.
                                var machineCode = UnicViewLicensingSystem.GetMachineCode();

                                var activator = new UnicViewADSerialKeyActivator(machineCode);
                                activator.ShowDialog();

                                var receivedInfo = activator.LicenseInfo;

                                // A missing result, or a license type equal to the enum's default
                                // value, counts as an invalid file.
                                if (receivedInfo == null || receivedInfo.LicenseType == default(global::SerialKeyActivation.License.LicenseTypes))
                                {
                                    MessageBox.Show(
                                        "Invalid License File.",
                                        "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);

                                    return null;
                                }

                                // The offline license expires at DateTime.MaxValue, so the expiry
                                // checks below and at startup never reject it; it carries an empty
                                // feature list.
                                license = new SerialKeyManager.License
                                {
                                    SerialKey = receivedInfo.SerialKey,
                                    IsBlocked = false,
                                    Expires = DateTime.MaxValue,
                                    LicenseFeatures = new List<LicenseFeatures>(),
                                    MachineCode = machineCode,
                                };

                                // Leaves only the switch; the offline license then goes through
                                // the same blocked and expiry checks as an online one.
                                break;

                            case DialogResult.Cancel:
                                return null;
                            case DialogResult.Abort:
                                return null;
                            case DialogResult.Retry:
                                return null;
                            case DialogResult.Ignore:
                                return null;
                            case DialogResult.Yes:
                                return null;
                            case DialogResult.No:
                                return null;
                            default:
                                return null;
                        }
                    }
                }

                // Null means the validator returned nothing; the serial-key window is shown again
                // instead of giving up.
                if ((license == null) || license.IsBlocked)
                {
                    MessageBox.Show("Invalid Serial Key. Please input a valid code.",
                        "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    continue;
                }

                if (license.IsExpired && !license.IsDeveloper())
                {
                    MessageBox.Show("YOUR LICENSE IS EXPIRED." +
                                    "\n\nPlease contact our sales representative to renew.",
                        "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    continue;
                }

                // Reached only with a non-null license that is not blocked, and not expired unless
                // it is a developer license.
                break;
            }

            RegistryManipulator.WriteRegistry(license);
            MessageBox.Show("Serial Key accepted." +
                            Environment.NewLine + Application.ProductName + " is now licensed!",
                "Success", MessageBoxButtons.OK, MessageBoxIcon.Information);

            return license;
        }

        /// <summary>
        /// Runs SoftwareInfo.UpdateInfo on a worker thread and handles the outcome in
        /// UpdateViaInternetCompleted; this method returns immediately and the worker cannot be
        /// cancelled.
        /// </summary>
        private static void UpdateViaInternet()
        {
            var bw = new BackgroundWorker
            {
                WorkerReportsProgress = false,
                WorkerSupportsCancellation = false,
            };

            bw.DoWork +=
                (sender, args) =>
                {
                    UpdateViaInternetDoWork(args);
                };

            bw.RunWorkerCompleted +=
                (sender, args) =>
                {
                    UpdateViaInternetCompleted(args);
                };

            bw.RunWorkerAsync();
        }

        /// <summary>
        /// On an exception the result is set and the exception rethrown; BackgroundWorker catches
        /// it and passes it to the completed handler as args.Error.
        /// </summary>
        private static void UpdateViaInternetDoWork(DoWorkEventArgs args)
        {
            SoftwareInfo.UpdateResults result;
            try
            {
                result = SoftwareInfo.UpdateInfo();
            }
            catch (Exception)
            {
                args.Result = SoftwareInfo.UpdateResults.GeneralFailure;
                throw;
            }
            args.Result = result;
        }

        /// <summary>
        /// Logs the event arguments first. A null args, an Error or a null Result each show an
        /// error and then throw. Otherwise each flag in the combined result is checked on its own,
        /// so one update can produce several messages.
        /// </summary>
        private static void UpdateViaInternetCompleted(RunWorkerCompletedEventArgs args)
        {
            Logger.WriteToDebugLogFile($"args: {args}", false);
            Logger.WriteToDebugLogFile($"args.Result: {args?.Result}", false);
            Logger.WriteToDebugLogFile($"args.Error: {args?.Error}", false);

            if (args == null)
            {
                MainDockingWindowInstance.ShowMessage("Some error occurred " +
                                                      "while updating application files (args == null)." +
                                                      "\n\nPlease contact Technical Support and provide error log file.",
                    "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);

                throw new Exception("UpdateViaInternetCompleted(RunWorkerCompletedEventArgs args), args == null");
            }

            if (args.Error != null)
            {
                Logger.WriteToDebugLogFile($"args.Error: {args.Error}", false);

                MainDockingWindowInstance.ShowMessage("Some error occurred " +
                                                      "while updating application files (args.Error != null)." +
                                                      "\n\nPlease contact Technical Support and provide error log file.",
                    "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);

                // ExceptionDispatchInfo rethrows the worker's exception with its original stack
                // trace instead of starting a new one.
                ExceptionDispatchInfo.Capture(args.Error).Throw();
                return;
            }
            if (args.Result == null)
            {
                MainDockingWindowInstance.ShowMessage("Some error occurred " +
                                                      "while updating application files (args.Result == null)." +
                                                      "\n\nPlease contact Technical Support and provide error log file.",
                    "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);

                throw new Exception("UpdateViaInternetCompleted(RunWorkerCompletedEventArgs args), args == null");
            }

            // The result is a flags value, so HasFlag tests each bit separately: CorruptFiles
            // together with NoConnection shows both the error box and the tray warning.
            var updateResult = (SoftwareInfo.UpdateResults)args.Result;
            Logger.WriteToDebugLogFile($"updateResult: {updateResult}", false);

            if (updateResult.HasFlag(SoftwareInfo.UpdateResults.CorruptFiles))
            {
                MainDockingWindowInstance.ShowMessage("Some information files are corrupt or missing," +
                                                      " and unexpected behaviour may be observed." +
                                                      "\n\nPlease connect to the internet and re-start the application in order to restore the files.",
                    "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            if (updateResult.HasFlag(SoftwareInfo.UpdateResults.NoConnection))
            {
                TaskBarNotification.ShowWarning("Server unavailable or unreachable.\nPlease check your internet connection.",
                    "UnicView AD Server Unreachable");
            }

            // Without the Success flag, the running version is recorded as the latest known
            // version.
            if (!updateResult.HasFlag(SoftwareInfo.UpdateResults.Success))
            {
                SoftwareInfo.LatestSoftwareVersionInfo.Version = Application.ProductVersion;
            }

            if (updateResult.HasFlag(SoftwareInfo.UpdateResults.OpenFiles))
            {
                MainDockingWindowInstance.ShowMessage("Couldn't update one or more documents. Please close all open documentation files and restart the application to try again.",
                    "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }


        }

        /// <summary>
        /// Runs FontListBox's static initializer on a worker thread, and startup does not wait for
        /// it; when it finishes, ProjectFontResourcesViewer.IsFontListBoxInitilized is set.
        /// </summary>
        private static void InitializeFontResources()
        {
            var bw = new BackgroundWorker
            {
                WorkerReportsProgress = false,
                WorkerSupportsCancellation = false,
            };

            bw.DoWork +=
                (sender, args) =>
                {
                    var type = typeof(FontListBox);
                    // TypeInitializer is the type's static constructor; invoking it with a null
                    // target and null arguments runs it directly.
                    type.TypeInitializer.Invoke(null, null);
                };

            bw.RunWorkerCompleted +=
                (sender, args) =>
                {
                    ProjectFontResourcesViewer.IsFontListBoxInitilized = true;
                };

            bw.RunWorkerAsync();
        }

        /// <summary>
        /// Creates any missing application folders, then writes each default file that does not
        /// exist yet; existing files are left untouched, so their content is kept.
        /// </summary>
        private static void VerifyApplicationFolderStructure()
        {
            // Path.Combine with a single argument returns that path unchanged.
            var applicationFolders = new[]
            {
                Path.Combine(GlobalApplicationVariables.DownloadedFilesApplicationFolder),
                Path.Combine(GlobalApplicationVariables.ResourcesApplicationFolder),
                Path.Combine(GlobalApplicationVariables.LogApplicationFolder),
                Path.Combine(GlobalApplicationVariables.ScreenShotApplicationFolder),
            };

            // Folders are created first, so any default file whose path lies inside one of them
            // can be written below.
            foreach (var folder in applicationFolders.Where(folder => !Directory.Exists(folder)))
            {
                Directory.CreateDirectory(folder);
            }

            // The default resources a new project starts from (blank placeholders in this build).
            var defaultFiles = new[]
            {
                Tuple.Create(GlobalApplicationVariables.DefaultBackgroundImagePath, Images.DefaultBackgroundImage),
                Tuple.Create(GlobalApplicationVariables.DefaultIconePath, Images.DefaultBackgroundImage),
                Tuple.Create(GlobalApplicationVariables.DefaultFontPath, new byte[4096]),
                Tuple.Create(GlobalApplicationVariables.QrCodeLibraryPath, new byte[0]),
            };
            foreach (var defaultFile in defaultFiles.Where(file => !File.Exists(file.Item1)))
            {
                File.WriteAllBytes(defaultFile.Item1, defaultFile.Item2);
            }
        }

        /// <summary>
        /// Copies the current UI culture name into the settings, then saves every setting, which
        /// Main's CultureOverride reads on the next start.
        /// </summary>
        private static void SavePersistentSettings()
        {
            Settings.Default.Culture = CultureManager.ApplicationUICulture.Name;
            // Mono writes a setting that was never set as an empty value; set, each is written as it stands.
            foreach (SettingsProperty property in Settings.Default.Properties)
                Settings.Default[property.Name] = Settings.Default[property.Name];
            Settings.Default.Save();
        }
    }
}
