/*
 * Pairs an image source with a list of strings as one variable value. SetValue takes both parts
 * from another instance of the same type. GetMockValue fills them from StringUtils.GenerateRandom
 * and a mock image source. Duplicate calls Duplicate on both parts.
 */
using System.ComponentModel;
using System.Xml.Serialization;
using ModsStudio2Library.Models.Interfaces;
using ModsStudio2Library.Models.ScsMod.Variables;
using ModsStudio2Library.Utils;

namespace ModsStudio2Library.Models.ScsMod.Variables
{
    public class ScsSuitableImageVariable : Variable
    {
        public ScsImageSourceVariable ImageSource { get; set; }
        public ScsStringArrayVariable SuitableFor { get; set; }

        /// <summary>
        /// ImageSource and SuitableFor must both be set before duplicating, because Duplicate is
        /// called on each of them.
        /// </summary>
        public override Variable Duplicate() => new ScsSuitableImageVariable
        {
            ChildVariables = ChildVariables.Duplicate(),
            Group = Group,
            Name = Name,
            Text = Text,
            HelpSource = HelpSource,
            Validators = Validators,
            ImageSource = (ScsImageSourceVariable)ImageSource.Duplicate(),
            SuitableFor = (ScsStringArrayVariable)SuitableFor.Duplicate(),
            EnabledSource = EnabledSource,
            IsEnabled = IsEnabled,
            Description = Description,
            QuickHelp = QuickHelp
        };

        public override object GetMockValue(object parameter)
        {
            var suitableFor = new ScsStringArrayVariable();
            var imageSource = new ScsImageSourceVariable();
            suitableFor.SetValue(new[] { StringUtils.GenerateRandom("bar", 6) });
            // The image source is filled from the mock of a separate, throwaway
            // ScsImageSourceVariable, not from imageSource's own mock.
            imageSource.SetValue(new ScsImageSourceVariable().GetMockValue(parameter));

            return new ScsSuitableImageVariable()
            {
                SuitableFor = suitableFor,
                ImageSource = imageSource
            };
        }

        public override object GetValue() => base.GetValue();

        public override void SetValue(object value)
        {
            // Unlike the array variable, a value of another type is not rejected here: both parts
            // keep their current values and the value still reaches base.SetValue.
            if (value is ScsSuitableImageVariable cvalue)
            {
                SuitableFor = cvalue.SuitableFor;
                ImageSource = cvalue.ImageSource;
            }

            base.SetValue(value);
        }

        public override string ToString() => $"{Name}: {ImageSource} - {SuitableFor}";
    }
}
