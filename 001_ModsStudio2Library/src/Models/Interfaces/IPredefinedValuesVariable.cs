/*
 * Variables that can offer predefined values: the base interface exposes them untyped as object[],
 * and the generic interface exposes them as a typed array.
 */
namespace ModsStudio2Library.Models.Interfaces;

public interface IPredefinedValuesVariable : IVariable
{
    public bool HasPredefinedValues { get; }
    public object[] GenericPredefinedValues { get; }
    public string PredefinedValueSource { get; set; }
    public bool PredefinedValuesSelected { get; set; }
}

public interface IPredefinedValuesVariable<T> : IPredefinedValuesVariable
{
    T[] PredefinedValues { get; set; }
}
