/*
 * Duplicate-value validator carrying the messages for an internal name already used in the
 * project. The constructor sets the base error and advice text. The XmlIgnore properties here hide
 * the base members of the same name.
 */
using ModsStudio2Library.Logic.Validators;
using System.Xml.Serialization;

namespace ModsStudio2Library.Logic.ScsMod.Validators
{
    public class ScsDuplicatedInternalNameValidator : DuplicatedValueValidator
    {
        [XmlIgnore]
        public string AdviceMessage { get; set; }

        [XmlIgnore]
        public string ErrorMessage { get; set; }

        public ScsDuplicatedInternalNameValidator() : base()
        {
            base.ErrorMessage = "This Internal Name already exists in this project.";
            base.AdviceMessage = "Please choose another Internal Name.";
        }

        /// <summary>
        /// The scope name "InternalName" is carried into every copy made by Duplicate.
        /// </summary>
        public string RegisterScope = "InternalName";

        public override Validator Duplicate()
        {
            ScsDuplicatedInternalNameValidator validator = new ScsDuplicatedInternalNameValidator()
            {
                RegisterScope = RegisterScope,
                AdviceMessage = AdviceMessage,
                ErrorMessage = ErrorMessage,
                HasError = HasError,
            };
            return validator;
        }
    }
}
