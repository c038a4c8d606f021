/*
 * Maps a slider's exponent to 2 raised to that exponent, and maps typed text back to the nearest
 * whole exponent. ProvideValue returns the instance, so the converter can be written inline as a
 * markup extension.
 */
using System;
using System.Globalization;
using System.Windows.Data;
using System.Windows.Markup;

namespace ModsStudio2UILibrary.WpfConverters
{

    ///<summary>
    /// 
    /// Converts between an exponent and its power of 2, so a slider can select powers of 2.
    /// 
    ///</summary>
    public class PowerOfTwoConverter : MarkupExtension, IValueConverter
    {

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {

            if (!(value is double))
            {
                return value;
            }

            var valueAsDouble = (double)value;

            // An exponent of 3 gives 8. Only doubles are converted; other values pass through
            // unchanged.
            return Math.Pow(2, valueAsDouble);

        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {

            var valueAsString = value as string;

            if (valueAsString is null)
            {
                return value;
            }

            if (double.TryParse(valueAsString, out var valueAsDouble) is false)
            {
                return value;
            }

            // Text "12" gives log2 12 ≈ 3.585, which rounds to 4. Zero gives negative infinity,
            // and negative numbers give NaN.
            return Math.Round(Math.Log(valueAsDouble, 2));

        }

        public override object ProvideValue(IServiceProvider serviceProvider)
        {
            return this;
        }

    }

}
