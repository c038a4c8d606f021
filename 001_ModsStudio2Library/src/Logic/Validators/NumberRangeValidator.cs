/*
 * Parses the variable's text as a float and checks it against optional inclusive bounds. The parse
 * uses the invariant culture, so the decimal separator is '.'. Unparsable text fails, then the
 * minimum is checked before the maximum.
 */
using ModsStudio2Library.Models;
using System.Globalization;

namespace ModsStudio2Library.Logic.Validators
{
    public class NumberRangeValidator : Validator
    {
        public float? MaxValue { get; set; }
        public float? MinValue { get; set; }

        public override Validator Duplicate()
        {
            NumberRangeValidator validator = new NumberRangeValidator()
            {
                AdviceMessage = AdviceMessage,
                ErrorMessage = ErrorMessage,
                MinValue = MinValue,
                MaxValue = MaxValue,
                HasError = HasError
            };
            return validator;
        }

        public override void Validate(Variable variable)
        {
            HasError = false;
            ErrorMessage = string.Empty;
            // Advice is cleared too, so a passing value leaves no stale bound text.
            AdviceMessage = string.Empty;

            // Parses variable.ToString(), the variable's text form, rather than its typed value.
            if (!float.TryParse(variable.ToString(), CultureInfo.InvariantCulture, out float value))
            {
                HasError = true;
                ErrorMessage = "Entered value is not a float.";
                AdviceMessage = "Consult a crystal ball.";
                return;
            }

            // A null bound is skipped. With MinValue 0, a value of 0 passes and -0.1 fails.
            if (MinValue != null && value < MinValue)
            {
                HasError = true;
                ErrorMessage = "Entered value is too low.";
                AdviceMessage = $"Minimum value: {MinValue}";
                return;
            }

            if (MaxValue != null && value > MaxValue)
            {
                HasError = true;
                ErrorMessage = "Entered value is too high.";
                AdviceMessage = $"Maximum value: {MaxValue}";
                return;
            }
        }
    }
}
