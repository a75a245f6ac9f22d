/*
 * Maps a bool to an indicator brush, LawnGreen for true and Gray for false, for one-way bindings
 * only.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Media;
using System.Globalization;

namespace selvovel.Converters
{
    public class BoolToColorConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Unboxing needs a boxed bool; null throws NullReferenceException and any other type
            // throws InvalidCastException.
            bool pwr = (bool)value;
            if (pwr)
            {
                return Brushes.LawnGreen;
            }
            else
            {
                return Brushes.Gray;
            }
        }

        public object ConvertBack(object value, Type targetType, object parameter,
            CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
