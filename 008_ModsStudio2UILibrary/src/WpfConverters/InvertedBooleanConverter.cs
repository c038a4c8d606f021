/*
 * Negates booleans in both directions, so a control can bind to the opposite of a bool property.
 */
using System;
using System.Globalization;
using System.Windows.Data;

namespace ModsStudio2UILibrary.WpfConverters
{
    public class InvertedBooleanConverter : System.Windows.Data.IValueConverter
    {

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {

            // Non-bool input, including null, is returned unchanged instead of failing.
            if (!(value is bool))
            {
                return value;
            }

            var valueAsBool = (bool)value;

            return !valueAsBool;

        }

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {

            if (!(value is bool))
            {
                return value;
            }

            var valueAsBool = (bool)value;

            return !valueAsBool;

        }

    }

}
