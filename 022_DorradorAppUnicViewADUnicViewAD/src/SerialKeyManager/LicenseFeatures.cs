namespace Dorrador.App.UnicView.AD.UnicViewAD.SerialKeyManager
{
    /// <summary>
    ///     Enumeration of features in a license key that is indicating whether the license is enabled for development or not.
    ///     - InternalDeveloper - Indicates that the license is enabled for internal development.
    /// </summary>
    public enum LicenseFeatures
    {
        /// <summary>
        ///     Indicates that the license is enabled for internal development.
        /// </summary>
        InternalDeveloper
    }
}
