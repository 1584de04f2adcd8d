using System;

namespace Dorrador.Lib.IPlugUnicViewAd
{
    /// <summary>
    /// Describes an item's size and its images; the image names are stored as given and never
    /// checked here, so any of the three may stay null.
    /// </summary>
    public class ImageAttribute : Attribute
    {
        public string ResourceManager { get; set; }

        /// <summary>
        /// The image to use.
        /// </summary>
        public string Image { get; set; }

        /// <summary>
        /// The active image to use.
        /// </summary>
        public string ActiveImage { get; set; }

        /// <summary>
        /// The inactive image to use.
        /// </summary>
        public string InactiveImage { get; set; }

        /// <summary>
        /// The width of the item.
        /// </summary>
        public int Width { get; set; }

        /// <summary>
        /// The height of the item.
        /// </summary>
        public int Height { get; set; }

        /// <summary>
        /// Width and height come first because they are required; the image names are optional and
        /// default to null when an attribute usage omits them.
        /// </summary>
        public ImageAttribute(int width, int height, string resourceManager, string image = null, string activeImage = null, string inactiveImage = null)
        {
            ResourceManager = resourceManager;
            Width = width;
            Height = height;
            Image = image;
            ActiveImage = activeImage;
            InactiveImage = inactiveImage;
        }
    }
}
