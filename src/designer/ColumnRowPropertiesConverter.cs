using System;
using System.ComponentModel;
using System.Reflection;
using System.ComponentModel.Design;
using System.ComponentModel.Design.Serialization;
using de.jalveren.dynamicgridpanel.types;
using System.Globalization;

namespace de.jalveren.dynamicgridpanel.designer
{
    /// <summary>
    /// Converter for the serialization instructions of a ColumnRowProperties object
    /// </summary>
    public class ColumnRowPropertiesConverter : TypeConverter
    {
        /// <summary>
        /// Can always convert to an InstanceDescriptor.
        /// </summary>
        /// <param name="context"></param>
        /// <param name="destinationType"></param>
        /// <returns></returns>
        public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
        {
            // Only InstanceDescriptor is added; every other destination is decided by the base
            // converter.
            if (destinationType.Equals(typeof(InstanceDescriptor)))
                return true;
            else
                return base.CanConvertTo(context, destinationType);
        }

        /// <summary>
        /// Convert to an instance descriptor.
        /// This causes the serialization to call the appropriate constructor instead of assigning parameters to the newly created instance.
        /// </summary>
        /// <param name="context"></param>
        /// <param name="culture"></param>
        /// <param name="value"></param>
        /// <param name="destinationType"></param>
        /// <returns></returns>
        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
        {
            if (destinationType == typeof(InstanceDescriptor))
            {
                // fetch constructor + parameters
                ConstructorInfo ci = typeof(ColumnRowProperties).GetConstructor(new Type[] { typeof(RowProperty[]), typeof(ColumnProperty[]) });
                ColumnRowProperties cp = (value as ColumnRowProperties);
                // If the constructor is missing or value is not a ColumnRowProperties, conversion
                // falls back to the base converter.
                if ((ci != null) && (cp != null))
                {
                    // return serializable instruction 
                    return new InstanceDescriptor(ci, new object[] { cp.rows, cp.columns });
                }
            }
            return base.ConvertTo(context, culture, value, destinationType);
        }

    }
}
