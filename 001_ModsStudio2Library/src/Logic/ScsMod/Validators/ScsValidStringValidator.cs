/*
 * Rejects values containing a double quote. It checks a plain string or each line of a string
 * array. Null and other value types pass.
 */
using ModsStudio2Library.Models;
using ModsStudio2Library.Models.Variables;
using System.Xml.Serialization;

namespace ModsStudio2Library.Logic.ScsMod.Validators
{
    public class ScsValidStringValidator : Validator
    {
        [XmlIgnore]
        public string AdviceMessage { get; set; }

        private const char QuoteMark = '"';
        public ScsValidStringValidator() : base()
        {
            // The constructor writes the base advice text; the XmlIgnore property above hides it
            // and is what Duplicate copies.
            base.AdviceMessage = "Quote marks (\") are not allowed.";
        }

        public override Validator Duplicate()
        {
            ScsValidStringValidator validator = new ScsValidStringValidator()
            {
                AdviceMessage = AdviceMessage,
                ErrorMessage = ErrorMessage,
                HasError = HasError,
            };
            return validator;
        }

        public override void Validate(Variable variable)
        {
            HasError = false;
            ErrorMessage = string.Empty;

            object variableValue = variable.GetValue();

            if (variableValue == null)
            {
                return;
            }

            if (variableValue is string stringValue)
            {
                if (stringValue.Contains(QuoteMark))
                {
                    HasError = true;
                    ErrorMessage = "Quote marks (\") are not allowed.";
                }
            }
            else if (variableValue is string[] stringListValue)
            {
                for (int i = 0; i < stringListValue.Length; i++)
                {
                    string line = stringListValue[i];
                    // Null lines are skipped.
                    if (line != null && line.Contains(QuoteMark))
                    {
                        HasError = true;
                        // Stops at the first offending line and reports it 1-based, so element
                        // index 2 appears as "Line: 3".
                        ErrorMessage = $"Quote marks (\") are not allowed. (Line: {i + 1})";
                        break;
                    }
                }
            }
        }
    }
}
