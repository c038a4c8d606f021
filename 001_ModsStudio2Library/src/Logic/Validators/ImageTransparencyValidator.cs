using ModsStudio2Library.Models;
using ModsStudioLib.Files;
using System;
using System.IO;

namespace ModsStudio2Library.Logic.Validators
{
    /// <summary>
    /// Validator class, that checks if the image contains a transparent area
    /// </summary>
    public class ImageTransparencyValidator : Validator
    {
        /// <summary>
        /// Duplicate this validator
        /// </summary>
        /// <returns>The duplicated validator</returns>
        public override Validator Duplicate()
        {
            return new ImageTransparencyValidator
            {
                AdviceMessage = AdviceMessage,
                ErrorMessage = ErrorMessage,
                HasError = HasError
            };
        }

        /// <summary>
        /// Validate the variable
        /// </summary>
        /// <param name="variable">the variable to validate</param>
        public override void Validate(Variable variable)
        {
            // AdviceMessage is never set here, so it keeps whatever value it had before.
            HasError = false;
            ErrorMessage = string.Empty;

            if (variable.GetValue() is string imagePath)
            {
                // Only PNG can be checked; every other extension fails, including DDS.
                if (Path.GetExtension(imagePath).ToLowerInvariant() == ".png")
                {
                    // A transparent area is the error, so HasError is the check's own result.
                    HasError = Png.ContainsTransparentArea(imagePath);
                }
                else
                {
                    HasError = true;
                    ErrorMessage = "Image file does not have a valid extension.";
                    // Returns early so the extension message is not overwritten by the
                    // transparency message.
                    return;
                }

                if (HasError)
                {
                    ErrorMessage = "Image contains an transparent area";
                }
            }
        }
    }
}
