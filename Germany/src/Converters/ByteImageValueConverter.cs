/*
 * Turns a byte array into an ImageSource for one-way binding, returning null when there are no
 * bytes.
 */
using System;
using System.Globalization;
using System.IO;
using Xamarin.Forms;

namespace Germany.Converters
{
	public class ByteImageValueConverter : IValueConverter
	{
		public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
		{
			if (value != null)
				return ImageSource.FromStream(() => new MemoryStream((byte[])value));
			else
				return null;
		}

		public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
		{
			throw new NotImplementedException();
		}
	}
}
