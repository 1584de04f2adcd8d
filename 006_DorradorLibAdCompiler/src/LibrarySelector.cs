using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Linq;

namespace Dorrador.Lib.AdCompiler
{
    /// <summary>
    /// Shows a library id (LibId) in the property grid as "id - file name" and offers the project's
    /// libraries of one kind as a drop-down. The program fills the reports of each kind.
    /// </summary>
    public abstract class LibrarySelector : TypeConverter
    {
        protected abstract List<IResourceAllocationReport> Reports { get; }

        public override bool GetStandardValuesSupported(ITypeDescriptorContext context) => true;

        public override StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
        {
            return new StandardValuesCollection((Reports ?? new List<IResourceAllocationReport>()).Select(x => (int)x.Id).OrderBy(x => x).ToList());
        }

        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
        {
            return sourceType == typeof(string) || base.CanConvertFrom(context, sourceType);
        }

        /// <summary>
        /// Reads the id in front of the text, so both "3" and "3 - Icons.ico" give 3.
        /// </summary>
        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
        {
            if (value is string text)
            {
                return int.Parse(text.Split(new[] { " - " }, StringSplitOptions.None)[0].Trim(), CultureInfo.InvariantCulture);
            }

            return base.ConvertFrom(context, culture, value);
        }

        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
        {
            if (destinationType == typeof(string) && value is int id)
            {
                var report = Reports?.FirstOrDefault(x => x.Id == id);
                return report == null ? id.ToString(CultureInfo.InvariantCulture) : $"{id} - {report.FileName}";
            }

            return base.ConvertTo(context, culture, value, destinationType);
        }
    }
}
