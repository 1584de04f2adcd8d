/*
 * Shows the application's current activity in a status strip. SetStatus maps each Statuses value
 * to a fixed label text, showing the progress bar for the in-progress states (saving, loading,
 * backup saving, compiling) and hiding it for the finished and ready states. The label and
 * progress bar are supplied by the caller and kept for the object's lifetime.
 */
using System.Windows.Forms;

namespace Dorrador.App.UnicView.AD.UnicViewAD.StatusReporting
{
    /// <summary>
    ///  Informs the main user interface that user data is saving.
    /// </summary>
    class ToolStripStatus
    {
        #region Members

        private readonly ToolStripStatusLabel _toolStripStatusLabel;
        private readonly ToolStripProgressBar _toolStripProgressBar;

        #endregion

        #region Constructors

        public ToolStripStatus(
            ToolStripStatusLabel toolStripStatusLabel,
            ToolStripProgressBar toolStripProgressBar)
        {
            this._toolStripStatusLabel = toolStripStatusLabel;
            this._toolStripProgressBar = toolStripProgressBar;
        }

        #endregion

        #region Methods

        /// <summary>
        /// Each call overwrites both the label text and the progress bar's visibility, so the last
        /// status set is the one that stays on screen. For example, Compiling followed by Compiled
        /// leaves "Compiled" with the bar hidden.
        /// </summary>
        public void SetStatus(Statuses status)
        {
            switch (status)
            {
                case Statuses.Saving:
                    this._toolStripStatusLabel.Text = "Saving...";
                    this._toolStripProgressBar.Visible = true;
                    break;

                case Statuses.Saved:
                    this._toolStripStatusLabel.Text = "Saved";
                    this._toolStripProgressBar.Visible = false;
                    break;

                case Statuses.Loading:
                    this._toolStripStatusLabel.Text = "Loading...";
                    this._toolStripProgressBar.Visible = true;
                    break;

                case Statuses.Loaded:
                    this._toolStripStatusLabel.Text = "Loaded";
                    this._toolStripProgressBar.Visible = false;
                    break;

                case Statuses.BackupSaving:
                    this._toolStripStatusLabel.Text = "Saving backup...";
                    this._toolStripProgressBar.Visible = true;
                    break;

                case Statuses.BackupSaved:
                    this._toolStripStatusLabel.Text = "Backup saved";
                    this._toolStripProgressBar.Visible = false;
                    break;

                case Statuses.Compiling:
                    this._toolStripStatusLabel.Text = "Compiling...";
                    this._toolStripProgressBar.Visible = true;
                    break;

                case Statuses.Compiled:
                    this._toolStripStatusLabel.Text = "Compiled";
                    this._toolStripProgressBar.Visible = false;
                    break;

                case Statuses.Ready:
                    this._toolStripStatusLabel.Text = "Ready";
                    this._toolStripProgressBar.Visible = false;
                    break;

                // A value outside the enum, such as a cast integer, is shown as Ready.
                default:
                    this._toolStripStatusLabel.Text = "Ready";
                    this._toolStripProgressBar.Visible = false;
                    break;
            }
        }
        #endregion

        #region Enums

        /// <summary>
        /// The members come in pairs of an in-progress state and its finished state, ending with
        /// Ready, and SetStatus has a case for each of them.
        /// </summary>
        public enum Statuses
        {
            Saving,
            Saved,
            Loading,
            Loaded,
            BackupSaving,
            BackupSaved,
            Compiling,
            Compiled,
            Ready
        }
        #endregion
    }
}
