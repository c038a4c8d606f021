using ModsStudio2Library.Logic;
using ModsStudio2Library.Models.Interfaces;
using System;
using System.Globalization;

namespace ModsStudio2Library.Models.Variables;

public class IntegerVariable : Variable, IVariable<int>
{
    private int _value;

    /// <summary>
    /// Declared new, so code holding a Variable uses GetValue and SetValue instead. Each set raises
    /// the change notice, even for an equal value.
    /// </summary>
    public new int Value
    {
        get => _value;
        set
        {
            _value = value;
            OnPropertyChanged(nameof(Value));
        }
    }

    public override Variable Duplicate() => new IntegerVariable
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

    public override object GetMockValue(object parameter) => Value;

    public override object GetValue() => Value;

    /// <summary>
    /// Numbers and number texts are converted; anything else throws.
    /// </summary>
    public override void SetValue(object value) => Value = Convert.ToInt32(value, CultureInfo.InvariantCulture);

    /// <summary>
    /// Invariant culture, like SetValue, so a written number reads back the same under any system
    /// locale.
    /// </summary>
    public override string ToString() => Value.ToString(CultureInfo.InvariantCulture);
}
