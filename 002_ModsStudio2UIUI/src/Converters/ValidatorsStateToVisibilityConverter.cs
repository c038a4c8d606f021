/*
 * Shows an element only while at least one validator in the bound list reports an error; null,
 * non-list, empty or all-passing input collapses it.
 */
using ModsStudio2Library.Logic;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Windows;
using System.Windows.Data;
using System.Windows.Markup;

namespace ModsStudio2UI.UI.Converters;

public class ValidatorsStateToVisibilityConverter : MarkupExtension, IValueConverter
{
    /// <summary>
    /// This is a one-way converter, so converting back always yields null.
    /// </summary>
    public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
    {
        return null;
    }

    public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
    {
        if (value is List<Validator> validators && validators is { Count: > 0 })
            foreach (var validator in validators)
                if (validator.HasError)
                    return Visibility.Visible;
        return Visibility.Collapsed;
    }

    /// <summary>
    /// Returning itself lets the converter be used directly as a XAML markup extension.
    /// </summary>
    public override object ProvideValue(IServiceProvider serviceProvider)
    {
        return this;
    }
}
