using ModsStudio2Library.Logic;
using ModsStudio2Library.Models.Attributes;

namespace ModsStudio2Library.Models.Variables.ProVariables;

/// <summary>
/// A boolean option of the Pro version.
/// </summary>
[ProFeature]
public class ProBooleanVariable : BooleanVariable
{
    /// <summary>
    /// Builds a ProBooleanVariable, not a BooleanVariable, so the copy keeps the ProFeature mark
    /// and the Pro editor chosen by its type.
    /// </summary>
    public override Variable Duplicate() => new ProBooleanVariable
    {
        ChildVariables = ChildVariables.Duplicate(),
        Description = Description,
        EnabledSource = EnabledSource,
        Group = Group,
        HelpSource = HelpSource,
        IsEnabled = IsEnabled,
        Name = Name,
        QuickHelp = QuickHelp,
        Text = Text,
        Validators = Validators.Duplicate(),
        Value = Value
    };
}
