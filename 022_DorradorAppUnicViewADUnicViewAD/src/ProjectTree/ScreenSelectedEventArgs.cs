/*
 * Event data holding one short SelectedPicId, which only the constructor sets and which cannot
 * change afterwards.
 */
using System;

namespace Dorrador.App.UnicView.AD.UnicViewAD.ProjectTree
{
    public class ScreenSelectedEventArgs : EventArgs
    {
        public ScreenSelectedEventArgs(short selectedPicId)
        {
            SelectedPicId = selectedPicId;
        }
        
        public short SelectedPicId { get; }
    }
}
