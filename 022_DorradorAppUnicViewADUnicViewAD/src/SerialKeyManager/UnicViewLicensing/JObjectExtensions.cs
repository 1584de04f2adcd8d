/*
 * Readers for a JSON response that never throw. Each selects a token by JSONPath and turns any
 * failure, including a missing token, into a fixed fallback: false, null, an empty list or
 * DateTime.MinValue.
 */
namespace Dorrador.App.UnicView.AD.UnicViewAD.SerialKeyManager.UnicViewLicensing
{
  using System;
  using System.Collections.Generic;
  using Newtonsoft.Json.Linq;

  public static class JObjectExtensions
  {
    /// <summary>
    /// Returns true only when the token exists and is null or an empty string. A missing token, or
    /// an object token such as a populated license, throws inside and yields false.
    /// </summary>
    public static bool HasNullValue(this JObject response, string path)
    {
      try
      {
        return string.IsNullOrEmpty(response.SelectToken(path).Value<string>());
      }
      catch(Exception)
      {
        return false;
      }
    }

    public static string AsString(this JObject response, string path)
    {
      try
      {
        return response.SelectToken(path).Value<string>();
      }
      catch(Exception)
      {
        return null;
      }
    }

    /// <summary>
    /// Collects feature_name from each matched token. If any one item lacks it, the whole result
    /// becomes empty.
    /// </summary>
    public static List<string> AsStringList(this JObject response, string path)
    {
      try
      {
        var toReturn = new List<string>();

        foreach(var item in response.SelectTokens(path))
        {
          var value = item["feature_name"].Value<string>();
          toReturn.Add(value);
        }

        return toReturn;
      }
      catch(Exception)
      {
        return new List<string>();
      }
    }

    public static bool AsBool(this JObject response, string path)
    {
      try
      {
        return Convert.ToBoolean(response.SelectToken(path).Value<bool>());
      }
      catch(Exception)
      {
        return false;
      }
    }

    /// <summary>
    /// A missing or non-date token gives MinValue, which both license types treat as expired.
    /// </summary>
    public static DateTime AsDateTime(this JObject response, string path)
    {
      try
      {
        return Convert.ToDateTime(response.SelectToken(path).Value<DateTime>());
      }
      catch(Exception)
      {
        return DateTime.MinValue;
      }
    }
  }
}
