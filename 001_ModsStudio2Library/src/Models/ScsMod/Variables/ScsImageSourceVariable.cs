/*
 * An SCS image path variable limited to png and dds files.
 */
using ModsStudio2Library.Logic;
using ModsStudio2Library.Models.Variables;
using System.Xml.Serialization;

namespace ModsStudio2Library.Models.ScsMod.Variables
{
    /// <summary>
    /// These attributes let XmlSerializer handle the two subclasses wherever this type is declared.
    /// </summary>
    [XmlInclude(typeof(ScsIconVariable))]
    [XmlInclude(typeof(ScsCargoIconVariable))]
    public class ScsImageSourceVariable : ImageSourceVariable
    {
        /// <summary>
        /// The list is set after the base constructor runs, so it takes the place of anything
        /// assigned there.
        /// </summary>
        public ScsImageSourceVariable() : base() => AllowedExtensions = new string[] { "png", "dds" };

        public override Variable Duplicate() => new ScsImageSourceVariable
        {
            ChildVariables = ChildVariables.Duplicate(),
            Group = Group,
            PreloadDefault = PreloadDefault,
            Name = Name,
            Text = Text,
            HelpSource = HelpSource,
            Validators = Validators.Duplicate(),
            Value = Value,
            AllowedExtensions = AllowedExtensions,
            UseDefaultOptions = UseDefaultOptions,
            EnabledSource = EnabledSource,
            IsEnabled = IsEnabled,
            Description = Description,
            QuickHelp = QuickHelp,
            GalleryPath = GalleryPath
        };

        /// <summary>
        /// A string parameter is treated as a base folder and the test image path is appended to
        /// it, e.g. C:\App gives C:\App\Data\ModData\Test\image_32x32.png. Any other parameter,
        /// including null, yields null.
        /// </summary>
        public override object GetMockValue(object parameter) => parameter switch
        {
            string path => path + @"\Data\ModData\Test\image_32x32.png",
            _ => null,
        };
    }
}
