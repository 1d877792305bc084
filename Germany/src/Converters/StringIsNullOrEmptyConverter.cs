/*
 * Reports whether a bound string is null or empty, for one-way binding only.
 */
using System;
using System.Globalization;
using Xamarin.Forms;

namespace Germany.Converters
{
    public class StringIsNullOrEmptyConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // The cast throws for a non-string value; both null and "" give true.
            return string.IsNullOrEmpty((string)value);
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
