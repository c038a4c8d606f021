/*
 * Variables whose value can be overridden from a VariableList, using a named source.
 */
namespace ModsStudio2Library.Models.Interfaces;

internal interface IVariableWithValueOverride
{
    string ValueOverrideSource { get; set; }
    void OverrideValue(VariableList variables);
}
