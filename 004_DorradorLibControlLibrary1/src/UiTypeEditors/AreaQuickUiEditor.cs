/*
 * Edits an Area in a drop-down of four number boxes and turns the edited edges back into a new
 * Area. EditValue shows the control through the editor service and waits for it to close. If
 * Escape was pressed it returns the original value; otherwise it passes the edges through Fit. Fit
 * orders the edges and applies the static MinimumOBjectSize and CanvasSize, so those must be set
 * before editing for the limits to apply.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.Linq;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using Dorrador.Lib.HelperClasses;

namespace Dorrador.Lib.ControlLibrary1.UiTypeEditors
{
    /// <summary>
    /// Drop-down that edits an Area's four edges in number boxes, kept inside the canvas and no
    /// smaller than the minimum object size. Escape cancels.
    /// </summary>
    public class AreaQuickUiEditor : UITypeEditor
    {
        /// <summary>
        /// Static, so every property using this editor shares it; a zero or negative dimension
        /// turns the canvas limit off for that axis in FitAxis.
        /// </summary>
        public static Size CanvasSize { get; set; }

        // ReSharper disable once InconsistentNaming
        public static Size MinimumOBjectSize { get; set; }

        public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
        {
            return UITypeEditorEditStyle.DropDown;
        }

        public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
        {
            // Without an editor service no drop-down can be shown, so the value is returned
            // unchanged.
            if (!(provider?.GetService(typeof(IWindowsFormsEditorService)) is IWindowsFormsEditorService editorService))
            {
                return value;
            }

            // A missing or non-Area value opens the editor on the area from 0,0 to 1,1.
            var area = value as Area ?? new Area(0, 0, 1, 1);
            var control = new AreaQuickUiEditorControl(area);
            // This blocks until the drop-down closes.
            editorService.DropDownControl(control);
            if (control.Cancelled)
            {
                return value;
            }

            return Fit(control.Left, control.Top, control.Right, control.Bottom);
        }

        /// <summary>
        /// Orders the edges, then grows the area to the minimum size and moves it back inside the
        /// canvas (when a canvas size is set).
        /// </summary>
        private static Area Fit(int x1, int y1, int x2, int y2)
        {
            // Swapped edges are put in order first: X1=50 and X2=10 become left 10, right 50.
            int left = Math.Min(x1, x2), right = Math.Max(x1, x2);
            int top = Math.Min(y1, y2), bottom = Math.Max(y1, y2);
            FitAxis(ref left, ref right, MinimumOBjectSize.Width, CanvasSize.Width);
            FitAxis(ref top, ref bottom, MinimumOBjectSize.Height, CanvasSize.Height);
            return new Area(left, top, right, bottom);
        }

        private static void FitAxis(ref int start, ref int end, int minimumLength, int canvasLength)
        {
            // The area grows from its start edge: start 10, end 12 and minimum 5 give end 15.
            if (end - start < minimumLength) { end = start + minimumLength; }
            if (canvasLength <= 0) { return; }
            // With a canvas of width 100 the end may be at most 99, so start 90 and end 110 shift
            // by 11 to 79..99. Start is clamped at 0, so an area longer than the canvas is cut
            // rather than shifted below 0.
            if (end > canvasLength - 1)
            {
                start = Math.Max(0, start - (end - (canvasLength - 1)));
                end = canvasLength - 1;
            }
        }

        private sealed class AreaQuickUiEditorControl : UserControl
        {
            private readonly NumericUpDown[] _edges;

            public bool Cancelled { get; private set; }
            public new int Left => (int)_edges[0].Value;
            public new int Top => (int)_edges[1].Value;
            public new int Right => (int)_edges[2].Value;
            public new int Bottom => (int)_edges[3].Value;

            public AreaQuickUiEditorControl(Area area)
            {
                int[] values = { area.StartCoordinates.X, area.StartCoordinates.Y, area.EndCoordinates.X, area.EndCoordinates.Y };
                string[] names = { "X1", "Y1", "X2", "Y2" };
                var table = new TableLayoutPanel { ColumnCount = 2, AutoSize = true, Dock = DockStyle.Fill };
                // The boxes accept 0 to 65535, and values are clamped before being set because a
                // NumericUpDown throws on a Value outside its range.
                _edges = values.Select(edge => new NumericUpDown { Maximum = ushort.MaxValue, Width = 70 }).ToArray();
                for (int i = 0; i < _edges.Length; i++)
                {
                    _edges[i].Value = Math.Max(0, Math.Min(ushort.MaxValue, values[i]));
                    table.Controls.Add(new Label { Text = names[i], AutoSize = true, Anchor = AnchorStyles.Left }, 0, i);
                    table.Controls.Add(_edges[i], 1, i);
                }
                Controls.Add(table);
                AutoSize = true;
            }

            protected override bool ProcessDialogKey(Keys keyData)
            {
                // This only marks the edit as cancelled; the base call still lets the drop-down
                // close as usual.
                if (keyData == Keys.Escape) { Cancelled = true; }
                return base.ProcessDialogKey(keyData);
            }
        }
    }
}
