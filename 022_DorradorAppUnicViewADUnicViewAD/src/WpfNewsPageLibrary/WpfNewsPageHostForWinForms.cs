// Stand-in for the news page of WpfNewsPageLibrary (the maker's own WPF library, which is not in
// the repository; WPF does not run under Mono): a plain WinForms list of the entries found by the
// update check, each opening its address when activated.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Windows.Forms;

namespace WpfNewsPageLibrary
{
    public class WpfNewsPageHostForWinForms : UserControl
    {
        private readonly ListView _listView;

        public WpfNewsPageHostForWinForms()
        {
            _listView = new ListView
            {
                Dock = DockStyle.Fill,
                View = View.Details,
                FullRowSelect = true,
                HeaderStyle = ColumnHeaderStyle.Nonclickable
            };
            _listView.Columns.Add("News and resources", 220);
            _listView.Columns.Add("Version", 70);
            _listView.ItemActivate += (sender, args) =>
            {
                foreach (ListViewItem item in _listView.SelectedItems)
                {
                    if (!string.IsNullOrEmpty(item.Tag as string)) Process.Start((string)item.Tag);
                }
            };
            Controls.Add(_listView);
        }

        /// <summary>
        /// Replaces the list with the given entries: title, version and address.
        /// </summary>
        public void SetEntries(IEnumerable<Tuple<string, string, string>> entries)
        {
            _listView.BeginUpdate();
            _listView.Items.Clear();
            foreach (var entry in entries)
            {
                _listView.Items.Add(new ListViewItem(new[] { entry.Item1, entry.Item2 }) { Tag = entry.Item3 });
            }
            _listView.EndUpdate();
        }
    }
}
