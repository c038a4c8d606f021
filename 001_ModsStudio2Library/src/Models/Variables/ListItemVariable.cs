using ModsStudio2Library.Logic;
using ModsStudio2Library.Models.Interfaces;

namespace ModsStudio2Library.Models.Variables;

/// <summary>
/// A text value picked from PredefinedValues (or from the list PredefinedValueSource names). As a
/// list entry it carries Text, Group, Image and ChildVariables; its value text is Value.
/// </summary>
public class ListItemVariable : StringVariable, IPredefinedValuesVariable<ListItemVariable>
{
    public object[] GenericPredefinedValues => PredefinedValues;

    public bool HasPredefinedValues => PredefinedValues is { Length: > 0 };

    public string Image { get; set; }

    public string PredefinedValueSource { get; set; }

    public ListItemVariable[] PredefinedValues { get; set; }

    public bool PredefinedValuesSelected { get; set; }

    public override Variable Duplicate() => new ListItemVariable
    {
        ChildVariables = ChildVariables.Duplicate(),
        Description = Description,
        EnabledSource = EnabledSource,
        Group = Group,
        HelpSource = HelpSource,
        Image = Image,
        IsEnabled = IsEnabled,
        Name = Name,
        PredefinedValues = PredefinedValues,
        PredefinedValueSource = PredefinedValueSource,
        PredefinedValuesSelected = PredefinedValuesSelected,
        QuickHelp = QuickHelp,
        Text = Text,
        Validators = Validators.Duplicate(),
        Value = Value
    };

    public override object GetMockValue(object parameter) => HasPredefinedValues ? PredefinedValues[0] : Value;

    /// <summary>
    /// A picked entry gives its Value, and its ChildVariables when it has some (e.g.
    /// BillboardModel.SkinPath); any other object gives its text.
    /// </summary>
    public override void SetValue(object value)
    {
        if (value is ListItemVariable item)
        {
            if (item.ChildVariables?.Count > 0)
                ChildVariables = item.ChildVariables;

            Value = item.Value;
            return;
        }

        base.SetValue(value);
    }
}
