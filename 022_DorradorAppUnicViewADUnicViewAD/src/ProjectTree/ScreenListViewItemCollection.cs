/*
 * Pairs an image list with per-screen list view item data for the project tree. Each screen entry
 * wraps the generic item properties, built from key, text and image key, together with its picture
 * id.
 */
using System.Collections.Generic;
using System.Windows.Forms;

namespace Dorrador.App.UnicView.AD.UnicViewAD.ProjectTree
{
    public class ScreenListViewItemCollection
    {
        public ImageList ImageList { get; }
        public List<ScreenListViewItemProperties> ListViewItemPropertiesCollection { get; }

        public ScreenListViewItemCollection(ImageList imageList, List<ScreenListViewItemProperties> listViewItemPropertiesCollection)
        {
            ImageList = imageList;
            ListViewItemPropertiesCollection = listViewItemPropertiesCollection;
        }
    }

    public class ScreenListViewItemProperties
    {
        public ListViewItemProperties ListViewItemProperties { get; }
        public int PicId { get; }

        /// <summary>
        /// The picture id is taken as a short and stored as an int, so every value fits without
        /// loss.
        /// </summary>
        public ScreenListViewItemProperties(string key, string text, string imageKey, short picId)
        {
            ListViewItemProperties = new ListViewItemProperties(key, text, imageKey);
            PicId = picId;
        }
    }
}
