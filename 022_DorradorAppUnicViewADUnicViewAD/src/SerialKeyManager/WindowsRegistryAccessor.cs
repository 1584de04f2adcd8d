namespace Dorrador.App.UnicView.AD.UnicViewAD.SerialKeyManager
{
  using System;
  using System.IO;
  using System.Collections;
  using System.Windows.Forms;
  using Microsoft.Win32;

  /// <summary>
  /// Class to handle read/write of serial keys in the system's Windows Registry.
  /// </summary>
  public class WindowsRegistryAccessor
  {
    /// <summary>
    /// Under the current user, this key is separate from the one RegistryManipulator uses.
    /// </summary>
    internal static string RegistryPath = Path.Combine(@"SOFTWARE", Application.CompanyName, Application.ProductName, "SN");

    private const string SerialKeyKeyName = "SN";
    private const string LicenseFeaturesKeyName = "LF";

    /// <summary>
    /// Writes the serial key on the Windows registry.
    /// </summary>
    public static void WriteRegistry(string serialKey, bool[] features)
    {
      RegistryKey registryKey = Registry.CurrentUser.CreateSubKey(RegistryPath);
      if(registryKey == null)
      {
        return;
      }
      registryKey.SetValue(SerialKeyKeyName, serialKey);
      // Packs the flags into one int with bit i set for features[i]. Example: {true, false, true}
      // stores 5. More than 32 flags throw in CopyTo.
      var destination = new int[1];
      var serializedBitArray = new BitArray(features);
      serializedBitArray.CopyTo(destination, 0);
      registryKey.SetValue(LicenseFeaturesKeyName, destination[0]);
      registryKey.Close();
    }

    /// <summary>
    /// Reads a serial key on the Windows registry.
    /// </summary>
    public static Tuple<string, bool[]> ReadRegistry()
    {
      RegistryKey registryKey = Registry.CurrentUser.OpenSubKey(RegistryPath);
      try
      {
        bool[] key = new bool[8];

        // Read back as one byte, so only the first 8 flags return. A stored value above 255, a
        // missing key or a missing value yields (null, null).
        var serializedBitArray = new BitArray(new[] { Convert.ToByte(registryKey.GetValue(LicenseFeaturesKeyName).ToString()) });
        serializedBitArray.CopyTo(key, 0);

        return new Tuple<string, bool[]>(registryKey.GetValue(SerialKeyKeyName).ToString(), key);
      }
      catch(Exception)
      {
        return new Tuple<string, bool[]>(null, null);
      }
    }
  }
}
