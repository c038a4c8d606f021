/*
 * Shows an element whenever the bound value is a non-empty validator list, whether or not any
 * validator has an error.
 */
using ModsStudio2Library.Logic;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Windows;
using System.Windows.Data;
using System.Windows.Markup;

namespace ModsStudio2UI.UI.Converters;

public class ValidatorsToVisibilityConverter : MarkupExtension, IValueConverter
{
    public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
    {
        return null;
    }

    public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
    {
        // Unlike ValidatorsStateToVisibilityConverter, this check ignores HasError, so a control
        // that has validators stays visible even when all of them pass.
        if (value is List<Validator> validators && validators is { Count: > 0 })
            return Visibility.Visible;
        return Visibility.Collapsed;
    }

    public override object ProvideValue(IServiceProvider serviceProvider)
    {
        return this;
    }
}
