/*
 * Shows a bool as a mode label in Chinese: true gives the automatic-mode text, false gives the
 * manual-mode text.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Globalization;

namespace selvovel.Converters
{
    public class BoolToStringConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            bool b = (bool)value;

            if (b)
            {            
                return "自动模式";
            }
            else
            {
                return "手动模式";
            }
        }

        /// <summary>
        /// This converter cannot convert back, so a two-way binding that writes through it throws.
        /// </summary>
        public object ConvertBack(object value, Type targetType, object parameter,
            CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
