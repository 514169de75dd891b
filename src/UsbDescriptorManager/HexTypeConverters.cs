using System;
using System.ComponentModel;
using System.Globalization;

namespace UsbDescriptorManager
{
    /// <summary>
    /// Shows a 16-bit value in the property grid as hex ("0x1F55") and takes hex text back
    /// ("0x1F55" or "1F55").
    /// </summary>
    public class UInt16HexTypeConverter : TypeConverter
    {
        private readonly Type _ValueType;

        private readonly string _Format;

        public UInt16HexTypeConverter() : this(typeof(UInt16), "X4") { }

        protected UInt16HexTypeConverter(Type valueType, string format)
        {
            _ValueType = valueType;
            _Format = format;
        }

        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
        {
            return sourceType == typeof(string) || base.CanConvertFrom(context, sourceType);
        }

        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
        {
            string text = value as string;
            if (text == null)
                return base.ConvertFrom(context, culture, value);
            // Convert takes an optional 0x prefix with base 16. A value too large for the type throws.
            return Convert.ChangeType(Convert.ToUInt64(text.Trim(), 16), _ValueType, culture);
        }

        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
        {
            // Enum values (such as a read-only bDescriptorType) convert through their number.
            if (destinationType == typeof(string) && value is IConvertible)
                return "0x" + Convert.ToUInt64(value, culture).ToString(_Format);
            return base.ConvertTo(context, culture, value, destinationType);
        }
    }

    /// <summary>
    /// Shows a byte in the property grid as hex ("0x40") and takes hex text back ("0x40" or "40").
    /// </summary>
    public class ByteHexTypeConverter : UInt16HexTypeConverter
    {
        public ByteHexTypeConverter() : base(typeof(byte), "X2") { }
    }
}
