/*
 * Checks that an image file named by a string variable has the width and height set on the
 * validator, reading the size through the Dds or Png helpers chosen by file extension. Validate
 * clears its state and routes the path to a size reader. ValidateDimensions records in dimChecked
 * which limits were compared, and the two message builders turn that record into error and advice
 * text. Width or Height left null means that side is not checked.
 */
using ModsStudio2Library.Models;
using ModsStudioLib.Files;
using System;
using System.Drawing;
using System.IO;

namespace ModsStudio2Library.Logic.Validators
{
    /// <summary>
    /// Validator class, that checks if the image has the specified dimensions
    /// </summary>
    public class ImageSizeValidator : Validator
    {
        /// <summary>
        /// Records which of Width and Height the last check compared; None also marks an
        /// unsupported extension, which selects the fallback message texts.
        /// </summary>
        private Dimension dimChecked;

        /// <summary>
        /// Gets or sets the width to check
        /// </summary>
        public int? Width { get; set; }

        /// <summary>
        /// Gets or sets the height to check
        /// </summary>
        public int? Height { get; set; }

        /// <summary>
        /// Validate the variable
        /// </summary>
        /// <param name="variable">the variable to validate</param>
        public override void Validate(Variable variable)
        {
            HasError = false;
            ErrorMessage = string.Empty;
            AdviceMessage = string.Empty;

            // Values that are not strings leave the validator with no error.
            if (variable.GetValue() is string imagePath)
            {
                // The extension match is case-insensitive; .jpg goes through the same Png size
                // reader as .png, and anything else, including .jpeg, fails.
                switch (Path.GetExtension(imagePath).ToLowerInvariant())
                {
                    case ".dds":
                        HasError = !CheckDdsDim(imagePath);
                        break;

                    case ".png":
                    case ".jpg":
                        HasError = !CheckImageDim(imagePath);
                        break;

                    default:
                        dimChecked = Dimension.None;
                        HasError = true;
                        break;
                }

                if (HasError)
                {
                    // The messages are built only on failure, after the chosen branch has set
                    // dimChecked.
                    ErrorMessage = GetErrorMessage();
                    AdviceMessage = GetAdviceMessage();
                }
            }
        }

        private bool CheckDdsDim(string path)
        {
            var size = Dds.GetSize(path);
            return ValidateDimensions(size);
        }

        private bool CheckImageDim(string path)
        {
            var size = Png.GetSize(path);
            return ValidateDimensions(size);
        }

        /// <summary>
        /// Check the given size against the dimension constraints.
        /// </summary>
        /// <param name="size">size to check</param>
        /// <returns>return if the dimensions are valid</returns>
        private bool ValidateDimensions(Size size)
        {
            // Example: with Width 256, Height null and a 512x256 image, the width test fails,
            // dimChecked becomes Width and the result is false, giving "Image width is out of
            // bounds"; with neither limit set the result is always true.
            dimChecked = Dimension.None;
            bool widthIsValid = true;
            bool heightIsValid = true;
            if (Width.HasValue)
            {
                widthIsValid = size.Width == Width.Value;
                dimChecked = Dimension.Width;
            }
            if (Height.HasValue)
            {
                heightIsValid = size.Height == Height.Value;
                // Or-ing keeps Width set when both limits are given, so dimChecked then holds both
                // flags.
                dimChecked |= Dimension.Height;
            }
            return widthIsValid && heightIsValid;
        }

        private string GetAdviceMessage()
        {
            return dimChecked switch
            {
                Dimension.Width => $"Make sure the image Width is equal to {Width.Value}px",
                Dimension.Height => $"Make sure the image height is equal to {Height.Value}px",
                Dimension.Both => $"Make sure the image width is equal to {Width.Value}px and " +
                $"the height is equal to {Height.Value}px",
                _ => "No advice message available"
            };
        }

        private string GetErrorMessage()
        {
            return dimChecked switch
            {
                Dimension.Width => "Image width is out of bounds",
                Dimension.Height => "Image height is out of bounds",
                Dimension.Both => "Image dimensions is out of bounds",
                _ => "Image file does not have a valid extension.",
            };
        }

        /// <summary>
        /// Duplicate this validator
        /// </summary>
        /// <returns>The duplicated validator</returns>
        public override Validator Duplicate()
        {
            // dimChecked is copied too, so the copy reproduces the same messages.
            return new ImageSizeValidator
            {
                AdviceMessage = this.AdviceMessage,
                ErrorMessage = this.ErrorMessage,
                HasError = this.HasError,
                Width = this.Width,
                Height = this.Height,
                dimChecked = this.dimChecked
            };
        }
    }
}
