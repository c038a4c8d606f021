/*
 * Returns the label part of a pipe-separated value, the counterpart of the group converter, and
 * passes text with no pipe through unchanged.
 */
using System;
using System.Globalization;
using System.Windows.Data;
using System.Windows.Markup;
using StringSplitOptions = System.StringSplitOptions;
using Task = System.Threading.Tasks.Task;

namespace ModsStudio2UI.UI.Converters
{
    public class ScsVehicleVariableItemTextConverter : MarkupExtension, IValueConverter
    {
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Only the second piece is used: Engine|V8 gives V8, A|B|C gives B, and Engine| gives
            // an empty string.
            var arr = value.ToString().Split('|');
            return arr.Length > 1 ? arr[1] : value.ToString();
        }

        public override object ProvideValue(IServiceProvider serviceProvider)
        {
            return this;
        }
    }
}
