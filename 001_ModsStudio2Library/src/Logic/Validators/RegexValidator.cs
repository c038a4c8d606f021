/*
 * Checks a string, or each line of a string array, against RegexPattern and leaves null values to
 * NotEmptyValidator. Subclasses may override the virtual RegexPattern getter to supply their own
 * pattern.
 */
using System.Text.RegularExpressions;
using System.Xml.Serialization;
using ModsStudio2Library.Logic.ScsMod.Validators;
using ModsStudio2Library.Models;

namespace ModsStudio2Library.Logic.Validators
{
    /// <summary>
    /// validator class, that checks if the variable fits the regex pattern
    /// </summary>
    [XmlInclude(typeof(ScsInternalNameValidator))]
    [XmlInclude(typeof(OptionalScsInternalNameValidator))]
    [XmlInclude(typeof(ScsExtendedInternalNameValidator))]
    public class RegexValidator : Validator
    {
        /// <summary>
        /// Gets or sets the regex pattern that the variable has to fit
        /// </summary>
        public virtual string RegexPattern { get; set; }

        /// <summary>
        /// Returns a plain RegexValidator even when called on a subclass, copying the pattern that
        /// the getter currently yields.
        /// </summary>
        public override Validator Duplicate()
        {
            return new RegexValidator
            {
                AdviceMessage = AdviceMessage,
                ErrorMessage = ErrorMessage,
                RegexPattern = RegexPattern,
                HasError = HasError
            };
        }

        /// <summary>
        /// Perform validation check on the value of the variable
        /// </summary>
        /// <param name="variable">Variable to check</param>
        public override void Validate(Variable variable)
        {
            HasError = false;
            ErrorMessage = string.Empty;

            var value = variable.GetValue();

            if (value == null) // In validator if it's required use NotEmptyValidator
                return;

            switch (value)
            {
                case string stringValue:
                    {
                        // IgnorePatternWhitespace makes unescaped spaces in the pattern
                        // insignificant and allows # comments; IsMatch succeeds on a match
                        // anywhere in the text unless the pattern is anchored. RegexPattern must
                        // be non-null, since Regex.IsMatch throws on a null pattern.
                        bool valid = Regex.IsMatch(stringValue, RegexPattern, RegexOptions.IgnorePatternWhitespace);
                        if (!valid)
                        {
                            HasError = true;
                            ErrorMessage = "Invalid input.";
                        }
                        break;
                    }

                case string[] arrayValue:
                    {
                        // Stops at the first failing element and reports it 1-based, so a failure
                        // at index 2 reads "Line: 3"; an empty array passes.
                        for (int i = 0; i < arrayValue.Length; ++i)
                        {
                            bool valid = Regex.IsMatch(arrayValue[i], RegexPattern, RegexOptions.IgnorePatternWhitespace);
                            if (!valid)
                            {
                                HasError = true;
                                ErrorMessage = $"Invalid input. (Line: {i + 1})";
                                break;
                            }
                        }
                        break;
                    }

                // Any other value type, such as a number, is reported as unsupported rather than
                // skipped.
                default:
                    HasError = true;
                    ErrorMessage = "Variable type not supported!";
                    break;
            }
        }
    }
}
