/*
 * Picks the text that stands for a list entry, list variable or variant. It returns the Value of
 * the first two, the InternalName of a variant, and an empty string for anything else.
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
    public class ListItemVariableValueConverter : MarkupExtension, IValueConverter
    {
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Each arm returns its property as it is, so a null Value or InternalName reaches the
            // binding as null, not as the empty string used for other types.
            return value switch
            {
                ListItem variable => variable.Value,
                ListItemVariable variable => variable.Value,
                Variant variable => variable.InternalName,
                _ => string.Empty
            };
        }

        public override object ProvideValue(IServiceProvider serviceProvider)
        {
            return this;
        }
    }
}
