using ModsStudio2Library.Models;
using ModsStudioLib.Files;
using System;
using System.IO;
using System.Linq.Expressions;

namespace ModsStudio2Library.Logic.Validators
{
    /// <summary>
    /// Validator class, that checks if the image has the specified format
    /// </summary>
    public class ImageFormatValidator : Validator
    {
        /// <summary>
        /// Gets or sets the format to check
        /// </summary>
        public ImageFormats ImgFormat { get; set; }

        /// <summary>
        /// Validate the image
        /// </summary>
        /// <param name="variable">The variable to validate</param>
        public override void Validate(Variable variable)
        {
            // AdviceMessage is not reset, so advice from a failed run remains after a pass.
            HasError = false;
            ErrorMessage = string.Empty;

            if (variable.GetValue() is string imagePath)
            {
                // Content is verified only for Dds and Png; any other format is accepted on
                // extension alone.
                var validFile = ImgFormat switch
                {
                    ImageFormats.Dds => Dds.IsValidDds(imagePath),
                    ImageFormats.Png => Png.IsValidPng(imagePath),
                    _ => true,
                };

                // The enum name must equal the extension without its dot, e.g. Png matches "a.PNG"
                // but not "a.jpeg".
                var validExtension = string.Equals(ImgFormat.ToString(), Path.GetExtension(imagePath).Replace(".", string.Empty), StringComparison.OrdinalIgnoreCase);

                if (!(validFile && validExtension))
                {
                    HasError = true;
                    ErrorMessage = "Image format is not correct";
                    AdviceMessage = "Make sure the Image format is " + ImgFormat.ToString();
                }


            }
        }

        /// <summary>
        /// Duplicate this validator
        /// </summary>
        /// <returns>The duplicated validator</returns>
        public override Validator Duplicate()
        {
            return new ImageFormatValidator
            {
                AdviceMessage = AdviceMessage,
                ErrorMessage = ErrorMessage,
                HasError = HasError,
                ImgFormat = ImgFormat,
            };
        }
    }
}
