/*
 * Checks every element of a ScsSuitableImageArrayVariable. Each image path gets fresh non-empty
 * and NPOT validators, and each suitable variant gets a non-empty validator. All of them are run,
 * and any failure is copied onto this validator. Other variable types and a null array pass.
 */
using ModsStudio2Library.Logic.Validators;
using ModsStudio2Library.Models;
using ModsStudio2Library.Models.ScsMod.Variables;
using ModsStudio2Library.Models.Variables;
using System.Collections.Generic;
using System.Linq;

namespace ModsStudio2Library.Logic.ScsMod.Validators
{
    public class ScsSuitableImageArrayValidator : Validator
    {
        public override Validator Duplicate()
        {
            ScsSuitableImageArrayValidator validator = new ScsSuitableImageArrayValidator()
            {
                AdviceMessage = AdviceMessage,
                ErrorMessage = ErrorMessage,
                HasError = HasError,
            };
            return validator;
        }

        public override void Validate(Variable variable)
        {
            // Results are reset on each call, so an earlier failure does not persist once every
            // element passes.
            HasError = false;
            ErrorMessage = string.Empty;

            ScsSuitableImageArrayVariable scsSuitableImageArrayVariable = variable as ScsSuitableImageArrayVariable;
            if (scsSuitableImageArrayVariable != null && scsSuitableImageArrayVariable.Value != null)
            {
                foreach (ScsSuitableImageVariable suitableImage in scsSuitableImageArrayVariable.Value)
                {
                    suitableImage.ImageSource.Text = "Image Path";
                    // Labels and validators are replaced on every call, discarding any set
                    // elsewhere on these sub-variables.
                    suitableImage.ImageSource.Validators = new List<Validator>()
                    {
                        new NotEmptyValidator() { AdviceMessage = "Please select an image file." },
                        new NPOTValidator()
                    };

                    suitableImage.SuitableFor.Text = "Suitable variant";
                    suitableImage.SuitableFor.Validators = new List<Validator>()
                    {
                        new NotEmptyValidator() { AdviceMessage = "Please select a value." },
                    };

                    suitableImage.ImageSource.UpdateValidators();
                    suitableImage.SuitableFor.UpdateValidators();

                    // The first failing image-path validator wins over any variant failure on the
                    // same element.
                    Validator subValidator = suitableImage.ImageSource.Validators.FirstOrDefault(v => v.HasError) ?? suitableImage.SuitableFor.Validators.FirstOrDefault(v => v.HasError);
                    if (subValidator != null)
                    {
                        // Each failing element overwrites the messages, so the last failing
                        // element's text is what remains.
                        HasError = true;
                        ErrorMessage = subValidator.ErrorMessage;
                        AdviceMessage = subValidator.AdviceMessage;
                    }
                }
            }
        }
    }
}
