using ModsStudio2Library.Logic;
using ModsStudio2Library.Models.Interfaces;
using ModsStudio2Library.Utils;

namespace ModsStudio2Library.Models.Variables;

/// <summary>
/// A text value; SetValue takes any object as its text.
/// </summary>
public class StringVariable : Variable, IVariable<string>
{
    private string _value;

    /// <summary>
    /// Each set raises the change notice, even for equal text.
    /// </summary>
    public new string Value
    {
        get => _value;
        set
        {
            _value = value;
            OnPropertyChanged(nameof(Value));
        }
    }

    public override Variable Duplicate() => new StringVariable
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

    public override object GetMockValue(object parameter) => StringUtils.GenerateRandom("foo", 6);

    public override object GetValue() => Value;

    /// <summary>
    /// Null stays null instead of becoming text, and ToString then writes an empty string; any
    /// other object is stored as its ToString result.
    /// </summary>
    public override void SetValue(object value) => Value = value?.ToString();

    public override string ToString() => Value ?? string.Empty;
}
