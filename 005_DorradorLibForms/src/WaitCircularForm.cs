using System;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;

namespace Dorrador.Lib.Forms
{
    /// <summary>
    /// A "please wait" splash with a status line. It runs on its own thread, so it keeps painting
    /// while the caller's thread does the long work; all members are static.
    /// </summary>
    public class WaitCircularForm : Form
    {
        private static readonly object Sync = new object();
        private static WaitCircularForm _instance;
        private static volatile bool _splashClosed = true;
        private static string _status = string.Empty;

        public static string WindowName { get; set; } = "Please wait...";

        /// <summary>Lets the user close the splash from its title bar.</summary>
        public static bool ShowCancel { get; set; }

        /// <summary>Milliseconds between the opacity steps of the fade in and out; 0 shows and
        /// closes at once.</summary>
        public static int FadeInOutTime { get; set; }

        /// <summary>Close at once, without the fade out.</summary>
        public static bool ForceClose { get; set; }

        /// <summary>False from ShowSplashScreen until the splash window has closed.</summary>
        public static bool SplashClosed => _splashClosed;

        private readonly Label _lblStatus;
        private readonly System.Windows.Forms.Timer _fadeTimer;
        private bool _fadingOut;

        private WaitCircularForm(Rectangle? ownerBounds)
        {
            Text = WindowName;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            ControlBox = ShowCancel;
            ShowInTaskbar = false;
            TopMost = true;
            ClientSize = new Size(300, 70);

            _lblStatus = new Label { Dock = DockStyle.Fill, TextAlign = ContentAlignment.MiddleCenter, Text = _status };
            var progressBar = new ProgressBar { Dock = DockStyle.Bottom, Style = ProgressBarStyle.Marquee, Height = 16 };
            Controls.Add(_lblStatus);
            Controls.Add(progressBar);

            if (ownerBounds.HasValue)
            {
                StartPosition = FormStartPosition.Manual;
                var bounds = ownerBounds.Value;
                Location = new Point(bounds.X + (bounds.Width - Width) / 2, bounds.Y + (bounds.Height - Height) / 2);
            }
            else
            {
                StartPosition = FormStartPosition.CenterScreen;
            }

            _fadeTimer = new System.Windows.Forms.Timer { Interval = Math.Max(1, FadeInOutTime) };
            _fadeTimer.Tick += (sender, args) =>
            {
                Opacity = Math.Max(0, Math.Min(1, Opacity + (_fadingOut ? -0.1 : 0.1)));
                if (_fadingOut && Opacity <= 0) { _fadeTimer.Stop(); Close(); }
                else if (!_fadingOut && Opacity >= 1) { _fadeTimer.Stop(); }
            };
            if (FadeInOutTime > 0)
            {
                Opacity = 0;
                Shown += (sender, args) => _fadeTimer.Start();
            }
        }

        public static void ShowSplashScreen(Form owner)
        {
            Rectangle? ownerBounds = null;
            try
            {
                if (owner != null && !owner.IsDisposed) { ownerBounds = owner.Bounds; }
            }
            catch (InvalidOperationException)
            {
                // The owner belongs to another thread; the splash is centred on the screen.
            }

            lock (Sync)
            {
                if (_instance != null) { return; }

                _splashClosed = false;
                _status = string.Empty;
                using (var shown = new ManualResetEventSlim())
                {
                    var thread = new Thread(() =>
                    {
                        var form = new WaitCircularForm(ownerBounds);
                        form.Shown += (sender, args) => shown.Set();
                        form.FormClosed += (sender, args) =>
                        {
                            lock (Sync)
                            {
                                if (_instance == form) { _instance = null; }
                                // A splash opened again after CloseForm keeps the flag false.
                                if (_instance == null) { _splashClosed = true; }
                            }
                        };
                        _instance = form;
                        Application.Run(form);
                    }) { IsBackground = true };
                    thread.SetApartmentState(ApartmentState.STA);
                    thread.Start();
                    // Waiting for the window keeps a SetStatus or CloseForm right after this call
                    // from being lost.
                    shown.Wait(TimeSpan.FromSeconds(5));
                }
            }
        }

        public static void SetStatus(string status)
        {
            _status = status ?? string.Empty;
            var form = _instance;
            if (form == null || !form.IsHandleCreated) { return; }
            form.BeginInvoke((MethodInvoker)(() => form._lblStatus.Text = _status));
        }

        public static void CloseForm()
        {
            WaitCircularForm form;
            lock (Sync)
            {
                form = _instance;
                // Released at once, so a ShowSplashScreen right after this opens a new splash.
                _instance = null;
            }

            if (form == null || !form.IsHandleCreated) { return; }
            form.BeginInvoke((MethodInvoker)(() =>
            {
                if (ForceClose || FadeInOutTime <= 0)
                {
                    form.Close();
                    return;
                }

                form._fadingOut = true;
                form._fadeTimer.Start();
            }));
        }
    }
}
