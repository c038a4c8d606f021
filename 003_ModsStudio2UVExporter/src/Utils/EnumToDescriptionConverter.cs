/*
 * Converts an enum value to the text of its Description attribute and falls back to the member
 * name. As a MarkupExtension it can be written inline in XAML.
 */
using System;
using System.ComponentModel;
using System.Globalization;
using System.Windows.Data;
using System.Windows.Markup;

namespace ModsStudio2UVExporter.Utils
{
    public class EnumToDescriptionConverter : MarkupExtension, IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Strings and null get fixed placeholder text instead of a description.
            if (value is string) return "Shit happens.";
            if (value == null) return "Poop!";

            var enumValue = value as Enum;
            var description = enumValue.ToString();
            // A combined flags value prints as something like "A, B". That matches no field, so
            // the array is empty and the name is kept.
            var fieldInfo = enumValue.GetType().GetMember(enumValue.ToString());

            if (fieldInfo != null && fieldInfo.Length > 0)
            {
                var attrs = fieldInfo[0].GetCustomAttributes(typeof(DescriptionAttribute), false);
                if (attrs != null && attrs.Length > 0)
                    description = ((DescriptionAttribute)attrs[0]).Description;
            }

            return description;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            //Have no need to convert back, so its null
            return null;
        }

        public override object ProvideValue(IServiceProvider serviceProvider)
        {
            // XAML uses the converter instance itself.
            return this;
        }
    }
}
