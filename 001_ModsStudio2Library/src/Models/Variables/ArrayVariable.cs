using ModsStudio2Library.Logic;
using ModsStudio2Library.Models.Interfaces;
using System;
using System.Collections.Generic;
using System.Linq;

namespace ModsStudio2Library.Models.Variables;

/// <summary>
/// A list of values of one type. SetValue takes a T[], or a List&lt;object&gt; or object[] whose
/// items are all T (as the check list editors hand them over).
/// </summary>
public class ArrayVariable<T> : Variable, IArrayVariable<T>
{
    private T[] _value;

    /// <summary>
    /// Whether new items may be added by the user.
    /// </summary>
    public bool AllowEditing { get; set; } = true;

    public int Count => Value?.Length ?? 0;

    public ArrayVariableDisplayMode DisplayMode { get; set; }

    public new T[] Value
    {
        get => _value;
        set
        {
            _value = value;
            OnPropertyChanged(nameof(Value));
        }
    }

    /// <summary>
    /// Items that are variables are duplicated too.
    /// </summary>
    public override Variable Duplicate() => new ArrayVariable<T>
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

    public override object GetValue() => Value;

    public override void SetValue(object value) => Value = value switch
    {
        null => null,
        T[] array => array,
        List<object> list => list.Cast<T>().ToArray(),
        object[] array => array.Cast<T>().ToArray(),
        _ => throw new ArgumentException($"Argument type is wrong. Expected: {typeof(T[])}"),
    };

    public override string ToString() => Value == null ? string.Empty : string.Join(", ", Value);

    protected static T[] DuplicateItems(T[] items) =>
        items?.Select(i => i is Variable v ? (T)(object)v.Duplicate() : i).ToArray();
}
