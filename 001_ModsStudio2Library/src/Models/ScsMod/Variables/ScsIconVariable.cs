/*
 * An SCS image-source variable whose Duplicate returns an ScsIconVariable with the same settings,
 * so copies keep their concrete type.
 */
using ModsStudio2Library.Logic;
using ModsStudio2Library.Models.Variables;

namespace ModsStudio2Library.Models.ScsMod.Variables
{
    public class ScsIconVariable : ScsImageSourceVariable
    {
        /// <summary>
        /// Value and Validators are copied by reference here, whereas ScsImageSourceVariable
        /// duplicates its Validators.
        /// </summary>
        public override Variable Duplicate() => new ScsIconVariable
        {
            ChildVariables = ChildVariables.Duplicate(),
            Group = Group,
            Name = Name,
            Text = Text,
            Validators = Validators,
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
