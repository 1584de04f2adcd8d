using System;

namespace Dorrador.Lib.Forms
{
    /// <summary>
    /// The layout MdiContainerForDocking2 saves: per slot, whether it shows and the pixel length
    /// of its fixed panel.
    /// </summary>
    [Serializable]
    public class DockSettings2
    {
        public DockPanelSettings2 Left { get; set; } = new DockPanelSettings2();
        public DockPanelSettings2 Right { get; set; } = new DockPanelSettings2();
        public DockPanelSettings2 Top { get; set; } = new DockPanelSettings2();
        public DockPanelSettings2 Bottom { get; set; } = new DockPanelSettings2();
    }

    [Serializable]
    public class DockPanelSettings2
    {
        public bool Visible { get; set; } = true;

        public int PreferredLength { get; set; }
    }
}
