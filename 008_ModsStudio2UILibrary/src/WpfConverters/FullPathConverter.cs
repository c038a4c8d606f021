/*
 * Turns a bound BitmapImage into a readable path string for display, converting in one direction
 * only.
 */
using System;
using System.Globalization;
using System.Windows.Data;
using System.Windows.Media.Imaging;
using System.Web;
using System.Runtime.CompilerServices;

namespace ModsStudio2UILibrary.WpfConverters
{
    ///<summary>
    ///
    /// Converts a BitmapImage instance to its full path without the leading file schema.
    ///
    ///</summary>
    public class FullPathConverter : System.Windows.Data.IValueConverter
    {

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var valueAsImage = value as BitmapImage;

            if (valueAsImage is null)
            {
                return string.Empty;
            }

            var source = valueAsImage.UriSource;
            if (source is null)
            {
                return string.Empty;
            }

            var urlDecoded = Uri.UnescapeDataString(source.IsAbsoluteUri ? source.AbsolutePath : source.OriginalString);

            return urlDecoded;
        }

    }

}
