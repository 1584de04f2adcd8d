using System;
using System.Windows.Controls;
using System.Windows.Input;

namespace BasicConsolePlugin.UserControls
{
    /// <summary>
    /// A text box that raises EnterPressed when the user presses Enter in it.
    /// </summary>
    public class TextBoxEnterAction : TextBox
    {
        public event EventHandler EnterPressed;

        protected override void OnKeyDown(KeyEventArgs e)
        {
            if (e.Key == Key.Enter)
            {
                EnterPressed?.Invoke(this, EventArgs.Empty);
                e.Handled = true;
                return;
            }

            base.OnKeyDown(e);
        }
    }
}
