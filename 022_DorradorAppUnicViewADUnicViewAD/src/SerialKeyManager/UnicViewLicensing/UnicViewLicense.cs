/*
 * License data mapped from a server reply. An Expires at or before now, including MinValue,
 * reports as expired.
 */
namespace Dorrador.App.UnicView.AD.UnicViewAD.SerialKeyManager.UnicViewLicensing
{
  using System;
  using System.Collections.Generic;

  public class UnicViewLicense
  {
    public string SerialKey { get; set; }
    public bool IsBlocked { get; set; }
    public bool IsExpired => DateTime.Compare(Expires, DateTime.Now) < 1;
    public DateTime Expires { get; set; }
    public string Country { get; set; }
    public List<LicenseFeatures> LicenseFeatures { get; set; } = new List<LicenseFeatures>();
  }
}
