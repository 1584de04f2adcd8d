using System;
using System.ComponentModel;
using System.Reflection;

namespace Dorrador.Lib.Modbus
{
    /// <summary>
    /// Display names of enum members: the member's Description, or its name when it has none.
    /// </summary>
    public static class Localization
    {
        public static string GetDisplayName(Type enumType, object value)
        {
            var name = Enum.GetName(enumType, value);
            var field = name == null ? null : enumType.GetField(name);
            return field?.GetCustomAttribute<DescriptionAttribute>()?.Description ?? name ?? value?.ToString();
        }

        /// <summary>
        /// Returns the member name whose display name is displayName, for Enum.Parse.
        /// </summary>
        public static string GetDisplayNameInEnum(Type enumType, string displayName)
        {
            foreach (var name in Enum.GetNames(enumType))
            {
                if (GetDisplayName(enumType, Enum.Parse(enumType, name)) == displayName)
                    return name;
            }

            return displayName;
        }
    }
}
