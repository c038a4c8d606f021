using ModsStudio2Library.Models;
using ModsStudioLib.Files;
using System;

namespace ModsStudio2Library.Logic.Validators
{
    /// <summary>
    /// Balances the inner workings of a string validator class, that handles error checking for dds images.
    /// </summary>
    public class DdsValidator : Validator
    {
        /// <summary>
        /// Compared case-insensitively, so ".DDS" also passes.
        /// </summary>
        private const string DDS_EXTENSION = ".dds";

        /// <summary>
        /// Validate the variable
        /// </summary>
        /// <param name="variable">the variable to validate</param>
        public override void Validate(Variable variable)
        {

            // Non-string values clear the previous result.
            if (variable.GetValue() is string imagePath)
            {
                // The extension failure does not reset AdviceMessage, so an older advice text may
                // remain.
                if (!imagePath.EndsWith(DDS_EXTENSION, StringComparison.OrdinalIgnoreCase))
                {
                    HasError = true;
                    ErrorMessage = "The dds file extension is not correct";
                    return;
                }
                // Checks run in order, cheapest first; the first failure returns and later checks
                // are skipped.
                if (!Dds.IsValidDds(imagePath))
                {
                    HasError = true;
                    ErrorMessage = "The Dds file is corrupt";
                    AdviceMessage = "Try to regenerate your dds file. If the problem persist, try exporting with another tool";
                    return;
                }

                if (!Dds.DimensionsArePowerOfTwo(imagePath))
                {
                    HasError = true;
                    ErrorMessage = "Dimensions are not in power of two";
                    AdviceMessage = "Before exporting your image to a dds file, make sure the image dimensions are in power of two";
                    return;
                }

                // For an image path, all state is cleared only when every check passes.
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
            // Copies the last result as well as the settings.
            return new DdsValidator
            {
                AdviceMessage = AdviceMessage,
                ErrorMessage = ErrorMessage,
                HasError = HasError
            };
        }
    }
}
