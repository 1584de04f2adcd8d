/*
 * Marker attribute with no members; it only records that it was applied to a parameter, property,
 * method, field or delegate.
 */
namespace Dorrador.App.UnicView.AD.UnicViewAD.Properties
{
  using System;

  [AttributeUsage(AttributeTargets.Parameter | AttributeTargets.Property | AttributeTargets.Method | AttributeTargets.Field | AttributeTargets.Delegate, AllowMultiple = false, Inherited = true)]
  public sealed class CanBeNullAttribute : Attribute
  {
  }
}
