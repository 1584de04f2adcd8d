namespace Dorrador.App.UnicView.AD.UnicViewAD.SerialKeyManager
{
  using System.ComponentModel;
  using System.Windows.Forms;
  using Dorrador.Lib.Forms;

  partial class SubmitSerialKeyWindow : FixedToolForm
  {
    private IContainer components = null;
    private TableLayoutPanel tableLayoutPanel1;
    private Label labelMessage;
    private TextBox txtSerialKey;

    protected override void Dispose(bool disposing)
    {
      if(disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SubmitSerialKeyWindow));
      this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
      this.labelMessage = new System.Windows.Forms.Label();
      this.txtSerialKey = new System.Windows.Forms.TextBox();
      this.tableLayoutPanel1.SuspendLayout();
      this.SuspendLayout();
      resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
      this.tableLayoutPanel1.Controls.Add(this.labelMessage, 0, 0);
      this.tableLayoutPanel1.Controls.Add(this.txtSerialKey, 0, 1);
      this.tableLayoutPanel1.Name = "tableLayoutPanel1";
      resources.ApplyResources(this.labelMessage, "labelMessage");
      this.labelMessage.Name = "labelMessage";
      resources.ApplyResources(this.txtSerialKey, "txtSerialKey");
      this.txtSerialKey.Name = "txtSerialKey";
      this.txtSerialKey.TextChanged += new System.EventHandler(this.txtSerialKey_TextChanged);
      this.txtSerialKey.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.cmdLine_PreviewKeyDown);
      resources.ApplyResources(this, "$this");
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.Controls.Add(this.tableLayoutPanel1);
      this.MaximizeBox = false;
      this.Name = "SubmitSerialKeyWindow";
      this.TopMost = true;
      this.Controls.SetChildIndex(this.tableLayoutPanel1, 0);
      this.tableLayoutPanel1.ResumeLayout(false);
      this.tableLayoutPanel1.PerformLayout();
      this.ResumeLayout(false);
      this.PerformLayout();

    }
  }
}
