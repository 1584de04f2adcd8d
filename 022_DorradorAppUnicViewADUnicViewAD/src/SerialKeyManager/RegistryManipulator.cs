/*
 * Stores a license under a per-user registry key and rebuilds it later. The serial key is stored
 * as plain text. The blocked flag, expiry and features are AES-encrypted strings stored as binary
 * values. Writing and reading match up through the feature enum's member names, so a feature
 * renamed in the enum is no longer found in previously written data. Reading fails as a whole,
 * returning null, when any value is missing or cannot be decrypted.
 */
namespace Dorrador.App.UnicView.AD.UnicViewAD.SerialKeyManager
{
  using System;
  using System.Linq;
  using System.IO;
  using System.Windows.Forms;
  using System.Collections.Generic;
  using Microsoft.Win32;
  using Newtonsoft.Json.Linq;

  /// <summary>
  /// Class to handle read/write of serial keys in the system's Windows Registry.
  /// </summary>
  public class RegistryManipulator
  {
    /// <summary>
    /// For example, this gives SOFTWARE\Company\Product\License AD under HKEY_CURRENT_USER.
    /// </summary>
    internal static string RegistryPath = @"SOFTWARE\" + Application.CompanyName + Path.DirectorySeparatorChar + Application.ProductName + Path.DirectorySeparatorChar + "License AD";

    private const string SerialKeyKeyName = "SN";
    private const string ExpiresKeyName = "Expires";
    private const string IsBlockedKeyName = "IsBlocked";
    private const string FeaturesKeyName = "Features";
    private const string LicenseFeaturesKeyName = "LF";

    /// <summary>
    /// Writes the serial key on the Windows registry.
    /// </summary>
    public static void WriteRegistry(ILicense license)
    {
      var serialKey = license.SerialKey;

      // CreateSubKey opens the key or creates it, so each write overwrites the previous values.
      using(RegistryKey registryKey = Registry.CurrentUser.CreateSubKey(RegistryPath))
      {
        if(registryKey == null) return;
        SetSerialKey(registryKey, serialKey);
        SetIsBlocked(registryKey, license.IsBlocked);
        SetExpires(registryKey, license.Expires);
        SetFeatures(registryKey, license.LicenseFeatures);
      }
    }

    private static void SetSerialKey(RegistryKey registryKey, string serialKey)
    {
      registryKey.SetValue(SerialKeyKeyName, serialKey);
    }

    private static void SetIsBlocked(RegistryKey registryKey, bool isBlocked)
    {
      // bool.ToString produces "True" or "False", which bool.TryParse in GetIsBlocked reads back.
      byte[] database = AesEncryptor.EncryptStringToBytes_Aes(isBlocked.ToString());
      registryKey.SetValue(IsBlockedKeyName, database);
    }

    private static void SetExpires(RegistryKey registryKey, DateTime expires)
    {
      // The date is written in the current culture's default format and read back by
      // DateTime.TryParse, which also uses the current culture.
      byte[] database = AesEncryptor.EncryptStringToBytes_Aes(expires.ToString());
      registryKey.SetValue(ExpiresKeyName, database);
    }

    private static void SetFeatures(RegistryKey registryKey, IEnumerable<LicenseFeatures> licenseFeatures)
    {
      var featuresList = new List<string>();
      // Every enum member is written, not only the held ones, each as 'Name':'True' or
      // 'Name':'False'.
      foreach(var type in Enum.GetValues(typeof(LicenseFeatures)).Cast<LicenseFeatures>())
      {
        var name = Enum.GetName(typeof(LicenseFeatures), type);
        var containsValue = licenseFeatures.Contains(type);
        featuresList.Add($"'{name}':'{containsValue}'");
      }

      // The doubled braces produce literal braces, giving a single-quoted JSON object that
      // JObject.Parse accepts.
      var encryptedFeaturesString = AesEncryptor.EncryptStringToBytes_Aes($"{{{string.Join(",", featuresList)}}}");

      registryKey.SetValue(FeaturesKeyName, encryptedFeaturesString);
    }

    /// <summary>
    /// Reads a serial key on the Windows registry.
    /// </summary>
    public static ILicense ReadRegistry()
    {
      using(RegistryKey registryKey = Registry.CurrentUser.OpenSubKey(RegistryPath))
      {
        // No key means no license was ever stored for this user account.
        if(registryKey == null) return null;
        try
        {
          // The machine code is not stored; it is recomputed for the current machine. A missing
          // value makes a getter throw, and the catch turns that into null.
          var license = new License
          {
            SerialKey = GetSerialKey(registryKey),
            Expires = GetExpires(registryKey),
            IsBlocked = GetIsBlocked(registryKey),
            LicenseFeatures = GetFeatures(registryKey),
            MachineCode = UnicViewLicensing.UnicViewLicensingSystem.GetMachineCode()
          };
          return license;
        }
        catch(Exception ex)
        {
          System.Diagnostics.Trace.WriteLine(ex.Message);
          return null;
        }
      }
    }

    private static string GetSerialKey(RegistryKey registryKey)
    {
      // GetValue returns null for a missing value, so ToString throws here.
      return registryKey.GetValue(SerialKeyKeyName).ToString();
    }

    private static DateTime GetExpires(RegistryKey registryKey)
    {
      // Unparsable text yields DateTime.MinValue, which IsExpired reports as expired.
      return DateTime.TryParse(AesEncryptor.DecryptStringFromBytes_Aes(registryKey.GetValue(ExpiresKeyName) as byte[]), out DateTime expires) ? expires : DateTime.MinValue;
    }

    private static bool GetIsBlocked(RegistryKey registryKey)
    {
      // A failed parse leaves isBlocked false.
      _ = bool.TryParse(AesEncryptor.DecryptStringFromBytes_Aes(registryKey.GetValue(IsBlockedKeyName) as byte[]), out bool isBlocked);
      return isBlocked;
    }

    private static List<LicenseFeatures> GetFeatures(RegistryKey registryKey)
    {
      var decryptedString = AesEncryptor.DecryptStringFromBytes_Aes(registryKey.GetValue(FeaturesKeyName) as byte[]);

      var jObj = JObject.Parse(decryptedString);

      var features = new List<LicenseFeatures>();
      foreach(var type in Enum.GetValues(typeof(LicenseFeatures)).Cast<LicenseFeatures>())
      {
        var name = Enum.GetName(typeof(LicenseFeatures), type);

        // A missing member name gives a null token, so the parse fails and the feature is skipped,
        // just as for "False".
        if(bool.TryParse(jObj[name]?.ToString(), out bool hasFeature))
        {
          if(hasFeature)
          {
            features.Add(type);
          }
        }
      }
      return features;
    }
  }
}
