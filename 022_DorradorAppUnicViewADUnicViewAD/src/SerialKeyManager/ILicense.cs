using System;
using System.Collections.Generic;

namespace Dorrador.App.UnicView.AD.UnicViewAD.SerialKeyManager
{
    /// <summary>
    ///     Represents a concrete license key.
    /// </summary>
    /// <remarks>
    ///     The license object is returned by a license validator validating serial key/license key. A license object
    ///     contains the information about a license, which includes the serial key, whether the license is blocked or
    ///     expired, the license expiration date and time, the license features represented in a list of the
    ///     LicenseFeatures enum and the machine code the license is bound to.
    /// </remarks>
    public interface ILicense
    {
        /// <summary>
        ///     Returns the serial key encapsulated by this object.
        /// </summary>
        /// <value>A string representing the serial key.</value>
        string SerialKey { get; }

        /// <summary>
        ///     Tells whether the license is blocked or not.
        /// </summary>
        /// <value><c>true</c> if the license is blocked; otherwise, <c>false</c>.</value>
        bool IsBlocked { get; }

        /// <summary>
        ///     Tells whether the license has expired on not.
        /// </summary>
        /// <value><c>true</c> if the license has expired; otherwise, <c>false</c>.</value>
        bool IsExpired { get; }

        /// <summary>
        ///     Returns the date and time when the license expires.
        /// </summary>
        /// <value>DateTime representation of the expiration date and time.</value>
        DateTime Expires { get; }

        /// <summary>
        ///     Returns a list of LicenseFeatures enum values representing the license features of the encapsulated license.
        /// </summary>
        /// <value>List(Of LicenseFeatures).</value>
        List<LicenseFeatures> LicenseFeatures { get; }

        /// <summary>
        ///     Returns the machine code that this license key was created for.
        /// </summary>
        /// <value>The machine code.</value>
        string MachineCode { get; }
    }
}
