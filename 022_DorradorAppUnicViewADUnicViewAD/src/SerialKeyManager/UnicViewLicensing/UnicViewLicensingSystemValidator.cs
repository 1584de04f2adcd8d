/*
 * Checks a serial key against the licensing server. On success it saves the license to the
 * registry and keeps the server copy for the country lookup. GetLicenseInfoOnMachine reads the
 * registry instead. Both paths normalize the serial key. GetLocalizationInfo depends on an earlier
 * successful Validate on the same instance; otherwise the country is null and the code falls back
 * to "US".
 */
namespace Dorrador.App.UnicView.AD.UnicViewAD.SerialKeyManager.UnicViewLicensing
{
  using System;
  using System.Text.RegularExpressions;
  using System.Diagnostics;
  using Dorrador.App.UnicView.AD.UnicViewAD.ExceptionHandler;

  internal class UnicViewLicensingSystemValidator : ILicenseValidator
  {
    /// <summary>
    /// Passed to every UnicViewLicensingSystem created here, which sends it as the authorization
    /// header.
    /// </summary>
    private const string ApiKey = "YOUR_API_KEY";

    private UnicViewLicense _lastRetrievedLicense;

    public ILicense Validate(string serialKey)
    {
      ILicense result = null;
      UnicViewLicense license = null;
      serialKey = CleanupSerialKey(serialKey);

      try
      {
        string machineCode = UnicViewLicensingSystem.GetMachineCode();

        var validationResponse = new UnicViewLicensingSystem(ApiKey).Validate(serialKey, machineCode);

        if(validationResponse == null)
        {
          // The catch below logs this exception and rethrows it, so callers can tell an
          // unreachable server apart from a rejected key.
          throw new ServerUnreacheableException("UnicViewLicensingSystem.Validate() was null in Validate()");
        }
        if(validationResponse.ValidationResults == ValidationResults.Success)
        {
          license = validationResponse.License;
          // A Fail response skips this block, so the method returns null and nothing is written to
          // the registry.
          result = new License { SerialKey = CleanupSerialKey(license.SerialKey), Expires = license.Expires, LicenseFeatures = license.LicenseFeatures, IsBlocked = license.IsBlocked, MachineCode = machineCode };
          RegistryManipulator.WriteRegistry(result);
        }
      }
      catch(Exception ex)
      {
        Logger.WriteToLogFile(ex, false);
        Trace.WriteLine("Exception: " + ex.Message);
        throw;
      }

      // Only reached when no exception occurred; a failed validation resets the stored license to
      // null.
      _lastRetrievedLicense = license;

      return result;
    }

    public ILicense GetLicenseInfoOnMachine()
    {
      var lastLicenseInfo = RegistryManipulator.ReadRegistry();

      ILicense license = null;
      if(lastLicenseInfo != null)
      {
        license = new License
        {
          SerialKey = CleanupSerialKey(lastLicenseInfo.SerialKey),
          Expires = lastLicenseInfo.Expires,
          IsBlocked = lastLicenseInfo.IsBlocked,
          LicenseFeatures = lastLicenseInfo.LicenseFeatures,
          MachineCode = lastLicenseInfo.MachineCode
        };
      }

      return license;
    }

    public LocalizationInfo GetLocalizationInfo(string serialKey)
    {
      var localizationInfo = new LocalizationInfo();
      try
      {
        localizationInfo.CountryName = _lastRetrievedLicense?.Country;
        // Uses the last validated license; the serialKey argument does not affect the result.
        localizationInfo.CountryCode = LocalizationInfo.GetCountryCodeFromName(_lastRetrievedLicense?.Country);
      }
      catch(Exception ex)
      {
        Console.WriteLine(ex);
      }
      return localizationInfo;
    }

    /// <summary>
    /// Upper-cases the key and then removes every character other than digits, A-Z and hyphens; for
    /// example, " ab-12 c" becomes "AB-12C". A null key throws.
    /// </summary>
    private string CleanupSerialKey(string serialKey)
    {
      serialKey = serialKey.ToUpper();
      serialKey = Regex.Replace(serialKey, "[^0-9A-Z-]", "");
      return serialKey;
    }
  }
}
