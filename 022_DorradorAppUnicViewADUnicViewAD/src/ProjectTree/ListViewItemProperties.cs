/*
 * Holds a list view item's key, display text and image key, fixed at construction because none of
 * the properties has a setter.
 */
namespace Dorrador.App.UnicView.AD.UnicViewAD.ProjectTree
{
    public class ListViewItemProperties
    {
        public string Key { get; }
        public string Text { get; }
        public string ImageKey { get; }

        public ListViewItemProperties(string key, string text, string imageKey)
        {
            Key = key;
            Text = text;
            ImageKey = imageKey;
        }
    }
}
