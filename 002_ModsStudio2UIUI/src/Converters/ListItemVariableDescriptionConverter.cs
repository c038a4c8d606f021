/*
 * Turns a list entry, list variable or variant into its description text, treating all three types
 * the same way. ProvideValue returns the converter itself, so XAML can use it inline without
 * declaring a resource.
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
    public class ListItemVariableDescriptionConverter : MarkupExtension, IValueConverter
    {
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Each literal backslash-n pair in the stored text becomes a real line break, so
            // Fast\nCheap shows on two lines. A null description stays null, and any other value
            // type gives an empty string.
            return value switch
            {
                ListItem variable =>
                    variable.Description?.Replace("\\n", Environment.NewLine),
                ListItemVariable variable =>
                    variable.Description?.Replace("\\n", Environment.NewLine),
                Variant variable =>
                    variable.Description?.Replace("\\n", Environment.NewLine),
                _ => string.Empty
            };
        }

        public override object ProvideValue(IServiceProvider serviceProvider)
        {
            return this;
        }
    }
}
