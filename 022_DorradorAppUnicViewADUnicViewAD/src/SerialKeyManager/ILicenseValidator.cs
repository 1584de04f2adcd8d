namespace Dorrador.App.UnicView.AD.UnicViewAD.SerialKeyManager
{
    /// <summary>
    ///     Interface for license validation. A license validator object must implement this interface
    ///     to provide means to create a concrete ILicense object for a given serial key, to create
    ///     a concrete ILicense object for the machine it is running on (information of the license on this machine) and a
    ///     localization info object for the given serial key.
    /// </summary>
    internal interface ILicenseValidator
    {
        /// <summary>
        ///     Creates a license object from a license key. The given serial key is validated internally and the license is
        ///     checked to be valid on the machine the serial key was created for.
        /// </summary>
        /// <param name="serialKey">The serial key to process.</param>
        /// <returns>A concrete ILicense object.</returns>
        ILicense Validate(string serialKey);

        /// <summary>
        ///     Creates a license object representing the license this application runs under.
        /// </summary>
        /// <remarks>
        ///     This member cannot actively check the license but needs to take a local look up at the currently applied license
        ///     which content are the license key and also a computer hardware based machine code used to verify whether the
        ///     license is there is valid for the machine this application is running on. If it is, it returns an ILicense object
        ///     containing the license information, and throws to UnknownLicenseException otherwise.
        /// </remarks>
        /// <returns>The currently applied license or <c>null</c> if no license is currently applied.</returns>
        ILicense GetLicenseInfoOnMachine();

        /// <summary>
        ///     Returns the serial key localization information.
        /// </summary>
        /// <param name="serialKey">The serial key from which to extract localization information.</param>
        /// <returns>
        ///     A LicenseLocalizationInfo object containing the license type, licensee (individual or company), individual
        ///     name and company name.
        /// </returns>
        LocalizationInfo GetLocalizationInfo(string serialKey);
    }
}
