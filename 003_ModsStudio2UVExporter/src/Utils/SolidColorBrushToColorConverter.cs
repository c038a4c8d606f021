/*
 * Turns a SolidColorBrush into its Color for a binding and a Color back into a new brush, giving
 * hot pink whenever the value is null or another type.
 */
using System.Globalization;
using System.Windows.Data;
using System.Windows.Markup;
using System.Windows.Media;

namespace ModsStudio2UVExporter.Utils
{
    /// <summary>
    /// Converts between a <see cref="SolidColorBrush"/> and its <see cref="System.Windows.Media.Color"/>.
    /// </summary>
    public class SolidColorBrushToColorConverter : MarkupExtension, IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return (value as SolidColorBrush)?.Color ?? Colors.HotPink;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value is not Color color) return Brushes.HotPink;

            return new SolidColorBrush(color);
        }

        /// <summary>
        /// Returning itself lets XAML use the converter inline as a markup extension, without
        /// declaring it as a resource.
        /// </summary>
        public override object ProvideValue(IServiceProvider serviceProvider)
        {
            return this;
        }
    }
}
