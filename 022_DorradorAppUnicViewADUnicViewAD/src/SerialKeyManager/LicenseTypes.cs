namespace Dorrador.App.UnicView.AD.UnicViewAD.SerialKeyManager
{
    /// <summary>
    /// Enumeration of license types.    
    /// </summary>
    public enum LicenseTypes
    {
        /// <summary>
        /// No license type.
        /// </summary>        
        None,
        /// <summary>
        /// Free version with limitations.
        /// </summary>
        Free,
        /// <summary>
        /// Standard version.
        /// </summary>
        Standard,
        /// <summary>
        /// Professional version. 
        /// </summary>
        Pro
    }
}
