/*
 * Regex validator for one or more internal names joined by dots. Each segment must hold 1 to 12
 * lowercase letters, digits or underscores.
 */
using ModsStudio2Library.Logic.Validators;
using System.Xml.Serialization;

namespace ModsStudio2Library.Logic.ScsMod.Validators
{
    public class ScsExtendedInternalNameValidator : RegexValidator
    {
        [XmlIgnore]
        public string AdviceMessage { get; set; }

        [XmlIgnore]
        public string RegexPattern { get; set; }

        public ScsExtendedInternalNameValidator() : base()
        {
            // "abc.def_1" passes. "abc." and "a..b" fail on an empty segment, and a 13-character
            // segment fails.
            base.RegexPattern = @"\A[a-z0-9_]{1,12}(\.[a-z0-9_]{1,12})*\Z";
            base.AdviceMessage = "Please only use numbers, lowercase letters and underscore, up to 12 characters. Separate multiple internal names with a dot.";
        }

        public override Validator Duplicate()
        {
            ScsExtendedInternalNameValidator validator = new ScsExtendedInternalNameValidator()
            {
                AdviceMessage = AdviceMessage,
                ErrorMessage = ErrorMessage,
                RegexPattern = RegexPattern,
                HasError = HasError,
            };
            return validator;
        }
    }
}
