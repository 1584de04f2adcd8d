using System;

namespace Dorrador.Lib.HelperClasses
{
    /// <summary>
    /// Position of a property in the property grid, read by PropertySorter.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property)]
    public class PropertyOrderAttribute : Attribute
    {
        public int Order { get; }

        public PropertyOrderAttribute(int order)
        {
            Order = order;
        }
    }

    /// <summary>
    /// Number of hex digits IntToHexTypeConverter shows for the property.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property)]
    public class HexDigitsAttribute : Attribute
    {
        public int Digits { get; }

        public HexDigitsAttribute(int digits)
        {
            Digits = digits;
        }
    }

    /// <summary>
    /// The value that switches the property's feature off (such as -1 for no icon).
    /// </summary>
    [AttributeUsage(AttributeTargets.Property)]
    public class InvalidatingValueAttribute : Attribute
    {
        public object Value { get; }

        public InvalidatingValueAttribute(object value)
        {
            Value = value;
        }
    }

    /// <summary>
    /// Marks the property whose value the canvas previews for the element.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property)]
    public class DefaultPreviewPropertyAttribute : Attribute
    {
    }
}
