using ModsStudio2Library.Logic;
using ModsStudio2Library.Models.Interfaces;
using ModsStudio2Library.Models.ScsMod.Variables;
using ModsStudio2Library.Models.Variables;
using ModsStudio2Library.Models.Variables.ArrayVariables;
using ModsStudio2Library.Models.Variables.ProVariables;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Text.RegularExpressions;
using System.Xml.Serialization;

namespace ModsStudio2Library.Models;

/// <summary>
/// A named value of a template. Subclasses hide Value with a typed one and move it through
/// GetValue and SetValue; a plain Variable holds any object and is used as a container of
/// ChildVariables (for example the "Env" group).
/// </summary>
[XmlInclude(typeof(StringVariable))]
[XmlInclude(typeof(ListItemVariable))]
[XmlInclude(typeof(IntegerVariable))]
[XmlInclude(typeof(FloatVariable))]
[XmlInclude(typeof(BooleanVariable))]
[XmlInclude(typeof(TwoOptionsVariable))]
[XmlInclude(typeof(ProBooleanVariable))]
[XmlInclude(typeof(ImageSourceVariable))]
[XmlInclude(typeof(FileSourceVariable))]
[XmlInclude(typeof(StringArrayVariable))]
[XmlInclude(typeof(ListItemArrayVariable))]
[XmlInclude(typeof(ComplexVariable))]
[XmlInclude(typeof(ScsCargoVariable))]
[XmlInclude(typeof(ScsEts2CargoVariable))]
[XmlInclude(typeof(ScsAtsCargoVariable))]
[XmlInclude(typeof(ScsEts2CargoArrayVariable))]
[XmlInclude(typeof(ScsAtsCargoArrayVariable))]
[XmlInclude(typeof(ScsColorVariable))]
[XmlInclude(typeof(ScsColorVariantsVariable))]
[XmlInclude(typeof(ScsImageSourceVariable))]
[XmlInclude(typeof(ScsIconVariable))]
[XmlInclude(typeof(ScsCargoIconVariable))]
[XmlInclude(typeof(ScsImageSourceArrayVariable))]
[XmlInclude(typeof(ScsSpawnRatioArrayVariable))]
[XmlInclude(typeof(ScsStringArrayVariable))]
[XmlInclude(typeof(ScsSuitableImageArrayVariable))]
[XmlInclude(typeof(ScsSuitableImageVariable))]
[XmlInclude(typeof(ScsTorqueCurveVariable))]
[XmlInclude(typeof(ScsTrailerAeroVariable))]
[XmlInclude(typeof(ScsTrailerChassisVariable))]
[XmlInclude(typeof(ScsTrailerIncludeVariable))]
[XmlInclude(typeof(ScsTrailerMatchVariable))]
[XmlInclude(typeof(ScsTruckMatchVariable))]
[XmlInclude(typeof(ScsVehicleVariable))]
public class Variable : IVariable, INotifyPropertyChanged
{
    private static readonly Regex s_enabledCondition = new(@"^\[(?<name>[^\]]+)\](?<not>!)?(?:=\{(?<values>[^}]*)\})?$");

    private bool _isEnabled = true;
    private object _value;

    public Variable() => Id = Guid.NewGuid();

    public event PropertyChangedEventHandler PropertyChanged;

    public VariableList ChildVariables { get; set; }

    public string Description { get; set; }

    /// <summary>
    /// Text shown in lists; it is the value text.
    /// </summary>
    public virtual string DisplayString => ToString();

    /// <summary>
    /// Conditions on other variables, e.g. "[A]", "[A]!", "[A]={x,y}", "[A]!={x}", "[Truck.Hookup]",
    /// joined by &amp; and | (&amp; binds first).
    /// </summary>
    public string EnabledSource { get; set; }

    public string Group { get; set; }

    public string HelpSource { get; set; }

    /// <summary>
    /// A new one for every instance; it is not stored.
    /// </summary>
    [XmlIgnore]
    public Guid Id { get; set; }

    public bool IsEnabled
    {
        get => _isEnabled;
        set
        {
            _isEnabled = value;
            OnPropertyChanged(nameof(IsEnabled));
        }
    }

    public string Name { get; set; }

    public string QuickHelp { get; set; }

    public string Text { get; set; }

    public List<Validator> Validators { get; set; }

    /// <summary>
    /// Untyped value; subclasses hide it with a typed Value.
    /// </summary>
    [XmlIgnore]
    public object Value
    {
        get => GetValue();
        set => SetValue(value);
    }

    public virtual Variable Duplicate() => new Variable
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
        _value = _value
    };

    /// <summary>
    /// Names of the top-level variables the EnabledSource reads ("[Truck.Hookup]" gives "Truck").
    /// </summary>
    public List<string> EnabledSourceNames()
    {
        if (string.IsNullOrWhiteSpace(EnabledSource))
            return new List<string>();

        return Regex.Matches(EnabledSource, @"\[([^\]]+)\]")
            .Select(m => m.Groups[1].Value.Split('.')[0])
            .Distinct()
            .ToList();
    }

    /// <summary>
    /// A value fit for a test build; the base gives the current value.
    /// </summary>
    public virtual object GetMockValue(object parameter) => GetValue();

    public virtual object GetValue() => _value;

    public virtual void SetValue(object value)
    {
        _value = value;
        OnPropertyChanged(nameof(Value));
    }

    /// <summary>
    /// Evaluates EnabledSource against the given variables; no EnabledSource means enabled.
    /// </summary>
    public bool TestEnabled(List<Variable> variables)
    {
        if (string.IsNullOrWhiteSpace(EnabledSource))
            return true;

        var list = variables as VariableList ?? new VariableList(variables);

        return EnabledSource.Split('|').Any(or => or.Split('&').All(and => TestCondition(and.Trim(), list)));
    }

    public bool TestValidatorsSourceName(string sourceName) => Validators?.Any(v => v.TestSourceName(sourceName)) ?? false;

    /// <summary>
    /// The value text; a variable whose value is itself gives an empty text.
    /// </summary>
    public override string ToString()
    {
        var value = GetValue();
        return ReferenceEquals(value, this) ? string.Empty : value?.ToString() ?? string.Empty;
    }

    public void UpdateValidators() => Validators?.ForEach(v => v.Validate(this));

    public void UpdateValidatorsSource(List<Variable> variables)
    {
        var list = variables as VariableList ?? new VariableList(variables);
        Validators?.Where(v => v.NeedsUpdate()).ToList().ForEach(v => v.UpdateSource(list));
        UpdateValidators();
    }

    public bool ValidatorsNeedUpdate() => Validators?.Any(v => v.NeedsUpdate()) ?? false;

    protected void OnPropertyChanged(string propertyName) => PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));

    /// <summary>
    /// One condition: "[A]" is true for a true or non-empty value, "={x,y}" compares the value text
    /// with the listed values, "!" negates. A missing variable counts as empty.
    /// </summary>
    private static bool TestCondition(string condition, VariableList variables)
    {
        var match = s_enabledCondition.Match(condition);
        if (!match.Success)
            return false;

        var variable = variables.FindVariable(match.Groups["name"].Value);
        bool result;

        if (match.Groups["values"].Success)
        {
            var values = match.Groups["values"].Value.Split(',').Select(v => v.Trim());
            result = variable != null && values.Contains(variable.ToString());
        }
        else
        {
            result = variable?.GetValue() is bool b ? b : !string.IsNullOrWhiteSpace(variable?.ToString());
        }

        return match.Groups["not"].Success ? !result : result;
    }
}
