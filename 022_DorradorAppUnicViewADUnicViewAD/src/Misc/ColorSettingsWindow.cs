/*
 * Lets the user edit the editor's drawing colors and the default colorizing color and alpha, all
 * stored in Settings.Default. The constructor copies each stored color into the BackColor of a
 * clickable swatch and converts the stored 0–255 alpha to the 0–100 track bar. Clicking a swatch
 * opens a ColorDialog seeded with that setting. On OK the chosen color is written both to the
 * setting and to the swatch, so the two stay in step. Each change goes into Settings.Default as
 * soon as it is made, and nothing in this class calls Save on it.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Dorrador.App.UnicView.AD.UnicViewAD.Properties;
using Dorrador.Lib.Forms;

namespace Dorrador.App.UnicView.AD.UnicViewAD.Misc
{
    public partial class ColorSettingsWindow : FixedToolForm
    {
        /// <summary>
        /// Because this is static, every ColorSettingsWindow and every handler here shares one
        /// custom palette. Each dialog starts from it and writes its palette back, so custom colors
        /// added in one dialog appear in the next one for the rest of the process.
        /// </summary>
        public static int[] CustomColors { get; set; }

        public ColorSettingsWindow()
        {
            // Must run first, because it creates the swatches and the track bar that the following
            // lines assign to.
            InitializeComponent();

            // ui colors  
            selectablePictureBox1.BackColor = Settings.Default.ColorFillExistingControl;
            selectablePictureBox2.BackColor = Settings.Default.ColorFillExistingDisplayVariable;
            selectablePictureBox3.BackColor = Settings.Default.ColorFillHandles;
            selectablePictureBox4.BackColor = Settings.Default.ColorStrokeHandles;
            selectablePictureBox6.BackColor = Settings.Default.ColorFillCreatingControl;
            selectablePictureBox7.BackColor = Settings.Default.ColorFillCreatingDisplayVariable;
            selectablePictureBox8.BackColor = Settings.Default.ColorFillCaption;
            selectablePictureBox9.BackColor = Settings.Default.ColorStrokeCaption;

            // colorization default value
            selectablePictureBoxOverlayColor.BackColor = Settings.Default.ColorizingColorDefaultValue;
            // The stored alpha is 0–255 and the track bar is 0–100. Multiplying first keeps
            // integer division from yielding 0, so 128 maps to 12800 / 255 = 50. Setting Value
            // raises ValueChanged when it differs from the current value, and that handler writes
            // back 50 * 255 / 100 = 127.
            // The stored value is restored afterwards, so opening the window alone changes nothing.
            var storedAlpha = Settings.Default.ColorizingAlphaDefaultValue;
            // A stored alpha above 255 or below 0 gives a value outside the track bar's 0–100
            // range, and the Value setter then throws ArgumentOutOfRangeException.
            trackBarColorOverlayAlpha.Value = 100 * storedAlpha / 255;
            Settings.Default.ColorizingAlphaDefaultValue = storedAlpha;
            // The label is set here as well as in the handler because ValueChanged does not fire
            // when the value is unchanged. A stored alpha of 0 to 2 maps to 0, the track bar's
            // default, and without this line the label would keep its resource text.
            labelColorOverlayAlpha.Text = trackBarColorOverlayAlpha.Value.ToString() + "%";

            ShowDialogControls(DialogControls.Ok);
        }
        
        /// <summary>
        /// Every swatch handler follows the same steps for its own setting. It seeds the dialog
        /// with the current color, applies the result only on OK, then keeps the dialog's palette.
        /// </summary>
        private void selectablePictureBox1_Click(object sender, EventArgs e)
        {
            // Color preselects the stored value, so confirming without a change keeps the setting
            // as it was.
            var colorDialog = new ColorDialog
            {
                AllowFullOpen = true,
                SolidColorOnly = true,
                CustomColors = CustomColors,
                Color = Settings.Default.ColorFillExistingControl
            };

            // Cancelling or closing the dialog leaves both the setting and the swatch unchanged.
            if (colorDialog.ShowDialog() == DialogResult.OK)
            {
                Settings.Default.ColorFillExistingControl = colorDialog.Color;
                selectablePictureBox1.BackColor = colorDialog.Color;
            }
            // This runs after either outcome, so CustomColors takes whatever palette the dialog
            // reports even when it was cancelled.
            CustomColors = colorDialog.CustomColors;
        }

        /// <summary>
        /// Same steps as above, for ColorFillExistingDisplayVariable.
        /// </summary>
        private void selectablePictureBox2_Click(object sender, EventArgs e)
        {
            var colorDialog = new ColorDialog
            {
                AllowFullOpen = true,
                SolidColorOnly = true,
                CustomColors = CustomColors,
                Color = Settings.Default.ColorFillExistingDisplayVariable                 
            };

            if (colorDialog.ShowDialog() == DialogResult.OK)
            {
                Settings.Default.ColorFillExistingDisplayVariable = colorDialog.Color;
                selectablePictureBox2.BackColor = colorDialog.Color;
            }
            CustomColors = colorDialog.CustomColors;
        }

        /// <summary>
        /// Same steps, for ColorFillHandles.
        /// </summary>
        private void selectablePictureBox3_Click(object sender, EventArgs e)
        {
            var colorDialog = new ColorDialog
            {
                AllowFullOpen = true,
                SolidColorOnly = true,
                CustomColors = CustomColors,
                Color = Settings.Default.ColorFillHandles
            };

            if (colorDialog.ShowDialog() == DialogResult.OK)
            {
                Settings.Default.ColorFillHandles = colorDialog.Color;
                selectablePictureBox3.BackColor = colorDialog.Color;
            }
            CustomColors = colorDialog.CustomColors;
        }

        /// <summary>
        /// Same steps, for ColorStrokeHandles.
        /// </summary>
        private void selectablePictureBox4_Click(object sender, EventArgs e)
        {
            var colorDialog = new ColorDialog
            {
                AllowFullOpen = true,
                SolidColorOnly = true,
                CustomColors = CustomColors,
                Color = Settings.Default.ColorStrokeHandles
            };

            if (colorDialog.ShowDialog() == DialogResult.OK)
            {
                Settings.Default.ColorStrokeHandles = colorDialog.Color;
                selectablePictureBox4.BackColor = colorDialog.Color;
            }
            CustomColors = colorDialog.CustomColors;
        }

        /// <summary>
        /// Same steps, for ColorFillCreatingControl.
        /// </summary>
        private void selectablePictureBox6_Click(object sender, EventArgs e)
        {
            var colorDialog = new ColorDialog()
            {
                AllowFullOpen = true,
                SolidColorOnly = true,
                CustomColors = CustomColors,
                Color = Settings.Default.ColorFillCreatingControl
            };

            if (colorDialog.ShowDialog() == DialogResult.OK)
            {
                Settings.Default.ColorFillCreatingControl = colorDialog.Color;
                selectablePictureBox6.BackColor = colorDialog.Color;
            }
            CustomColors = colorDialog.CustomColors;
        }

        /// <summary>
        /// Same steps, for ColorFillCreatingDisplayVariable.
        /// </summary>
        private void selectablePictureBox7_Click(object sender, EventArgs e)
        {
            var colorDialog = new ColorDialog()
            {
                AllowFullOpen = true,
                SolidColorOnly = true,
                CustomColors = CustomColors,
                Color = Settings.Default.ColorFillCreatingDisplayVariable
            };

            if (colorDialog.ShowDialog() == DialogResult.OK)
            {
                Settings.Default.ColorFillCreatingDisplayVariable = colorDialog.Color;
                selectablePictureBox7.BackColor = colorDialog.Color;
            }
            CustomColors = colorDialog.CustomColors;
        }

        /// <summary>
        /// Same steps, for ColorFillCaption.
        /// </summary>
        private void selectablePictureBox8_Click(object sender, EventArgs e)
        {
            var colorDialog = new ColorDialog()
            {
                AllowFullOpen = true,
                SolidColorOnly = true,
                CustomColors = CustomColors,
                Color = Settings.Default.ColorFillCaption
            };

            if (colorDialog.ShowDialog() == DialogResult.OK)
            {
                Settings.Default.ColorFillCaption = colorDialog.Color;
                selectablePictureBox8.BackColor = colorDialog.Color;
            }
            CustomColors = colorDialog.CustomColors;
        }

        /// <summary>
        /// Same steps, for ColorStrokeCaption.
        /// </summary>
        private void selectablePictureBox9_Click(object sender, EventArgs e)
        {
            var colorDialog = new ColorDialog()
            {
                AllowFullOpen = true,
                SolidColorOnly = true,
                CustomColors = CustomColors,
                Color = Settings.Default.ColorStrokeCaption
            };

            if (colorDialog.ShowDialog() == DialogResult.OK)
            {
                Settings.Default.ColorStrokeCaption = colorDialog.Color;
                selectablePictureBox9.BackColor = colorDialog.Color;
            }
            CustomColors = colorDialog.CustomColors;
        }

        /// <summary>
        /// Only the color is chosen here; the default alpha is set separately through the track
        /// bar.
        /// </summary>
        private void selectablePictureBoxOverlayColor_Click(object sender, EventArgs e)
        {
            var colorDialog = new ColorDialog()
            {
                AllowFullOpen = true,
                SolidColorOnly = true,
                CustomColors = CustomColors,
                Color = Settings.Default.ColorizingColorDefaultValue
            };

            if (colorDialog.ShowDialog() == DialogResult.OK)
            {
                Settings.Default.ColorizingColorDefaultValue = colorDialog.Color;
                selectablePictureBoxOverlayColor.BackColor = colorDialog.Color;
            }
            CustomColors = colorDialog.CustomColors;
        }

        /// <summary>
        /// Converts the percentage back to 0–255 using integer division. For example, 100 gives
        /// 25500 / 100 = 255 and 1 gives 255 / 100 = 2.
        /// </summary>
        private void trackBarColorOverlayAlpha_ValueChanged(object sender, EventArgs e)
        {
            labelColorOverlayAlpha.Text = trackBarColorOverlayAlpha.Value.ToString() + "%";
            Settings.Default.ColorizingAlphaDefaultValue = trackBarColorOverlayAlpha.Value*255/100;
        }
    }
}
