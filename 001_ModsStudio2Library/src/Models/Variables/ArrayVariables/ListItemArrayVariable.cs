using ModsStudio2Library.Logic;
using ModsStudio2Library.Models.Interfaces;

namespace ModsStudio2Library.Models.Variables.ArrayVariables;

/// <summary>
/// Entries picked from PredefinedValues (or from the list PredefinedValueSource names).
/// </summary>
public class ListItemArrayVariable : ArrayVariable<ListItemVariable>, IPredefinedValuesVariable<ListItemVariable>
{
    /// <summary>
    /// The same array as PredefinedValues through array covariance. Writing an element of another
    /// type throws ArrayTypeMismatchException.
    /// </summary>
    public object[] GenericPredefinedValues => PredefinedValues;

    /// <summary>
    /// False both for null and for an empty array.
    /// </summary>
    public bool HasPredefinedValues => PredefinedValues is { Length: > 0 };

    public string PredefinedValueSource { get; set; }

    public ListItemVariable[] PredefinedValues { get; set; }

    public bool PredefinedValuesSelected { get; set; }

    /// <summary>
    /// The predefined list is shared by reference, while the picked values are duplicated. Any
    /// property not listed keeps its default in the copy.
    /// </summary>
    public override Variable Duplicate() => new ListItemArrayVariable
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
