using ModsStudio2Library.Models;

namespace ModsStudio2Library.Logic.Validators
{
    /// <summary>
    /// Validator class, that checks if the given string is not too short or too long
    /// </summary>
    public class LengthValidator : Validator
    {
        /// <summary>
        /// Gets or sets the minimum lenght
        /// </summary>
        public int? MinLenght { get; set; }

        /// <summary>
        /// Gets or sets the max lenght
        /// </summary>
        public int? MaxLenght { get; set; }

        /// <summary>
        /// Validate the length
        /// </summary>
        /// <param name="variable">the variable to validate</param>
        public override void Validate(Variable variable)
        {
            HasError = false;
            ErrorMessage = string.Empty;
            AdviceMessage = string.Empty;

            // Uses the variable's ToString, not GetValue, so the length is that of its text form.
            string value = variable.ToString();
            // Empty input passes; requiring a value is left to NotEmptyValidator.
            if (string.IsNullOrEmpty(value)) // Return if value is empty
                return;

            // Limits are inclusive: with MinLenght 3 and MaxLenght 5, "abc" and "abcde" pass.
            if (MinLenght.HasValue && value.Length < MinLenght)
            {
                HasError = true;
                ErrorMessage = "Entered value is too short.";
                AdviceMessage = $"Minimum lenght: {MinLenght}";
                return;
            }
            if (MaxLenght.HasValue && value.Length > MaxLenght)
            {
                HasError = true;
                ErrorMessage = "Entered value is too long.";
                AdviceMessage = $"Maximum lenght: {MaxLenght}";
            }
        }

        /// <summary>
        /// Duplicate this validator
        /// </summary>
        /// <returns>The duplicated validator</returns>
        public override Validator Duplicate()
        {
            return new LengthValidator
            {
                AdviceMessage = AdviceMessage,
                ErrorMessage = ErrorMessage,
                MinLenght = MinLenght,
                MaxLenght = MaxLenght,
                HasError = HasError
            };
        }
    }
}
