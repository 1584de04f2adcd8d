using System;
using System.Linq;
using System.Windows.Forms;

namespace Dorrador.Lib.Forms
{
    /// <summary>
    /// A dialog with a strip of OK/Cancel buttons docked at its bottom. Derived forms add their
    /// content at child index 0, so it fills the space above the strip.
    /// </summary>
    public class ToolForm : BaseForm
    {
        public enum DialogControls
        {
            Ok,
            Cancel
        }

        protected Button btnOk;
        protected Button btnCancel;
        private readonly FlowLayoutPanel _dialogControlsPanel;

        public ToolForm()
        {
            btnOk = new Button { Name = "btnOk", Text = "OK", DialogResult = DialogResult.OK };
            btnCancel = new Button { Name = "btnCancel", Text = "Cancel", DialogResult = DialogResult.Cancel };

            _dialogControlsPanel = new FlowLayoutPanel
            {
                Dock = DockStyle.Bottom,
                FlowDirection = FlowDirection.RightToLeft,
                Height = btnOk.Height + 12,
                Padding = new Padding(3)
            };
            Controls.Add(_dialogControlsPanel);

            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
        }

        /// <summary>
        /// An auto-sized dialog sizes to its content, which is not docked: a bottom margin as
        /// high as the button strip keeps the strip from covering it.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            if (AutoSize && _dialogControlsPanel.Visible)
            {
                foreach (Control control in Controls)
                {
                    if (control != _dialogControlsPanel && control.Dock == DockStyle.None)
                    {
                        var margin = control.Margin;
                        control.Margin = new Padding(margin.Left, margin.Top, margin.Right, margin.Bottom + _dialogControlsPanel.Height);
                    }
                }
            }

            base.OnLoad(e);
        }

        /// <summary>
        /// Shows only the given buttons, left to right in the order given; with none the strip is
        /// hidden.
        /// </summary>
        public void ShowDialogControls(params DialogControls[] dialogControls)
        {
            var shown = (dialogControls ?? new DialogControls[0]).Distinct()
                .Select(dialogControl => dialogControl == DialogControls.Ok ? btnOk : btnCancel).ToList();

            _dialogControlsPanel.Controls.Clear();
            // The strip flows right to left, so the last button given is added first.
            foreach (var button in Enumerable.Reverse(shown))
            {
                _dialogControlsPanel.Controls.Add(button);
            }

            btnOk.Visible = shown.Contains(btnOk);
            btnCancel.Visible = shown.Contains(btnCancel);
            _dialogControlsPanel.Visible = shown.Count > 0;
        }
    }
}
