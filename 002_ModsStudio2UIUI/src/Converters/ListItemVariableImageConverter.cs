/*
 * Finds the image file for a list entry, list variable or variant by putting Filesystem.BasePath
 * in front of its Image. It returns that path when the file exists and the project-fallback.png
 * path otherwise. The result is a path string, not a loaded image.
 */
using ModsStudio2Library.Models;
using ModsStudio2Library.Models.ScsMod.Variables;
using ModsStudio2Library.Models.Variables;
using System;
using System.Globalization;
using System.Windows.Data;
using System.Windows.Markup;
using StringSplitOptions = System.StringSplitOptions;
using Task = System.Threading.Tasks.Task;

namespace ModsStudio2UI.UI.Converters
{
    public class ListItemVariableImageConverter : MarkupExtension, IValueConverter
    {
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var fallbackImagePath = Filesystem.BasePath + "UI\\Resources\\project-fallback.png";

            // Any other value type gives an empty string here, which the check below turns into
            // the fallback.
            var imagePath = value switch
            {
                ListItem variable =>
                    Filesystem.BasePath + variable.Image,
                ListItemVariable variable =>
                    Filesystem.BasePath + variable.Image,
                Variant variable =>
                    Filesystem.BasePath + variable.Image,
                _ => string.Empty
            };

            string localPath = imagePath;
            
            // A blank path and a missing file both lead to the fallback, so the binding always
            // receives a path.
            if (!string.IsNullOrWhiteSpace(localPath) && System.IO.File.Exists(localPath))
            {
                return localPath;
            }

            return fallbackImagePath;
        }

        public override object ProvideValue(IServiceProvider serviceProvider)
        {
            return this;
        }
    }
}
