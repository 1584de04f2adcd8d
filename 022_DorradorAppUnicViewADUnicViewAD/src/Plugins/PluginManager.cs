/*
 * Keeps one shared, process-wide list of tool strip item arrays, which the static constructor
 * creates empty before the class is first used.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using Newtonsoft.Json.Linq;
using Dorrador.Lib.HelperClasses;

namespace Dorrador.App.UnicView.AD.UnicViewAD.Plugins
{
    public static class PluginManager
    {
        static PluginManager()
        {
            ToolStripProjectPluginItemCollections = new List<ToolStripItem[]>();
        }

        /// <summary>
        /// Each element is a whole array of items, and the public setter can replace the list
        /// itself.
        /// </summary>
        public static List<ToolStripItem[]> ToolStripProjectPluginItemCollections { get; set; }
    }
}
