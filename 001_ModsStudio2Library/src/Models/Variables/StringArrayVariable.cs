using ModsStudio2Library.Logic;

namespace ModsStudio2Library.Models.Variables;

public class StringArrayVariable : ArrayVariable<string>
{
    /// <summary>
    /// AllowEditing and DisplayMode belong to arrays and are copied here too; the items go through
    /// DuplicateItems instead of plain assignment.
    /// </summary>
    public override Variable Duplicate() => new StringArrayVariable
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
        QuickHelp = QuickHelp,
        Text = Text,
        Validators = Validators.Duplicate(),
        Value = DuplicateItems(Value)
    };
}
