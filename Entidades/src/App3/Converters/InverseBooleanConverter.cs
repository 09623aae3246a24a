using System;
using System.Globalization;
using Xamarin.Forms;

namespace App3.Converters
{
    /// <summary>
    /// Binds a control to the opposite of a flag, e.g. enabled while not busy.
    /// </summary>
    public class InverseBooleanConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return !(bool)value;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return !(bool)value;
        }
    }
}
