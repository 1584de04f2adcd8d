/*
 * Client for the licensing server. Validate posts the serial key and machine code to
 * validateLicense, then asks getLicense for features and company, and maps that second reply into
 * a ValidationResponse. A null return means one of the two calls got no usable answer. A reply
 * whose license is null becomes a Fail with an invalid-key message. Both requests go through one
 * HttpClient that carries the API key.
 */
namespace Dorrador.App.UnicView.AD.UnicViewAD.SerialKeyManager.UnicViewLicensing
{
  using System;
  using System.Net;
  using System.Net.Http;
  using System.Text;
  using Dorrador.App.UnicView.AD.UnicViewAD.ExceptionHandler;
  using Newtonsoft.Json;
  using Newtonsoft.Json.Linq;
  using SKGL;

  internal class UnicViewLicensingSystem
  {
    /// <summary>
    /// The setting is read on every access. Endpoint names are appended directly, so the base must
    /// end with a slash.
    /// </summary>
    private static string BaseUrl => Properties.Settings.Default.LicensingServerBaseUrl;
    private readonly HttpClient _client;

    private const string MESSAGE_SUCCESS = "License accepted.";
    private const string MESSAGE_GENERIC_FAIL = "License could not be validated. Please try again later, or check your intenet connection.";
    private const string MESSAGE_KEY_NOT_FOUND = "Invalid serial key.";
    private const string MESSAGE_MACHINE_LIMIT_REACHED = "The maximum number of machines using this serial key was exceeded.";

    public UnicViewLicensingSystem(string apiKey)
    {
      _client = new HttpClient();

      // These are process-wide settings that apply to every ServicePointManager-based connection
      // in the process, not just this client.
      ServicePointManager.Expect100Continue = true;
      ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;

      // The API key is sent as the authorization header without format validation.
      _client.DefaultRequestHeaders.TryAddWithoutValidation("authorization", apiKey);
    }

    public ValidationResponse Validate(string serialKey, string machineCode)
    {
      var license = ValidateLicense(new
      {
        serialKey = serialKey,
        machineCode = machineCode
      });

      // No answer from the server: the same as an unanswered getLicense (the caller then offers
      // offline licensing).
      if(license == null)
      {
        return null;
      }

      // A "fail" result from validateLicense is not inspected here; only the getLicense reply
      // decides the outcome.
      var licenseDetails = GetLicense(new
      {
        serialKey = serialKey,
        select = "features,company"
      });
      if(licenseDetails == null)
      {
        return null;
      }
      if(licenseDetails.HasNullValue("license"))
      {
        return new ValidationResponse
        {
          License = null,
          ValidationResults = ValidationResults.Fail,
          Message = MESSAGE_KEY_NOT_FOUND
        };
      }

      // The [*] wildcard matches each element of the features array.
      var features = licenseDetails.AsStringList("license.features[*]");

      return new ValidationResponse
      {
        License = new UnicViewLicense
        {
          SerialKey = licenseDetails.AsString("license.serialkey"),
          IsBlocked = licenseDetails.AsBool("license.blocked"),
          Expires = licenseDetails.AsDateTime("license.expires_on"),
          LicenseFeatures = features.Contains("INTERNAL_DEVELOPER") ? new System.Collections.Generic.List<LicenseFeatures> { LicenseFeatures.InternalDeveloper } : new System.Collections.Generic.List<LicenseFeatures>(),
          Country = licenseDetails.AsString("license.company.country")
        },
        ValidationResults = ValidationResults.Success,
        Message = MESSAGE_SUCCESS
      };
    }

    /// <summary>
    /// Blocks on the async calls. Network errors and non-JSON bodies are logged and give null. HTTP
    /// status codes are not checked; the body is parsed whatever the status.
    /// </summary>
    JObject Post(string url, object jsonData)
    {
      JObject result = null;
      try
      {
        var content = new StringContent(JsonConvert.SerializeObject(jsonData), Encoding.UTF8, "application/json");
        result = JObject.Parse(_client.PostAsync(url, content).GetAwaiter().GetResult().Content.ReadAsStringAsync().GetAwaiter().GetResult());
      }
      catch(Exception ex)
      {
        Logger.WriteToLogFile(ex, false);
      }
      return result;
    }

    JObject ValidateLicense(object jsonData)
    {
      JObject response = null;
      string status = "";
      try
      {
        response = Post(BaseUrl + "licenses/validateLicense", jsonData);
        status = response != null ? (string)response["result"] : null;
      }
      catch(Exception ex)
      {
        Logger.WriteToDebugLogFile($"Exception occurred while validating license: {ex.Message}", false);
      }

      // Both "success" and "fail" pass the response on. Any other status, including a missing
      // "result" or no response, gives null.
      switch(status)
      {
        case "success":
          return response;

        case "fail":
          return response;

        default:
          return null;
      }
    }

    JObject GetLicense(object jsonData)
    {
      JObject response = null;
      string status = "";
      try
      {
        response = Post(BaseUrl + "licenses/getLicense", jsonData);
        status = response != null ? (string)response["result"] : null;
      }
      catch(Exception ex)
      {
        Logger.WriteToDebugLogFile($"Exception occurred while getting license: {ex.Message}", false);
      }

      switch(status)
      {
        case "success":
          return response;

        case "fail":
          return response;

        default:
          return null;
      }
    }

    public static string GetMachineCode()
    {
      string machineCode;
      try
      {
        // SKGL derives the code using SHA1. On failure a fixed string is used, so all machines
        // that fail share one code.
        machineCode = SKM.getMachineCode(SKM.getSHA1, false);
      }
      catch(Exception ex)
      {
        machineCode = $"__PLACEHOLDER_MACHINECODE_FROM_FAILURE__";
        Logger.WriteToDebugLogFileAsync($"SKGL.SKM.getMachineCode(SKGL.SKM.getSHA1) failed. Using placeholder value for 'machineCode'.\n\nException: {ex}", false);
      }
      return machineCode;
    }
  }
}
