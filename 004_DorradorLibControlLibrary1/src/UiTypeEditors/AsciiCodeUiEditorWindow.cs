/*
 * Modal picker for a 16-bit key code. Two radio buttons switch between a numeric and an
 * alphanumeric on-screen keyboard. Whichever keyboard raises KeyCodeChanged has its code copied
 * into KeyCode and shown in the read-only text box as hex. The constructor seeds KeyCode and the
 * text from its argument, and the static Numeric flag carries the chosen keyboard over to the next
 * window.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using Dorrador.Lib.Forms;

namespace Dorrador.Lib.ControlLibrary1.UiTypeEditors
{
    // ReSharper disable once InconsistentNaming
    public class AsciiCodeUiEditorWindow : FixedToolForm
    {
        /// <summary>
        /// Static, so it is shared by every instance: rbGroupCheckedChanged writes it and the
        /// constructor reads it to preselect a keyboard.
        /// </summary>
        public static bool Numeric { get; set; }

        public short KeyCode { get; set; }

        private void AlphaNumericKeyboard1OnKeyCodeChanged(object sender, PropertyChangedEventArgs propertyChangedEventArgs)
        {
            // "X4" pads to four uppercase hex digits, so a code of 65 shows as 0x0041.
            this.textBox1.Text = @"0x" + this.alphaNumericKeyboard1.KeyCode.ToString(@"X4");
            KeyCode = this.alphaNumericKeyboard1.KeyCode;
        }

        private void NumericKeyboard1OnKeyCodeChanged(object sender, PropertyChangedEventArgs propertyChangedEventArgs)
        {
            this.textBox1.Text = @"0x" + this.numericKeyboard1.KeyCode.ToString(@"X4");
            KeyCode = this.numericKeyboard1.KeyCode;
        }

        public AsciiCodeUiEditorWindow(short keyCode)
        {
            // Must run first, because the keyboard and radio button fields are null until it
            // creates them.
            this.InitializeComponent();
            this.alphaNumericKeyboard1.KeyCodeChanged += this.AlphaNumericKeyboard1OnKeyCodeChanged;
            this.numericKeyboard1.KeyCodeChanged += this.NumericKeyboard1OnKeyCodeChanged;
            // Setting Checked raises rbGroupCheckedChanged, which leaves only the matching
            // keyboard visible.
            this.rbAlphaNumericKeyboard.Checked = !Numeric;
            this.rbNumericKeyboard.Checked = Numeric;
            KeyCode = keyCode;
            this.textBox1.Text = @"0x" + keyCode.ToString(@"X4");
            this.ShowDialogControls(DialogControls.Cancel, DialogControls.Ok);
        }

        private void rbGroupCheckedChanged(object sender, EventArgs e)
        {
            // Both buttons share this handler, so it reads the numeric button's state rather than
            // the sender's, keeping the static flag and the visible keyboard in step.
            Numeric = this.rbNumericKeyboard.Checked;
            this.alphaNumericKeyboard1.Visible = !Numeric;
            this.numericKeyboard1.Visible = Numeric;
        }


        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.textBox1 = new System.Windows.Forms.TextBox();
            this.flowLayoutPanel2 = new System.Windows.Forms.FlowLayoutPanel();
            this.rbNumericKeyboard = new System.Windows.Forms.RadioButton();
            this.rbAlphaNumericKeyboard = new System.Windows.Forms.RadioButton();
            this.labelKeyCodeCaption = new System.Windows.Forms.Label();
            this.numericKeyboard1 = new Dorrador.Lib.ControlLibrary1.NumericKeyboard();
            this.alphaNumericKeyboard1 = new Dorrador.Lib.ControlLibrary1.AlphaNumericKeyboard();
            this.flowLayoutPanel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // textBox1
            // 
            this.flowLayoutPanel2.SetFlowBreak(this.textBox1, true);
            this.textBox1.Location = new System.Drawing.Point(71, 3);
            this.textBox1.Name = "textBox1";
            this.textBox1.ReadOnly = true;
            this.textBox1.Size = new System.Drawing.Size(100, 20);
            this.textBox1.TabIndex = 60;
            // 
            // flowLayoutPanel2
            // 
            this.flowLayoutPanel2.AutoSize = true;
            this.flowLayoutPanel2.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.flowLayoutPanel2.Controls.Add(this.labelKeyCodeCaption);
            this.flowLayoutPanel2.Controls.Add(this.textBox1);
            this.flowLayoutPanel2.Controls.Add(this.rbNumericKeyboard);
            this.flowLayoutPanel2.Controls.Add(this.rbAlphaNumericKeyboard);
            this.flowLayoutPanel2.Controls.Add(this.numericKeyboard1);
            this.flowLayoutPanel2.Controls.Add(this.alphaNumericKeyboard1);
            this.flowLayoutPanel2.Location = new System.Drawing.Point(12, 12);
            this.flowLayoutPanel2.Margin = new System.Windows.Forms.Padding(3, 3, 6, 3);
            this.flowLayoutPanel2.Name = "flowLayoutPanel2";
            this.flowLayoutPanel2.Size = new System.Drawing.Size(882, 265);
            this.flowLayoutPanel2.TabIndex = 61;
            // 
            // rbNumericKeyboard
            // 
            this.rbNumericKeyboard.AutoSize = true;
            this.rbNumericKeyboard.Location = new System.Drawing.Point(3, 29);
            this.rbNumericKeyboard.Name = "rbNumericKeyboard";
            this.rbNumericKeyboard.Size = new System.Drawing.Size(64, 17);
            this.rbNumericKeyboard.TabIndex = 62;
            this.rbNumericKeyboard.TabStop = true;
            this.rbNumericKeyboard.Text = "Numeric";
            this.rbNumericKeyboard.UseVisualStyleBackColor = true;
            this.rbNumericKeyboard.CheckedChanged += new System.EventHandler(this.rbGroupCheckedChanged);
            // 
            // rbAlphaNumericKeyboard
            // 
            this.rbAlphaNumericKeyboard.AutoSize = true;
            this.flowLayoutPanel2.SetFlowBreak(this.rbAlphaNumericKeyboard, true);
            this.rbAlphaNumericKeyboard.Location = new System.Drawing.Point(73, 29);
            this.rbAlphaNumericKeyboard.Name = "rbAlphaNumericKeyboard";
            this.rbAlphaNumericKeyboard.Size = new System.Drawing.Size(89, 17);
            this.rbAlphaNumericKeyboard.TabIndex = 63;
            this.rbAlphaNumericKeyboard.TabStop = true;
            this.rbAlphaNumericKeyboard.Text = "Alphanumeric";
            this.rbAlphaNumericKeyboard.UseVisualStyleBackColor = true;
            this.rbAlphaNumericKeyboard.CheckedChanged += new System.EventHandler(this.rbGroupCheckedChanged);
            // 
            // labelKeyCodeCaption
            // 
            this.labelKeyCodeCaption.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.labelKeyCodeCaption.AutoSize = true;
            this.labelKeyCodeCaption.Location = new System.Drawing.Point(3, 6);
            this.labelKeyCodeCaption.Name = "labelKeyCodeCaption";
            this.labelKeyCodeCaption.Size = new System.Drawing.Size(62, 13);
            this.labelKeyCodeCaption.TabIndex = 64;
            this.labelKeyCodeCaption.Text = "ASCII Code";
            // 
            // numericKeyboard1
            // 
            this.numericKeyboard1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.numericKeyboard1.KeyCode = ((short)(0));
            this.numericKeyboard1.Location = new System.Drawing.Point(3, 52);
            this.numericKeyboard1.Name = "numericKeyboard1";
            this.numericKeyboard1.Size = new System.Drawing.Size(168, 210);
            this.numericKeyboard1.TabIndex = 59;
            // 
            // alphaNumericKeyboard1
            // 
            this.alphaNumericKeyboard1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.alphaNumericKeyboard1.KeyCode = ((short)(0));
            this.alphaNumericKeyboard1.Location = new System.Drawing.Point(177, 52);
            this.alphaNumericKeyboard1.MaximumSize = new System.Drawing.Size(702, 210);
            this.alphaNumericKeyboard1.MinimumSize = new System.Drawing.Size(702, 210);
            this.alphaNumericKeyboard1.Name = "alphaNumericKeyboard1";
            this.alphaNumericKeyboard1.Size = new System.Drawing.Size(702, 210);
            this.alphaNumericKeyboard1.TabIndex = 58;
            // 
            // AsciiCodeUiEditorWindow
            // 
            this.AcceptButton = this.btnOk;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(915, 321);
            this.Controls.Add(this.flowLayoutPanel2);
            this.MinimumSize = new System.Drawing.Size(270, 360);
            this.Name = "AsciiCodeUiEditorWindow";
            this.Text = "ASCII Code Selector";
            this.Controls.SetChildIndex(this.flowLayoutPanel2, 0);
            this.flowLayoutPanel2.ResumeLayout(false);
            this.flowLayoutPanel2.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private AlphaNumericKeyboard alphaNumericKeyboard1;
        private NumericKeyboard numericKeyboard1;
        private System.ComponentModel.IContainer components;
        private TextBox textBox1;
        private FlowLayoutPanel flowLayoutPanel2;
        private RadioButton rbNumericKeyboard;
        private RadioButton rbAlphaNumericKeyboard;
        private Label labelKeyCodeCaption;
    }
}
