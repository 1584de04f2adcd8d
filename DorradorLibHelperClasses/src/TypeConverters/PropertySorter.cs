/*
 * Supplies the property grid with a nested object's properties in a set order.
 * GetPropertiesSupported tells the grid that this converter provides them. GetProperties then
 * reads the object's descriptors and ranks them by PropertyOrder, counting a missing attribute as
 * int.MaxValue, and breaks ties by name.
 */
using System;
using System.ComponentModel;
using System.Linq;

namespace Dorrador.Lib.HelperClasses.TypeConverters
{
    /// <summary>
    /// Lists an object's properties in the grid by their PropertyOrder, unordered ones last by
    /// name.
    /// </summary>
    public class PropertySorter : ExpandableObjectConverter
    {
        public override bool GetPropertiesSupported(ITypeDescriptorContext context)
        {
            return true;
        }

        public override PropertyDescriptorCollection GetProperties(ITypeDescriptorContext context, object value, Attribute[] attributes)
        {
            var properties = TypeDescriptor.GetProperties(value, attributes);
            var names = properties.Cast<PropertyDescriptor>()
                                  .OrderBy(x => (x.Attributes[typeof(PropertyOrderAttribute)] as PropertyOrderAttribute)?.Order ?? int.MaxValue)
                                  .ThenBy(x => x.Name)
                                  .Select(x => x.Name)
                                  .ToArray();
            // Sort returns a new collection in the order of the name array, and properties itself
            // is left unsorted.
            return properties.Sort(names);
        }
    }
}
