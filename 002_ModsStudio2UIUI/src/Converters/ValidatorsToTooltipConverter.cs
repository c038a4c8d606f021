/*
 * Builds tooltip text from a bound validator list, using the first failing validator's error and
 * advice messages joined by a space.
 */
using ModsStudio2Library.Logic;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Windows.Data;
using System.Windows.Markup;

namespace ModsStudio2UI.UI.Converters;

public class ValidatorsToTooltipConverter : MarkupExtension, IValueConverter
{
    public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
    {
        if (value is List<Validator> validators)
        {
            // An empty list or a non-list value gives an empty tooltip, while a list whose
            // validators all pass gives a fixed all-clear text.
            if (validators.Count <= 0) return string.Empty;
            foreach (var validator in validators)
                if (validator.HasError)
                    return $"{validator.ErrorMessage} {validator.AdviceMessage}";
            return "Everything fine here.";
        }

        return string.Empty;
    }

    public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
    {
        return null;
    }

    public override object ProvideValue(IServiceProvider serviceProvider)
    {
        return this;
    }
}
