/*
 * Regex validator that accepts an empty value or up to 12 lowercase letters, digits and
 * underscores. The constructor sets the pattern and advice on the base class. The XmlIgnore
 * properties declared here hide the base members of the same name, so the base class keeps the
 * constructor's values, in copies too.
 */
using ModsStudio2Library.Logic.Validators;
using System.Xml.Serialization;

namespace ModsStudio2Library.Logic.ScsMod.Validators
{
    public class OptionalScsInternalNameValidator : RegexValidator
    {
        [XmlIgnore]
        public string AdviceMessage { get; set; }

        [XmlIgnore]
        public string RegexPattern { get; set; }

        public OptionalScsInternalNameValidator() : base()
        {
            base.RegexPattern = @"\A[a-z0-9_]{0,12}\Z";
            base.AdviceMessage = "Please only use numbers, lowercase letters and underscore, up to 12 characters. (Optional)";
        }

        public override Validator Duplicate()
        {
            // The new instance's constructor sets the base pattern and advice again; the
            // initializer then copies the hiding properties and the base error state.
            OptionalScsInternalNameValidator validator = new OptionalScsInternalNameValidator()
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
