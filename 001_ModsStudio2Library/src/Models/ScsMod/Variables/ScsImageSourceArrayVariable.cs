/*
 * Holds an array of SCS image-source variables and an optional predefined set of images to choose
 * from. The predefined set is exposed both typed and as object[] through the predefined-values
 * interface.
 */
using ModsStudio2Library.Logic;
using ModsStudio2Library.Models.Variables;
using ModsStudio2Library.Utils.Extensions;

namespace ModsStudio2Library.Models.ScsMod.Variables
{
    public class ScsImageSourceArrayVariable : ArrayVariable<ScsImageSourceVariable>, Interfaces.IPredefinedValuesVariable<ScsImageSourceVariable>
    {
        /// <summary>
        /// Yields the array through covariance, and null only when PredefinedValues is
        /// null.
        /// </summary>
        public object[] GenericPredefinedValues => PredefinedValues;

        /// <summary>
        /// Returns false for both a null and an empty array.
        /// </summary>
        public bool HasPredefinedValues => PredefinedValues != null && PredefinedValues.Length > 0;

        public string PredefinedValueSource { get; set; }

        public ScsImageSourceVariable[] PredefinedValues { get; set; }

        public bool PredefinedValuesSelected { get; set; } = false;

        /// <summary>
        /// Value and PredefinedValues are copied through the Duplicate extension from
        /// Utils.Extensions rather than assigned directly.
        /// </summary>
        public override Variable Duplicate() => new ScsImageSourceArrayVariable
        {
            ChildVariables = ChildVariables.Duplicate(),
            Group = Group,
            Name = Name,
            Text = Text,
            Validators = Validators,
            Value = Value.Duplicate(),
            HelpSource = HelpSource,
            PredefinedValues = PredefinedValues.Duplicate(),
            PredefinedValueSource = PredefinedValueSource,
            PredefinedValuesSelected = PredefinedValuesSelected,
            AllowEditing = AllowEditing,
            DisplayMode = DisplayMode,
            EnabledSource = EnabledSource,
            IsEnabled = IsEnabled
        };

        /// <summary>
        /// Returns a one-element array whose path comes from ScsImageSourceVariable.GetMockValue.
        /// That entry is null unless parameter is a string.
        /// </summary>
        public override object GetMockValue(object parameter) => new ScsImageSourceVariable[] { new ScsImageSourceVariable { Value = new ScsImageSourceVariable().GetMockValue(parameter) as string } };
    }
}
