/*
 * Decides whether the description and image areas of a list entry, list variable or variant are
 * shown, returning Visibility.Visible or Collapsed. It reads the same Description and Image fields
 * as the other list converters. The converter parameter picks which area is being asked about.
 */
using ModsStudio2Library.Models;
using ModsStudio2Library.Models.ScsMod.Variables;
using ModsStudio2Library.Models.Variables;
using System;
using System.Globalization;
using System.IO;
using System.Windows;
using System.Windows.Data;
using System.Windows.Markup;
using File = System.IO.File;
using Path = System.IO.Path;
using StringSplitOptions = System.StringSplitOptions;
using Task = System.Threading.Tasks.Task;

namespace ModsStudio2UI.UI.Converters
{
    public class ListItemVariableVisibilityConverter : MarkupExtension, IValueConverter
    {
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            string description;
            string imagePath;
            switch (value)
            {
                // ListItemVariable is tested before ListItem. Any other value counts as having
                // neither a description nor an image.
                case ListItemVariable variable:
                    imagePath = Filesystem.BasePath + variable.Image;
                    description = variable.Description;
                    break;
                case ListItem variable:
                    imagePath = Filesystem.BasePath + variable.Image;
                    description = variable.Description;
                    break;
                case Variant variable:
                    imagePath = Filesystem.BasePath + variable.Image;
                    description = variable.Description;
                    break;
                default:
                    description = string.Empty;
                    imagePath = string.Empty;
                    break;
            }

            // The raw text is checked, without the line-break replacement that the description
            // converter applies, and whitespace-only text counts as missing.
            bool hasDescription = !string.IsNullOrWhiteSpace(description);
            // For the three matched types the path includes Filesystem.BasePath, so the
            // File.Exists check on the combined path decides whether an image counts.
            bool hasImage = !string.IsNullOrWhiteSpace(imagePath) && File.Exists(imagePath);

            // A VariableProperty parameter asks about one area. For example, a variable with a
            // description but no image file is Visible for Description and Collapsed for Image.
            if (parameter is VariableProperty view)
            {
                switch (view)
                {
                    case VariableProperty.Description:
                        return hasDescription ? Visibility.Visible : Visibility.Collapsed;
                    case VariableProperty.Image:
                        return hasImage ? Visibility.Visible : Visibility.Collapsed;
                    default:
                        return (hasDescription || hasImage) ? Visibility.Visible : Visibility.Collapsed;
                }
            }
            
            // With no VariableProperty parameter the result matches the default case above:
            // Visible when either part exists.
            return (hasDescription || hasImage) ? Visibility.Visible : Visibility.Collapsed;
        }
        
        public override object ProvideValue(IServiceProvider serviceProvider)
        {
            return this;
        }
    }
}
