/*
 * Maps an integer alarm state to a brush for display: 0 gives gray and any other value gives red.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Media;
using System.Globalization;

namespace selvovel.Converters
{
    public class AlmToColorConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // The value must be a boxed int; null or another type throws. With no ConvertBack, the
            // converter only works one way.
            int state = (int)value;
            if (state == 0)
                return Brushes.Gray;
            else
                return Brushes.Red;   
        }

        public object ConvertBack(object value, Type targetType, object parameter,
            CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
