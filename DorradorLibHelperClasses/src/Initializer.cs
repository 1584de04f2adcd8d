using System.ComponentModel;

namespace Dorrador.Lib.HelperClasses
{
    public static class Initializer
    {
        /// <summary>
        /// Gives every writable public property that carries a DefaultValue attribute that value.
        /// </summary>
        public static void IntializePropertyValues(object obj)
        {
            foreach (PropertyDescriptor property in TypeDescriptor.GetProperties(obj))
            {
                if (!property.IsReadOnly && property.Attributes[typeof(DefaultValueAttribute)] is DefaultValueAttribute defaultValue)
                {
                    property.SetValue(obj, defaultValue.Value);
                }
            }
        }
    }
}
