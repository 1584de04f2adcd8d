/*
 * Builds a start page in code from an image, two buttons and a status label, stacked top-down in a
 * scrolling flow panel. Clicks on the two buttons are forwarded as NewProjectClick and
 * OpenProjectClick. The Image, ButtonSize and StatusText properties pass straight through to the
 * inner controls.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Dorrador.Lib.ControlLibrary1
{
    /// <summary>
    /// The start page shown while no project is open: an image, "New Project" and "Open Project"
    /// buttons, and a status line (the version).
    /// </summary>
    public class WelcomeButtons : UserControl
    {
        private readonly PictureBox _pictureBox;
        private readonly Button _btnNewProject;
        private readonly Button _btnOpenProject;
        private readonly Label _lblStatus;

        public event EventHandler NewProjectClick;
        public event EventHandler OpenProjectClick;

        public Image Image
        {
            get => _pictureBox.Image;
            set => _pictureBox.Image = value;
        }

        public Size ButtonSize
        {
            get => _btnNewProject.Size;
            // This sets both buttons, so they stay the same size; the getter reads the New Project
            // button.
            set
            {
                _btnNewProject.Size = value;
                _btnOpenProject.Size = value;
            }
        }

        public string StatusText
        {
            get => _lblStatus.Text;
            set => _lblStatus.Text = value;
        }

        public WelcomeButtons()
        {
            // AutoSize makes the picture box take the image's size, which pushes the buttons down
            // by that height.
            _pictureBox = new PictureBox { SizeMode = PictureBoxSizeMode.AutoSize };
            _btnNewProject = new Button { Text = "New Project", UseVisualStyleBackColor = true };
            _btnOpenProject = new Button { Text = "Open Project", UseVisualStyleBackColor = true };
            _lblStatus = new Label { AutoSize = true };
            // Re-raised with this control as sender, so handlers never see the inner button.
            _btnNewProject.Click += (sender, args) => NewProjectClick?.Invoke(this, args);
            _btnOpenProject.Click += (sender, args) => OpenProjectClick?.Invoke(this, args);

            // WrapContents false keeps everything in one column, and AutoScroll adds a scroll bar
            // when the contents do not fit.
            var flowLayoutPanel = new FlowLayoutPanel
            {
                Dock = DockStyle.Fill,
                FlowDirection = FlowDirection.TopDown,
                WrapContents = false,
                AutoScroll = true
            };
            // The order of this array is the top-to-bottom order on screen.
            flowLayoutPanel.Controls.AddRange(new Control[] { _pictureBox, _btnNewProject, _btnOpenProject, _lblStatus });
            Controls.Add(flowLayoutPanel);
        }
    }
}
