using ModsStudio2Library.Models;
using ModsStudioLib.Files;
using System;

namespace ModsStudio2Library.Logic.Validators
{
    /// <summary>
    /// Balances the inner workings of a string validator class, that handles error checking for png images.
    /// </summary>
    public class PngValidator : Validator
    {
        private const string PNG_EXTENSION = ".png";

        /// <summary>
        /// Validate the variable
        /// </summary>
        /// <param name="variable">the variable to validate</param>
        public override void Validate(Variable variable)
        {


            // Non-string values clear the previous result.
            if (variable.GetValue() is string imagePath)
            {
                // A wrong extension leaves AdviceMessage from an earlier run.
                if (!imagePath.EndsWith(PNG_EXTENSION, StringComparison.OrdinalIgnoreCase))
                {
                    HasError = true;
                    ErrorMessage = "The png file extension is not correct";
                    return;
                }
                // Validity is checked before dimensions, which need a readable file.
                if (!Png.IsValidPng(imagePath))
                {
                    HasError = true;
                    ErrorMessage = "The png file is corrupt";
                    AdviceMessage = "Try to regenerate your png file.";
                    return;
                }

                if (!Png.DimensionsArePowerOfTwo(imagePath))
                {
                    HasError = true;
                    ErrorMessage = "Dimensions are not in power of two";
                    AdviceMessage = "Make sure the image dimensions is in power of two";
                    return;
                }

                // For an image path, state is cleared only when all three checks pass.
                HasError = false;
                ErrorMessage = "";
                AdviceMessage = "";
            }
            else
            {
                HasError = false;
                ErrorMessage = "";
                AdviceMessage = "";
            }

        }

        /// <summary>
        /// Duplicate this validator
        /// </summary>
        /// <returns>The duplicated validator</returns>
        public override Validator Duplicate()
        {
            return new PngValidator
            {
                AdviceMessage = AdviceMessage,
                ErrorMessage = ErrorMessage,
                HasError = HasError
            };
        }
    }
}
