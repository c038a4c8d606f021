/*
 * Picks a background from a bound list of validators: a salmon brush when any validator has an
 * error, and otherwise a brush that matches the current skin.
 */
using ModsStudio2Library.Logic;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Windows;
using System.Windows.Data;
using System.Windows.Markup;
using System.Windows.Media;

namespace ModsStudio2UI.UI.Converters;

public class ValidatorsToBackgroundConverter : MarkupExtension, IValueConverter
{
    /// <summary>
    /// Both brushes are created once per converter instance and reused for every conversion.
    /// </summary>
    private readonly Brush _errorBackground = new SolidColorBrush(Colors.LightSalmon);
    private readonly Brush _regularBackground = new SolidColorBrush(Colors.White);

    public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
    {
        return null;
    }

    public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
    {
        if (value is List<Validator> validators)
            foreach (var validator in validators)
                if (validator.HasError)
                    return _errorBackground;
        // Any skin other than Light uses the application's Monokai_Background_Brush resource, so
        // the result is null unless that resource exists as a SolidColorBrush.
        return AppState.Instance.Skin != ModsStudio2Library.Models.UiThemes.Light
            ? Application.Current.Resources["Monokai_Background_Brush"] as SolidColorBrush
            : _regularBackground;
    }

    public override object ProvideValue(IServiceProvider serviceProvider)
    {
        return this;
    }
}
