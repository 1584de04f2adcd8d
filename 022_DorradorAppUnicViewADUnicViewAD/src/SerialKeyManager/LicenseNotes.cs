namespace Dorrador.App.UnicView.AD.UnicViewAD.SerialKeyManager
{
  using System.Collections.Generic;

  /// <summary>
  /// Hold the structure of the <c>notes</c> field in licenses.
  /// </summary>
  public class LicenseNotes
  {
    /// <summary>Salesman.</summary>
    public string sman { get; set; }

    /// <summary>Distributor type.</summary>
    public string distType { get; set; }

    /// <summary>Custom type.</summary>
    public string cstmType { get; set; }

    /// <summary>'cpny' object.</summary>
    public Cpny cpny { get; set; }

    /// <summary>Country.</summary>
    public string ctry { get; set; }

    /// <summary>'contacts' array.</summary>
    public List<IContact> contacts { get; set; }

    /// <summary>
    /// Keeps the company as an object with a name member rather than a plain string.
    /// </summary>
    public class Cpny
    {
      /// <summary>Company's name.</summary>
      public string name { get; set; }
    }

    /// <summary>
    /// Contacts are typed by interface, so filling this list through a JSON deserializer needs a
    /// concrete type supplied to it.
    /// </summary>
    public interface IContact
    {
      /// <summary>Member's name.</summary>
      string name { get; set; }

      /// <summary>Contact's e-mail.</summary>
      string email { get; set; }
    }
  }
}
