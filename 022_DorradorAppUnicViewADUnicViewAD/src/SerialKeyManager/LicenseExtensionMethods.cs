/*
 * A null license or a null feature list yields false, not an exception.
 */
namespace Dorrador.App.UnicView.AD.UnicViewAD.SerialKeyManager
{
  public static class LicenseExtensionMethods
  {
    internal static bool IsDeveloper(this ILicense license)
    {
      if(license == null) return false;
      return license.LicenseFeatures?.Contains(LicenseFeatures.InternalDeveloper) == true;
    }
  }
}
