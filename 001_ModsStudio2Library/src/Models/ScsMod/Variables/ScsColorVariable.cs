/*
 * Models an RGB colour as three floats and prints it in the text forms SCS files use. It also
 * defines an array type that prints colours as color_variant lines. Format chooses between the SII
 * style with parentheses and the MAT style with braces, and ToString fills it with each channel
 * passed through FormatNumber.
 */
using ModsStudio2Library.Logic;
using ModsStudio2Library.Models.Variables;
using System;
using System.Globalization;
using System.Linq;

namespace ModsStudio2Library.Models.ScsMod.Variables
{
    public class ScsColorVariable : Variable
    {
        /// <summary>
        /// The doubled braces are escapes, so string.Format yields literal braces, e.g. { 1.000000,
        /// 0.000000, 0.500000 }.
        /// </summary>
        public static readonly string MAT_FILE_COLOR_FORMAT = "{{ {0}, {1}, {2} }}";

        public static readonly string SII_FILE_COLOR_FORMAT = "({0}, {1}, {2})";

        public string Format = SII_FILE_COLOR_FORMAT;

        public float B { get; set; }

        public float G { get; set; }

        public float R { get; set; }

        /// <summary>
        /// Uses N format with six decimals and a dot separator, whatever the current culture, so
        /// 0.5f becomes 0.500000.
        /// </summary>
        private string FormatNumber(float value)
            => string.Format(new NumberFormatInfo { NumberDecimalDigits = 6, NumberDecimalSeparator = "." }, "{0:N}", value);

        public override Variable Duplicate() => new ScsColorVariable
        {
            ChildVariables = ChildVariables.Duplicate(),
            Group = Group,
            Name = Name,
            Text = Text,
            HelpSource = HelpSource,
            Validators = Validators,
            R = R,
            G = G,
            B = B,
            EnabledSource = EnabledSource,
            IsEnabled = IsEnabled,
            Format = Format
        };

        public override object GetMockValue(object parameter)
        {
            var r = new Random();
            // Each random channel lies in the range from 0 up to but not including 1.
            return new ScsColorVariable { R = (float)r.NextDouble(), G = (float)r.NextDouble(), B = (float)r.NextDouble() };
        }

        /// <summary>
        /// The variable is its own value. SetValue copies only R, G and B from another
        /// ScsColorVariable and throws ArgumentException for any other argument, including null.
        /// </summary>
        public override object GetValue() => this;

        public override void SetValue(object value)
        {
            if (value is ScsColorVariable scsColorVar)
            {
                R = scsColorVar.R;
                G = scsColorVar.G;
                B = scsColorVar.B;
            }
            else
            {
                throw new ArgumentException($"Argument type is wrong. Expected: {GetType()}");
            }

            base.SetValue(value);
        }

        public override string ToString() => string.Format(Format, FormatNumber(R), FormatNumber(G), FormatNumber(B));
    }

    public class ScsColorVariantsVariable : ArrayVariable<ScsColorVariable>
    {
        private static string s_internalName => "color_variant";

        private static string s_defaultLineStringFormat => "{0}[]: {1}";

        /// <summary>
        /// Prints the variable in SCS format
        /// </summary>
        /// <returns>Contents of the variable</returns>
        public override string ToString()
        {
            if (Value == null || Value.Length == 0)
                return string.Empty;

            System.Text.StringBuilder sb = new System.Text.StringBuilder();

            // Colours are printed in blocks of four separated by a blank line. Null items are
            // skipped but still count toward their block. Five colours give four lines, a blank
            // line, then one line, and TrimEnd drops the final blank.
            for (int i = 0; i < Value.Length; i += 4)
            {
                for (int j = 0; j < 4 && i + j < Value.Length; j++)
                {
                    var item = Value[i + j];
                    if (item != null)
                        sb.AppendLine(string.Format(s_defaultLineStringFormat, s_internalName, item));
                }

                sb.AppendLine();
            }

            return sb.ToString().TrimEnd();
        }

        /// <summary>
        /// Each colour is duplicated on its own, so the copy shares no colour objects with the
        /// original.
        /// </summary>
        public override Variable Duplicate() => new ScsColorVariantsVariable
        {
            ChildVariables = ChildVariables.Duplicate(),
            Group = Group,
            Name = Name,
            Text = Text,
            Validators = Validators.Duplicate(),
            Value = Value?.Select(v => (ScsColorVariable)v?.Duplicate()).ToArray(),
            HelpSource = HelpSource,
            AllowEditing = AllowEditing,
            DisplayMode = DisplayMode,
            EnabledSource = EnabledSource,
            IsEnabled = IsEnabled,
            Description = Description,
            QuickHelp = QuickHelp
        };
    }
}
