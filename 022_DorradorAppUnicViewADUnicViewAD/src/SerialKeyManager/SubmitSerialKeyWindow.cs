namespace Dorrador.App.UnicView.AD.UnicViewAD.SerialKeyManager
{
  using System;
  using System.Windows.Forms;
  using Dorrador.Lib.Forms;

  public partial class SubmitSerialKeyWindow : FixedToolForm
  {
    /// <summary>
    /// Updated on every text change, so it is current when OK is clicked.
    /// </summary>
    public string SerialKey { get; set; } = string.Empty;

    public SubmitSerialKeyWindow()
    {
      TopMost = true;
      TopLevel = true;

      InitializeComponent();
      ShowDialogControls(DialogControls.Ok, DialogControls.Cancel);

      // Focus starts in the text box.
      txtSerialKey.Select();
    }

    private void txtSerialKey_TextChanged(object sender, EventArgs e)
    {
      SerialKey = txtSerialKey.Text;
    }

    /// <summary>
    /// Intercepts the pressing of 'Enter' on the Text Box and proceeds to press the 'OK' button
    /// </summary>
    private void cmdLine_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
    {
      // Enter submits the dialog as OK does, and other keys pass through.
      if(e.KeyCode != Keys.Return) return;
      btnOk.PerformClick();
    }
  }
}
