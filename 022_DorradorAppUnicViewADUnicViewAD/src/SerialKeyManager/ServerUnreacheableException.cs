/*
 * Exception that the validator throws when the licensing server gives no usable answer.
 */
namespace Dorrador.App.UnicView.AD.UnicViewAD.SerialKeyManager
{
  using System;

  internal class ServerUnreacheableException : Exception
  {
    public ServerUnreacheableException()
    {
    }

    public ServerUnreacheableException(string message) : base(message)
    {
    }
  }
}
