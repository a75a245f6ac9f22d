/*
 * Turns a ushort code into a display string for WPF bindings: codes 1 through 15 map to fifteen
 * fixed labels in three groups of five, and anything else yields "Error".
 */
#region
using System;
using System.Globalization;
using System.Windows.Data;

#endregion

namespace selvovel.Converters
{
    public class UshortToSeedTypeConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // The value is unboxed directly, so it must arrive as a boxed ushort; a boxed int or a
            // null throws instead of reaching the default branch.
            switch ((ushort) value)
            {
                // Codes 1 to 5 share the first prefix, with the suffix rising with the code; for
                // example, 3 returns "1064-50".
                case 1:
                    return "1064-10";
                case 2:
                    return "1064-30";
                case 3:
                    return "1064-50";
                case 4:
                    return "1064-70";
                case 5:
                    return "1064-100";

                case 6:
                    return "532-5";
                case 7:
                    return "532-15";
                case 8:
                    return "532-20";
                case 9:
                    return "532-40";
                case 10:
                    return "532-60";

                case 11:
                    return "355-2";
                case 12:
                    return "355-10";
                case 13:
                    return "355-15";
                case 14:
                    return "355-30";
                case 15:
                    return "355-40";

                // Zero and every code above 15 end up here, so the binding shows "Error" instead
                // of throwing.
                default:
                    return "Error";
            }
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Bindings that use this converter must be one-way, because any write-back throws.
            throw new NotSupportedException();
        }
    }
}
