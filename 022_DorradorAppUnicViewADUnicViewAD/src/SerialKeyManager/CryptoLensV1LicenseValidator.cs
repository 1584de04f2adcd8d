/*
 * Checks serial keys with the licensing service through the SKM V3 client and turns the reply into
 * the app's ILicense. It also reads the license stored locally and a key's country from its notes.
 * Validate activates the key for this machine's code, then maps the returned key's expiry, block
 * flag and feature flag F8 into a License. GetLicenseInfoOnMachine does not contact the server; it
 * copies whatever RegistryManipulator has stored. GetLocalizationInfo looks the key up without
 * activating it. Both server calls share the ProductId and Token constants, and no call depends on
 * another having run first.
 */
namespace Dorrador.App.UnicView.AD.UnicViewAD.SerialKeyManager
{
    using Newtonsoft.Json;
    using SKM.V3.Methods;
    using SKM.V3.Models;
    using System;
    using System.Collections.Generic;
    using System.Diagnostics;
    using UnicViewAD.ExceptionHandler;
    internal class CryptoLensV1LicenseValidator : ILicenseValidator
    {
        /// <summary>
        /// ProductId and Token are sent with both Key.Activate and Key.GetKey.
        /// </summary>
        private const int ProductId = 0;
        private const string Token = 
            "YOUR_CRYPTOLENS_ACCESS_TOKEN";

        public ILicense Validate(string serialKey)
        {
            // The machine code is a SHA1-based fingerprint from SKGL, sent so activation binds the
            // key to this machine; the same value is copied into the returned License.
            var parameters = new ActivateModel
                {
                    Key = serialKey,
                    ProductId = ProductId, //This is your ProductID which is created at https://cryptolens.io/profile/#/dev on Product level
                    Sign = true,
                    MachineCode = SKGL.SKM.getMachineCode(SKGL.SKM.getSHA1, false)
                };
            ILicense license = null;
            try
            {
                // A null reply is treated as the server being unreachable; the exception is thrown
                // inside the try, so the catch below logs it before it reaches the caller.
                KeyInfoResult result = Key.Activate(Token, parameters);
                if (result == null)
                {
                    throw new ServerUnreacheableException("Key.Activate() was null in Validate()");
                }
                if (result.Result == ResultType.Success)
                {
                    DateTime expires = result.LicenseKey.Expires;
                    // F8 is the only feature flag read; when set, the license gets the single
                    // InternalDeveloper feature, otherwise an empty list, never null.
                    bool isInternalDeveloper = result.LicenseKey.F8;
                    bool isBlocked = result.LicenseKey.Block;
                    license = new License
                        {
                            SerialKey = serialKey, 
                            IsBlocked = isBlocked,
                            Expires = expires,
                            LicenseFeatures = isInternalDeveloper 
                                                  ? new List<LicenseFeatures> {LicenseFeatures.InternalDeveloper} 
                                                  : new List<LicenseFeatures>(),
                            MachineCode = parameters.MachineCode
                        };
                }
                else
                {
                    // Any result other than Success yields null rather than an exception, so
                    // callers must check for null.
                    return null;
                }
            }
            catch (Exception ex)
            {
                // Every exception, including ServerUnreacheableException from above, is logged and
                // traced, then rethrown unchanged, so Validate returns a License, returns null or
                // throws.
                Logger.WriteToLogFile(ex, false);
                Trace.WriteLine("Exception: " + ex.Message);
                throw;
            }

            return license;
        }

        public ILicense GetLicenseInfoOnMachine()
        {
            // Only local storage is read; a null from the registry gives null, otherwise the
            // stored values are copied field by field into a new License.
            ILicense reg = RegistryManipulator.ReadRegistry();
            ILicense license = null;
            if (reg != null)
            {
                license = new License
                    {
                        SerialKey = reg.SerialKey,
                        IsBlocked = reg.IsBlocked,
                        Expires = reg.Expires,
                        LicenseFeatures = reg.LicenseFeatures,
                        MachineCode = reg.MachineCode
                    };
            }
            return license;
        }

        public LocalizationInfo GetLocalizationInfo(string serialKey)
        {
            var parameters = new KeyInfoModel
                {
                    Key = serialKey,
                    ProductId = ProductId,
                    Sign = true
                };
            // Starts empty, so every failure path returns this object instead of null.
            var returnInfo = new LocalizationInfo();
            try
            {
                KeyInfoResult result = Key.GetKey(Token, parameters);
                if (result == null)
                {
                    return returnInfo;
                }
                if (result.Result != ResultType.Success)
                {
                    return returnInfo;
                }
                // Notes must hold JSON with a ctry field; if they are absent, empty or malformed,
                // the resulting exception is caught below and the caller gets whatever fields were
                // set before the failure.
                var notes = JsonConvert.DeserializeObject<LicenseNotes>(result.LicenseKey.Notes);
                returnInfo.CountryName = notes.ctry;
                returnInfo.CountryCode = LocalizationInfo.GetCountryCodeFromName(notes.ctry);
            }
            catch (Exception ex)
            {
                // Errors here are only printed to the console, not logged or rethrown, so a failed
                // lookup looks to the caller like a key with no country data.
                Console.WriteLine(ex);
            }
            return returnInfo;
        }
    }
}
