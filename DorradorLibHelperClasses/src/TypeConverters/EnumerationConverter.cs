using System;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Reflection;

namespace Dorrador.Lib.HelperClasses.TypeConverters
{
    /// <summary>
    /// Shows each enum member by the Description (LocalizedDescription) of its field, or by its
    /// name when it has none, and reads either back.
    /// </summary>
    public class EnumerationConverter : EnumConverter
    {
        public EnumerationConverter(Type type) : base(type)
        {
        }

        private string GetText(FieldInfo field)
        {
            // Attributes derived from DescriptionAttribute count too. The first one found supplies
            // the text.
            return (field.GetCustomAttributes(typeof(DescriptionAttribute), false).FirstOrDefault() as DescriptionAttribute)?.Description ?? field.Name;
        }

        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
        {
            // Enum.GetName gives null for a value with no member of its own, such as an undefined
            // number. Such values fall through to EnumConverter.
            if (destinationType == typeof(string) && value != null && EnumType.GetField(Enum.GetName(EnumType, value) ?? "") is FieldInfo field)
            {
                return GetText(field);
            }

            return base.ConvertTo(context, culture, value, destinationType);
        }

        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
        {
            // The text must match exactly, with case. If two members share a text, the first field
            // wins. Any other text falls through to EnumConverter, which parses member names.
            if (value is string text && EnumType.GetFields(BindingFlags.Public | BindingFlags.Static).FirstOrDefault(x => GetText(x) == text) is FieldInfo field)
            {
                return field.GetValue(null);
            }

            return base.ConvertFrom(context, culture, value);
        }
    }
}
