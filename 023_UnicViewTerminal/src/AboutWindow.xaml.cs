/*
 * Shows the about dialog from its XAML with the caller's version text filled in.
 */
using System.Windows;

namespace UnicView_Terminal
{
    public partial class AboutWindow : Window
    {
        public AboutWindow(string versionText)
        {
            InitializeComponent();
            VersionTextBlock.Text = versionText;
        }
    }
}
