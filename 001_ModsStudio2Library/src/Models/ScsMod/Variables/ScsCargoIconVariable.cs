/*
 * An image variable for a cargo icon that adds nothing to ScsImageSourceVariable but its own type
 * and a Duplicate that keeps that type.
 */
using ModsStudio2Library.Logic;
using ModsStudio2Library.Models.Variables;

namespace ModsStudio2Library.Models.ScsMod.Variables
{
    /// <summary>
    /// The icon of a cargo (a PNG or DDS image).
    /// </summary>
    public class ScsCargoIconVariable : ScsImageSourceVariable
    {
        /// <summary>
        /// Value and the image options are assigned as they are, while child variables and
        /// validators are duplicated; a property left out here is lost on copy.
        /// </summary>
        public override Variable Duplicate() => new ScsCargoIconVariable
        {
            ChildVariables = ChildVariables.Duplicate(),
            Group = Group,
            Name = Name,
            Text = Text,
            Validators = Validators.Duplicate(),
            Value = Value,
            HelpSource = HelpSource,
            AllowedExtensions = AllowedExtensions,
            UseDefaultOptions = UseDefaultOptions,
            EnabledSource = EnabledSource,
            IsEnabled = IsEnabled,
            QuickHelp = QuickHelp,
            Description = Description,
            PreloadDefault = PreloadDefault,
            GalleryPath = GalleryPath
        };
    }
}
