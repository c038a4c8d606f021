using ModsStudio2Library.Logic;

namespace ModsStudio2Library.Models.Variables;

/// <summary>
/// A boolean written as TrueValue or FalseValue.
/// </summary>
public class TwoOptionsVariable : BooleanVariable
{
    public string FalseValue { get; set; }

    public string TrueValue { get; set; }

    public override Variable Duplicate() => new TwoOptionsVariable
    {
        ChildVariables = ChildVariables.Duplicate(),
        Description = Description,
        EnabledSource = EnabledSource,
        FalseValue = FalseValue,
        Group = Group,
        HelpSource = HelpSource,
        IsEnabled = IsEnabled,
        Name = Name,
        QuickHelp = QuickHelp,
        Text = Text,
        TrueValue = TrueValue,
        Validators = Validators.Duplicate(),
        Value = Value
    };

    /// <summary>
    /// A null TrueValue or FalseValue writes as an empty string, so an unset option text leaves
    /// nothing in the output.
    /// </summary>
    public override string ToString() => (Value ? TrueValue : FalseValue) ?? string.Empty;
}
