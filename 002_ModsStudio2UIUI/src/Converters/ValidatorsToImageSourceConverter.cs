/*
 * Returns the resource path of a check icon, or of an alert icon when any validator in the bound
 * list has an error.
 */
using ModsStudio2Library.Logic;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Windows.Data;
using System.Windows.Markup;

namespace ModsStudio2UI.UI.Converters;

public class ValidatorsToImageSourceConverter : MarkupExtension, IValueConverter
{
    /// <summary>
    /// The paths are application-relative resource paths and are returned as plain strings.
    /// </summary>
    public readonly string normalImageSource = "/UI/Resources/check-circle-outline-24-b.png";
    public readonly string errorImageSource = "/UI/Resources/alert-circle-outline-24-b.png";

    public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
    {
        // A null, non-list or empty value falls through to the normal icon.
        if (value is List<Validator> validators)
            foreach (var validator in validators)
                if (validator.HasError)
                    return errorImageSource;
        return normalImageSource;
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
