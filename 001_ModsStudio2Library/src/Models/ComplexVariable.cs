using ModsStudio2Library.Logic;
using System.Xml.Serialization;

namespace ModsStudio2Library.Models;

/// <summary>
/// A variable made of the child variables in ChildVariables; VariableTemplate is the set of
/// children a new one starts from. The value is the variable itself.
/// </summary>
public class ComplexVariable : Variable
{
    /// <summary>
    /// Built by the subclass constructor, so it is not stored.
    /// </summary>
    [XmlIgnore]
    public VariableList VariableTemplate { get; set; }

    public override Variable Duplicate() => new ComplexVariable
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
        VariableTemplate = VariableTemplate
    };

    public override object GetValue() => this;

    /// <summary>
    /// Takes over the children of another complex variable.
    /// </summary>
    public override void SetValue(object value)
    {
        if (value is ComplexVariable complex)
            ChildVariables = complex.ChildVariables;

        base.SetValue(value);
    }
}
