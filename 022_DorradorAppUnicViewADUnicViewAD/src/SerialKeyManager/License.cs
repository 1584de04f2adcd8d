/*
 * Mutable license record whose feature list starts empty rather than null.
 */
namespace Dorrador.App.UnicView.AD.UnicViewAD.SerialKeyManager
{
  using System;
  using System.Collections.Generic;

  public class License : ILicense
  {
    public string SerialKey { get; set; }

    public bool IsBlocked { get; set; }

    /// <summary>
    /// A Compare result below 1 means Expires is at or before now, so a license that expires
    /// exactly now counts as expired.
    /// </summary>
    public bool IsExpired => DateTime.Compare(Expires, DateTime.Now) < 1;

    public DateTime Expires { get; set; }

    public string MachineCode { get; set; }

    public List<LicenseFeatures> LicenseFeatures { get; set; } = new List<LicenseFeatures>();
  }
}
