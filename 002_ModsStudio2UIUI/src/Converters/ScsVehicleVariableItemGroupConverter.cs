/*
 * Takes the text before the first '|' in the value's string form as the group name of a vehicle
 * variable item.
 */
using ModsStudio2Library.Models;
using ModsStudio2Library.Models.ScsMod;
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
    public class ScsVehicleVariableItemGroupConverter : MarkupExtension, IValueConverter
    {
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Example: Engine|V8 gives Engine, A|B|C gives A, and |V8 gives an empty name. Text
            // with no pipe goes to the Miscellaneous group.
            var arr = value.ToString().Split('|');
            return arr.Length > 1 ? arr[0] : "Miscellaneous";
        }

        public override object ProvideValue(IServiceProvider serviceProvider)
        {
            return this;
        }
    }
}
