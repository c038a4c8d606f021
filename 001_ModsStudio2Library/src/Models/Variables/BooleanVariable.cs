using ModsStudio2Library.Logic;
using ModsStudio2Library.Models.Interfaces;
using System;
using System.Globalization;

namespace ModsStudio2Library.Models.Variables;

public class BooleanVariable : Variable, IVariable<bool>
{
    private bool _value;

    public new bool Value
    {
        get => _value;
        // Raises the change notification on every set, even when the value is unchanged.
        set
        {
            _value = value;
            OnPropertyChanged(nameof(Value));
        }
    }

    public override Variable Duplicate() => new BooleanVariable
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

    /// <summary>
    /// The parameter is ignored; the mock value is the current value.
    /// </summary>
    public override object GetMockValue(object parameter) => Value;

    public override object GetValue() => Value;

    /// <summary>
    /// Accepts bool, numbers (non-zero is true) and "true"/"false" in any case. Null gives false,
    /// and other strings throw FormatException.
    /// </summary>
    public override void SetValue(object value) => Value = Convert.ToBoolean(value, CultureInfo.InvariantCulture);

    public override string ToString() => Value.ToString();
}
