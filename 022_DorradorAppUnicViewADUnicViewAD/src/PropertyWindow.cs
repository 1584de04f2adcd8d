using System;
using System.Windows.Forms;
using Dorrador.Lib.AdCompiler;
using Dorrador.Lib.ControlLibrary1;
using Dorrador.Lib.Forms;

namespace Dorrador.App.UnicView.AD.UnicViewAD
{
    /// <summary>
    /// Docked property grid of the elements selected on the canvas. The grid shows the elements'
    /// localised names in their PropertyOrder with their own converters and editors; an edit is not
    /// written into the elements but raised as PropertyChangeRequested, so the main window applies
    /// it through the canvas command stack.
    /// </summary>
    public class PropertyWindow : BaseForm
    {
        private readonly PropertyGridProxy _propertyGrid;

        public event EventHandler<PropertyGridProxy.PropertyChangeRequestedEventArgs> PropertyChangeRequested;

        public PropertyWindow()
        {
            Text = "Properties";
            Name = "PropertyWindow";
            ShowIcon = false;
            _propertyGrid = new PropertyGridProxy
            {
                Name = "propertyGrid",
                Dock = DockStyle.Fill,
                PropertySort = PropertySort.Categorized,
                ToolbarVisible = false
            };
            _propertyGrid.PropertyChangeRequested += (sender, args) => PropertyChangeRequested?.Invoke(this, args);
            Controls.Add(_propertyGrid);
        }

        /// <summary>
        /// Shows the given elements (their common properties when several); none empties the grid.
        /// </summary>
        public void Populate(ILcmElement[] lcmElements)
        {
            _propertyGrid.ProxiedObjects = lcmElements;
            _propertyGrid.Refresh();
        }
    }
}
