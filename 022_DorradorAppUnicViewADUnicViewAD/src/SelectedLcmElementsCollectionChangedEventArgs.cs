using System;

namespace Dorrador.App.UnicView.AD.UnicViewAD
{
    /// <summary>
    /// Tells the selection-dependent buttons and menu items whether the canvas selection is empty.
    /// </summary>
    public class SelectedLcmElementsCollectionChangedEventArgs : EventArgs
    {
        public bool SelectionEmpty { get; }

        public SelectedLcmElementsCollectionChangedEventArgs(bool selectionEmpty)
        {
            SelectionEmpty = selectionEmpty;
        }
    }
}
