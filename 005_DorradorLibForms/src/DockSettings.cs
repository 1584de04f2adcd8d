using System;

namespace Dorrador.Lib.Forms
{
    /// <summary>
    /// The layout MdiContainerForDocking saves: per slot, whether it shows and its share of its
    /// split container.
    /// </summary>
    [Serializable]
    public class DockSettings
    {
        public DockPanelSettings Left { get; set; } = new DockPanelSettings();
        public DockPanelSettings Right { get; set; } = new DockPanelSettings();
        public DockPanelSettings Top { get; set; } = new DockPanelSettings();
        public DockPanelSettings Bottom { get; set; } = new DockPanelSettings();
    }

    [Serializable]
    public class DockPanelSettings
    {
        public bool Visible { get; set; } = true;

        /// <summary>Fraction (0 to 1) of the split container's length.</summary>
        public decimal Proportion { get; set; }
    }
}
