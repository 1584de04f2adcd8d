using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

namespace UnicView_Terminal
{
    /// <summary>
    /// Makes checkable menu items of one group exclusive: checking one unchecks the others.
    /// </summary>
    public static class MenuItemExtensions
    {
        private static readonly Dictionary<MenuItem, string> GroupNames = new Dictionary<MenuItem, string>();

        public static void SetGroupName(MenuItem menuItem, string groupName)
        {
            if (!GroupNames.ContainsKey(menuItem))
            {
                // Added before the caller's own Checked handler, so the previous item is unchecked
                // (and its plug-in unselected) before the new one is selected.
                menuItem.Checked += OnMenuItemChecked;
            }
            GroupNames[menuItem] = groupName;
        }

        private static void OnMenuItemChecked(object sender, RoutedEventArgs e)
        {
            var checkedItem = (MenuItem) sender;
            var groupName = GroupNames[checkedItem];
            foreach (var item in GroupNames.Where(x => x.Value == groupName && x.Key != checkedItem).Select(x => x.Key).ToList())
            {
                item.IsChecked = false;
            }
        }
    }
}
