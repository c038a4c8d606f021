/*
 * Array variables that hold the chosen cargos, one for ETS2 and one for ATS, differing only in
 * their element type. Each carries PredefinedValues, the cargos on offer, through
 * IPredefinedValuesVariable. Duplicate copies the settings, duplicates the child variables,
 * validators and chosen items, and shares the PredefinedValues array.
 */
using ModsStudio2Library.Logic;
using ModsStudio2Library.Models.Interfaces;
using ModsStudio2Library.Models.Variables;

namespace ModsStudio2Library.Models.ScsMod.Variables
{
    /// <summary>
    /// Cargos of ETS2 picked from the saved cargo list that PredefinedValueSource names.
    /// </summary>
    public class ScsEts2CargoArrayVariable : ArrayVariable<ScsEts2CargoVariable>, IPredefinedValuesVariable<ScsEts2CargoVariable>
    {
        /// <summary>
        /// The same array seen as object[]; array covariance makes this a reference conversion, so
        /// nothing is copied.
        /// </summary>
        public object[] GenericPredefinedValues => PredefinedValues;

        /// <summary>
        /// False both when the array is null and when it is empty.
        /// </summary>
        public bool HasPredefinedValues => PredefinedValues is { Length: > 0 };

        public string PredefinedValueSource { get; set; }

        public ScsEts2CargoVariable[] PredefinedValues { get; set; }

        public bool PredefinedValuesSelected { get; set; }

        /// <summary>
        /// PredefinedValues is assigned as the same array, so original and copy share it, while
        /// Value goes through DuplicateItems. A property added to the class must also be listed
        /// here, or copies lose it.
        /// </summary>
        public override Variable Duplicate() => new ScsEts2CargoArrayVariable
        {
            AllowEditing = AllowEditing,
            ChildVariables = ChildVariables.Duplicate(),
            Description = Description,
            DisplayMode = DisplayMode,
            EnabledSource = EnabledSource,
            Group = Group,
            HelpSource = HelpSource,
            IsEnabled = IsEnabled,
            Name = Name,
            PredefinedValues = PredefinedValues,
            PredefinedValueSource = PredefinedValueSource,
            PredefinedValuesSelected = PredefinedValuesSelected,
            QuickHelp = QuickHelp,
            Text = Text,
            Validators = Validators.Duplicate(),
            Value = DuplicateItems(Value)
        };
    }

    /// <summary>
    /// Cargos of ATS picked from the saved cargo list that PredefinedValueSource names.
    /// </summary>
    public class ScsAtsCargoArrayVariable : ArrayVariable<ScsAtsCargoVariable>, IPredefinedValuesVariable<ScsAtsCargoVariable>
    {
        /// <summary>
        /// Same untyped view as the ETS2 variable, over ATS cargos.
        /// </summary>
        public object[] GenericPredefinedValues => PredefinedValues;

        public bool HasPredefinedValues => PredefinedValues is { Length: > 0 };

        public string PredefinedValueSource { get; set; }

        public ScsAtsCargoVariable[] PredefinedValues { get; set; }

        public bool PredefinedValuesSelected { get; set; }

        /// <summary>
        /// Matches the ETS2 Duplicate field by field; changes to one should be made to both.
        /// </summary>
        public override Variable Duplicate() => new ScsAtsCargoArrayVariable
        {
            AllowEditing = AllowEditing,
            ChildVariables = ChildVariables.Duplicate(),
            Description = Description,
            DisplayMode = DisplayMode,
            EnabledSource = EnabledSource,
            Group = Group,
            HelpSource = HelpSource,
            IsEnabled = IsEnabled,
            Name = Name,
            PredefinedValues = PredefinedValues,
            PredefinedValueSource = PredefinedValueSource,
            PredefinedValuesSelected = PredefinedValuesSelected,
            QuickHelp = QuickHelp,
            Text = Text,
            Validators = Validators.Duplicate(),
            Value = DuplicateItems(Value)
        };
    }
}
