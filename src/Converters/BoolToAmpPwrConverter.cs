/*
 * Turns a power flag into button caption text: true gives "Turn Off" and false gives "Turn On", so
 * the caption names the opposite of the current state.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Globalization;

namespace selvovel.Converters
{
    public class BoolToAmpPwrConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            bool pwr = (bool)value;
            if (pwr)
            {
                return "Turn Off";
            }
            else
            {
                return "Turn On";
            }
        }

        /// <summary>
        /// This converter only works one way; a binding that writes back through it throws.
        /// </summary>
        public object ConvertBack(object value, Type targetType, object parameter,
            CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
