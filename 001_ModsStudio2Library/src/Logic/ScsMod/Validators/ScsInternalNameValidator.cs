/*
 * Regex validator requiring 1 to 12 lowercase letters, digits or underscores. For example,
 * "trailer_01" passes, while "Trailer" and an empty value fail.
 */
using ModsStudio2Library.Logic.Validators;
using ModsStudio2Library.Models;
using System.Xml.Serialization;

namespace ModsStudio2Library.Logic.ScsMod.Validators
{
    public class ScsInternalNameValidator : RegexValidator
    {
        [XmlIgnore]
        public string AdviceMessage { get; set; }

        [XmlIgnore]
        public string RegexPattern { get; set; }

        public ScsInternalNameValidator() : base()
        {
            base.RegexPattern = @"\A[a-z0-9_]{1,12}\Z";
            base.AdviceMessage = "Please only use numbers, lowercase letters and underscore, up to 12 characters.";
        }

        public override Validator Duplicate()
        {
            ScsInternalNameValidator validator = new ScsInternalNameValidator()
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
