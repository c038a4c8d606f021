using ModsStudio2Library.Logic;
using ModsStudio2Library.Models.Interfaces;
using System;
using System.Globalization;

namespace ModsStudio2Library.Models.Variables;

/// <summary>
/// A number written with FormatString (e.g. "f3") and a dot as separator.
/// </summary>
public class FloatVariable : Variable, IVariable<float>
{
    private float _value;

    public string FormatString { get; set; }

    public new float Value
    {
        get => _value;
        set
        {
            _value = value;
            OnPropertyChanged(nameof(Value));
        }
    }

    /// <summary>
    /// FormatString must be copied, or the duplicate would print with the general format.
    /// </summary>
    public override Variable Duplicate() => new FloatVariable
    {
        ChildVariables = ChildVariables.Duplicate(),
        Description = Description,
        EnabledSource = EnabledSource,
        FormatString = FormatString,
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
    /// Invariant culture makes a dot the decimal separator whatever the system locale. Null gives
    /// 0.
    /// </summary>
    public override void SetValue(object value) => Value = Convert.ToSingle(value, CultureInfo.InvariantCulture);

    /// <summary>
    /// Example: 1.5 with "f3" gives "1.500". A null or empty FormatString falls back to the general
    /// "G" format.
    /// </summary>
    public override string ToString() => Value.ToString(FormatString, CultureInfo.InvariantCulture);
}
