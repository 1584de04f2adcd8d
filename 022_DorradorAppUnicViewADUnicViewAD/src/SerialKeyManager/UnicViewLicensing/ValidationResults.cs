namespace Dorrador.App.UnicView.AD.UnicViewAD.SerialKeyManager.UnicViewLicensing
{
    /// <summary>
    ///     Enumeration of serial key validation results. It is used to tell whether a serial key is valid and authentic or
    ///     not.
    ///     - Fail - The validation did not succeed.
    ///     - Success - The validation succeeded, the serial key is valid.
    /// </summary>
    public enum ValidationResults
    {
        /// <summary>
        ///     The validation did not succeed.
        /// </summary>
        Fail,

        /// <summary>
        ///     The validation succeeded, the serial key is valid.
        /// </summary>
        Success
    }
}
