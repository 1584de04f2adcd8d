/*
 * Event data for a command-stack change, carrying one text string set at construction.
 */
namespace Dorrador.App.UnicView.AD.UnicViewAD.CommandPattern
{
    public class CommandStackChangedEventArgs : System.EventArgs
    {
        public string Text { get; set; }

        public CommandStackChangedEventArgs(string text)
        {
            Text = text;
        }
    }
}
