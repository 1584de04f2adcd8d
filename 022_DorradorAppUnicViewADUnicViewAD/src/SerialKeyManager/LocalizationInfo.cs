/*
 * Country name and code pair, both empty strings by default.
 */
namespace Dorrador.App.UnicView.AD.UnicViewAD.SerialKeyManager
{
  public class LocalizationInfo
  {
    public string CountryName { get; set; } = "";

    public string CountryCode { get; set; } = "";
    
    public static string GetCountryCodeFromName(string countryName)
    {
      string countryCode = "";
      // The match is exact and case-sensitive; every other name, including null, maps to "US".
      if(countryName == "Brazil")
      {
        countryCode = "BR";
      }
      else
      {
        countryCode = "US";
      }
      return countryCode;
    }
  }
}
