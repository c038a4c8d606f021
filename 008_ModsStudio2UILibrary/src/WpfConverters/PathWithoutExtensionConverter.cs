/*
 * Produces a BitmapImage's bare file name for display, one way only. It returns an empty string
 * when there is no image or no URI source.
 */
using System;
using System.Globalization;
using System.IO;
using System.Windows.Data;
using System.Windows.Media.Imaging;
using System.Web;

namespace ModsStudio2UILibrary.WpfConverters
{
    ///<summary>
    ///
    /// Converts a BitmapImage instance to just its file name without the extension.
    ///
    ///</summary>
    public class PathWithoutExtensionConverter : System.Windows.Data.IValueConverter
    {

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {

            var valueAsImage = value as System.Windows.Media.Imaging.BitmapImage;

            if (valueAsImage is null)
            {
                return string.Empty;
            }

            var source = valueAsImage.UriSource;
            if (source is null)
            {
                return string.Empty;
            }

            var sourcePath = source.IsAbsoluteUri ? source.AbsolutePath : source.OriginalString;
            // The name is cut out before unescaping, so an encoded space survives the cut:
            // /C:/Mods/my%20icon.png gives my%20icon, then my icon.
            return Uri.UnescapeDataString(Path.GetFileNameWithoutExtension(sourcePath));

        }

    }

}
