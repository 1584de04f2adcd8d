/*
 * Undoable canvas resize: the constructor snapshots the window's current resolution, Execute
 * resizes to the new size, and Undo resizes back to the snapshot. The file also holds an
 * event-args type that carries a SystemConfiguration to event handlers.
 */
using DrawingSize = System.Drawing.Size;

namespace Dorrador.App.UnicView.AD.UnicViewAD.CommandPattern
{
    [ExecutableCommand]
    [UndoableCommand]
    [RedoableCommand]
    class ChangeResolutionCommand : ICommand
    {
        private readonly CanvasWindow _canvasWindow;
        private readonly DrawingSize _newResolution;
        private readonly DrawingSize _previousResolution;

        #region ICommand Properties

        public short PicId { get; set; }

        public void Execute()
        {
            _canvasWindow.ResizeCanvas(_newResolution);
        }

        public void Undo()
        {
            _canvasWindow.ResizeCanvas(_previousResolution);
        }

        public string ToFriendlyString()
        {
            // For an 800 by 480 target this reads Change Resolution to (800,480).
            return "Change Resolution to (" + _newResolution.Width + "," + _newResolution.Height + ")";
        }

        #endregion

        public ChangeResolutionCommand(CanvasWindow canvasWindow, DrawingSize newResolution, short picId)
        {
            _canvasWindow = canvasWindow;
            _newResolution = newResolution;
            // Size is a struct, so this keeps a copy; later resizes of the window do not change
            // the value Undo restores.
            _previousResolution = canvasWindow.Resolution;
            PicId = picId;
        }
    }

    public class SystemConfigurationChangedEventArgs : System.EventArgs
    {
        public SystemConfigurationClasses.SystemConfiguration SystemConfiguration { get; set; }

        public SystemConfigurationChangedEventArgs(SystemConfigurationClasses.SystemConfiguration systemConfiguration)
        {
            SystemConfiguration = systemConfiguration;
        }
    }
}
