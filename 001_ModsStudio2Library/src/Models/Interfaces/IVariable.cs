using System;

namespace ModsStudio2Library.Models.Interfaces;

/// <summary>
/// This is the common contract of template variables. GetValue and SetValue move values as objects,
/// so callers must pass the right runtime type.
/// </summary>
public interface IVariable
{
    Guid Id { get; set; }
    string Name { get; set; }
    
    VariableList ChildVariables { get; set; }
    string Group { get; set; }
    string Text { get; set; }
    string DisplayString { get; }
    
    /// <summary>
    /// Creates and returns a new <see cref="Variable"/> object with the same properties and values as the current object.
    /// </summary>
    Variable Duplicate();
    
    /// <summary>
    /// Returns this variable's string representation.
    /// </summary>
    string ToString();

    object GetValue();
    void SetValue(object value);
}

/// <summary>
/// This is the typed value access. It stands apart from IVariable.
/// </summary>
public interface IVariable<T>
{
    T Value { get; set; }
}
