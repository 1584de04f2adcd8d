/*
 * Shows a fixed-size, centred start-up window with no control box or taskbar entry. The caller
 * builds it with a version string, then calls SetText for each start-up step to replace the status
 * line below the product name.
 */
using System.Drawing;
using System.Windows.Forms;

namespace Dorrador.App.UnicView.AD.UnicViewAD
{
    /// <summary>
    /// Start-up window: product name, version and the current start-up step.
    /// </summary>
    internal class SplashScreen : Form
    {
        private readonly Label _statusLabel;

        public SplashScreen(string version)
        {
            FormBorderStyle = FormBorderStyle.FixedSingle;
            ControlBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterScreen;
            ClientSize = new Size(360, 120);
            BackColor = Color.White;

            Controls.Add(new Label
            {
                Text = Application.ProductName + "  " + version,
                Font = new Font(FontFamily.GenericSansSerif, 14f, FontStyle.Bold),
                Location = new Point(16, 24),
                AutoSize = true
            });
            // The status line has a fixed 328 by 20 pixel size, so longer text does not widen it.
            _statusLabel = new Label { Location = new Point(16, 80), Size = new Size(328, 20) };
            Controls.Add(_statusLabel);
        }

        public void SetText(string text)
        {
            _statusLabel.Text = text;
            // Refresh repaints at once, so the new step shows even while start-up work keeps the
            // UI thread busy.
            Refresh();
        }
    }
}
