/*
 * Checks that an image file named by a string variable has power-of-two width and height, using
 * the Dds or Png helpers chosen by extension. Validate hands the path to ValidatePath, which sets
 * the result. On failure it builds a message with the actual size and, for non-icons, advice with
 * a nearby power-of-two size.
 */
using ModsStudio2Library.Models;
using System;
using System.Drawing;
using System.IO;
using ModsStudioLib;
using ModsStudioLib.Files;

namespace ModsStudio2Library.Logic.Validators
{
    /// <summary>
    /// Validator class, that checks if the dimensions are in power of two
    /// </summary>
    public class NPOTValidator : Validator
    {
        /// <summary>
        /// Gets or sets a value indicating whether it's supossed to be an icon validator.
        /// </summary>
        public bool IsIcon { get; set; }

        /// <summary>
        /// Returns an empty Size for other extensions; it is only reached after ValidatePath has
        /// matched .dds or .png.
        /// </summary>
        private Size GetNearestPow2(string path, bool roundUp)
        {
            var extension = Path.GetExtension(path).ToLowerInvariant();
            return extension switch
            {
                ".dds" => Dds.GetNearestPow2Dimension(path, roundUp),
                ".png" => Png.GetNearestPow2Dimension(path, roundUp),
                _ => new Size(),
            };
        }

        private Size GetSize(string path)
        {
            var extension = Path.GetExtension(path).ToLowerInvariant();
            return extension switch
            {
                ".dds" => Dds.GetSize(path),
                ".png" => Png.GetSize(path),
                _ => new Size(),
            };
        }

        private void ValidatePath(string path)
        {
            switch (Path.GetExtension(path).ToLowerInvariant())
            {
                case ".dds":
                    HasError = !Dds.DimensionsArePowerOfTwo(path);
                    break;

                case ".png":
                    HasError = !Png.DimensionsArePowerOfTwo(path);
                    break;

                // Any other extension is an error without size details, and AdviceMessage keeps
                // whatever value it had.
                default:
                    HasError = true;
                    ErrorMessage = "Image file does not have a valid extension.";
                    return;
            }

            if (HasError)
            {
                // false is passed as roundUp; the recommended size comes from the same helper
                // family as the size check.
                var recDimensions = GetNearestPow2(path, false);
                var imgDimensions = GetSize(path);
                ErrorMessage = "Dimensions are not in power of two. " +
                    $"Dimensions: {imgDimensions.Width}x{imgDimensions.Height}.";
                // Icons get the error text only; Validate does not reset AdviceMessage, so it
                // keeps any earlier value.
                if (!IsIcon)
                {
                    AdviceMessage = $"Recommended dimensions: {recDimensions.Width}x{recDimensions.Height}.";
                }
            }
        }

        public override Validator Duplicate()
        {
            return new NPOTValidator
            {
                AdviceMessage = AdviceMessage,
                ErrorMessage = ErrorMessage,
                HasError = HasError,
                IsIcon = IsIcon
            };
        }

        /// <summary>
        /// Validate the variable
        /// </summary>
        /// <param name="variable">The variable to validate</param>
        public override void Validate(Variable variable)
        {
            HasError = false;
            ErrorMessage = string.Empty;

            // Non-string values leave HasError false.
            if (variable.GetValue() is string iconPath)
            {
                ValidatePath(iconPath);
                return;
            }    
        }

    }
}
