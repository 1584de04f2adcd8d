/*
 * Maps the key and Shift/Control state of a PreviewKeyDown to one member of Shortcuts. Tab and the
 * four arrows have a member for every Shift/Control combination. Delete and Escape count only when
 * pressed alone. The letters A, C, F, R, V, X and Z count only with Control and no Shift. Alt
 * makes any key None.
 */
using System.Windows.Forms;

namespace Dorrador.Lib.Forms
{
    /// <summary>
    /// Turns a key press into the named shortcut the windows act on.
    /// </summary>
    public static class KeyboardShortcutParser
    {
        public enum Shortcuts
        {
            /// <summary>
            /// Returned for anything that is not a shortcut, so callers test for None rather than
            /// null.
            /// </summary>
            None,
            Tab, ShiftTab, ControlTab, ControlShiftTab,
            Up, Down, Left, Right,
            ShiftUp, ShiftDown, ShiftLeft, ShiftRight,
            ControlUp, ControlDown, ControlLeft, ControlRight,
            ShiftControlUp, ShiftControlDown, ShiftControlLeft, ShiftControlRight,
            ControlA, ControlC, ControlF, ControlR, ControlV, ControlX, ControlZ,
            Delete, Escape
        }

        /// <summary>
        /// Any combination with Alt, or a key with no shortcut, gives None.
        /// </summary>
        public static Shortcuts GetShortcut(PreviewKeyDownEventArgs e)
        {
            if (e.Alt) { return Shortcuts.None; }

            bool shift = e.Shift;
            bool control = e.Control;

            switch (e.KeyCode)
            {
                case Keys.Tab:
                    // Control is tested before Shift, so Ctrl+Shift+Tab gives ControlShiftTab.
                    return control ? (shift ? Shortcuts.ControlShiftTab : Shortcuts.ControlTab) : (shift ? Shortcuts.ShiftTab : Shortcuts.Tab);
                case Keys.Up:
                    return Arrow(shift, control, Shortcuts.Up, Shortcuts.ShiftUp, Shortcuts.ControlUp, Shortcuts.ShiftControlUp);
                case Keys.Down:
                    return Arrow(shift, control, Shortcuts.Down, Shortcuts.ShiftDown, Shortcuts.ControlDown, Shortcuts.ShiftControlDown);
                case Keys.Left:
                    return Arrow(shift, control, Shortcuts.Left, Shortcuts.ShiftLeft, Shortcuts.ControlLeft, Shortcuts.ShiftControlLeft);
                case Keys.Right:
                    return Arrow(shift, control, Shortcuts.Right, Shortcuts.ShiftRight, Shortcuts.ControlRight, Shortcuts.ShiftControlRight);
                case Keys.Delete:
                    // A Delete or Escape with any modifier gives None rather than being treated as
                    // plain.
                    return shift || control ? Shortcuts.None : Shortcuts.Delete;
                case Keys.Escape:
                    return shift || control ? Shortcuts.None : Shortcuts.Escape;
            }

            // Letter shortcuts need Control without Shift: Ctrl+Shift+Z gives None, and so does
            // plain Z.
            if (!control || shift) { return Shortcuts.None; }

            switch (e.KeyCode)
            {
                case Keys.A: return Shortcuts.ControlA;
                case Keys.C: return Shortcuts.ControlC;
                case Keys.F: return Shortcuts.ControlF;
                case Keys.R: return Shortcuts.ControlR;
                case Keys.V: return Shortcuts.ControlV;
                case Keys.X: return Shortcuts.ControlX;
                case Keys.Z: return Shortcuts.ControlZ;
                default: return Shortcuts.None;
            }
        }

        /// <summary>
        /// Shared by the four arrows; the arguments come in the order plain, Shift, Control, both.
        /// </summary>
        private static Shortcuts Arrow(bool shift, bool control, Shortcuts plain, Shortcuts withShift, Shortcuts withControl, Shortcuts withBoth)
        {
            // Both modifiers are checked first, so the single-modifier tests below do not catch
            // that case.
            if (shift && control) { return withBoth; }
            if (shift) { return withShift; }
            return control ? withControl : plain;
        }
    }
}
