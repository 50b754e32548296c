/*
 * Lets TypeConverter-based code turn strings into DateZero and DateZero into strings. Incoming
 * strings go through DateZero.Parse with the supplied culture. Outgoing values use the sortable
 * "s" format, which prints unknown parts as zeros, e.g. "1980-00-00T00:00:00". Null maps to null
 * both ways, and other types go to the base converter.
 */
using System;
using System.ComponentModel;
using System.Globalization;

namespace fenlaNex.Core.Components
{
    public class DateZeroConverter : TypeConverter
    {
        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
        {
            if (sourceType == typeof(string))
                return true;
            return base.CanConvertFrom(context, sourceType);
        }

        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
        {
            var valueStr = value as string;
            if (valueStr != null)
                return DateZero.Parse(valueStr, culture);
            else
                return value == null
                ? null
                : base.ConvertFrom(context, culture, value);
        }

        public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
        {
            if (destinationType == typeof(string))
                return true;

            return base.CanConvertTo(context, destinationType);
        }

        /// <summary>
        /// The "s" pattern does not vary by culture, so the culture argument does not change the
        /// text.
        /// </summary>
        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
        {
            var asZero = value as DateZero;
            if (destinationType == typeof(string) && asZero != null)
                return asZero.ToString("s", culture);
            else
                return value == null
                    ? null
                    : base.ConvertTo(context, culture, value, destinationType);
        }
    }
}
