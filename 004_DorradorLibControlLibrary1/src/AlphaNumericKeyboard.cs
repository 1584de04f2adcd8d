/*
 * Turns clicks on the keyboard's buttons into a short KeyCode and raises KeyCodeChanged so a host
 * can read the new value. Every button shares one click handler, which tells character keys from
 * control keys by their type.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using Dorrador.Lib.HelperClasses;

namespace Dorrador.Lib.ControlLibrary1
{
    public partial class AlphaNumericKeyboard : UserControl
    {

        #region Propert & Event Declarations

        public event EventHandler<PropertyChangedEventArgs> KeyCodeChanged;

        /// <summary>
        /// The output of this control
        /// </summary>
        public short KeyCode { get; set; }

        #endregion

        #region Construction

        public AlphaNumericKeyboard()
        {
            InitializeComponent();
        }

        #endregion

        #region Control Events

        private void button_Click(object sender, EventArgs e)
        {
            var characterButton = sender as KeyboardCharacterButton;
            var controlButton = sender as KeyboardControlButton;


            if (characterButton != null)
            {
                // The capital code fills the upper 8 bits and the small code the lower 8, so one
                // value carries both cases of the key.
                KeyCode = (short)((characterButton.CapitalCode.ToInt16() << 8) + characterButton.SmallCode.ToInt16());
                // Subscribers get no code in the arguments and must read KeyCode, which is already
                // set here.
                KeyCodeChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(KeyCodeChanged)));
            }

            if (controlButton != null)
            {
                // Control buttons pass their ControlCode through unchanged, with no byte packing.
                KeyCode = controlButton.ControlCode;
                KeyCodeChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(KeyCodeChanged)));
            }
        }

        #endregion
    }
}
