/*
 * Outcome of one validation: the result kind, a user-facing message and, on success, the license.
 */
namespace Dorrador.App.UnicView.AD.UnicViewAD.SerialKeyManager.UnicViewLicensing
{
  public class ValidationResponse
  {
    public ValidationResults ValidationResults { get; set; }
    public string Message { get; set; }
    public UnicViewLicense License { get; set; }
  }
}
