using System.Drawing;

namespace Dorrador.App.UnicView.AD.UnicViewAD.SystemConfigurationClasses
{
    /// <summary>
    /// A screen resolution offered for new projects, shown as "WxH".
    /// </summary>
    public class ResolutionSize
    {
        public ResolutionSize(int width, int height)
        {
            Size = new Size(width, height);
        }

        public Size Size { get; }

        public override string ToString()
        {
            return Size.Width + "x" + Size.Height;
        }
    }
}
