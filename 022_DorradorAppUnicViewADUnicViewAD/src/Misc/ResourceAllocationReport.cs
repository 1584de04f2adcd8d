using System;
using System.Drawing;
using System.IO;
using Dorrador.Lib.AdCompiler;

namespace Dorrador.App.UnicView.AD.UnicViewAD.Misc
{
    /// <summary>
    /// One resource of the build (a background image, an icon library or a font) with the id it
    /// takes in the display's memory. Kept with the project, so it is serializable.
    /// </summary>
    [Serializable]
    public abstract class ResourceAllocationReport : IResourceAllocationReport
    {
        public enum ResourceTypes
        {
            Image,
            Icon,
            Font
        }

        public string FileName { get; set; }

        public string FilePath { get; set; }

        public short Id { get; set; }

        public abstract ResourceTypes ResourceType { get; }

        /// <summary>
        /// The display finds a resource by the id its file name starts with, e.g. "24_icons.ICO".
        /// </summary>
        public string GetOutputFilePath(string outputDirectory)
        {
            return Path.Combine(outputDirectory, Id + "_" + FileName);
        }
    }

    [Serializable]
    public class ImageResourceAllocationReport : ResourceAllocationReport
    {
        public override ResourceTypes ResourceType => ResourceTypes.Image;

        public Size Resolution { get; set; }

        public Color ColorizingColor { get; set; }

        public int ColorizingAlpha { get; set; }
    }

    /// <summary>
    /// Length is the number of ids the library takes, one for each started 256 KiB.
    /// </summary>
    [Serializable]
    public class IconResourceAllocationReport : ResourceAllocationReport
    {
        public override ResourceTypes ResourceType => ResourceTypes.Icon;

        public int Length { get; set; }
    }

    [Serializable]
    public class FontResourceAllocationReport : ResourceAllocationReport
    {
        public override ResourceTypes ResourceType => ResourceTypes.Font;

        public int Length { get; set; }
    }
}
