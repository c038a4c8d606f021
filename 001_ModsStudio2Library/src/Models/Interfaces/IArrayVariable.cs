/*
 * The non-generic Count lets callers size array variables without knowing the element type.
 */
namespace ModsStudio2Library.Models.Interfaces;

public interface IArrayVariable
{
    int Count { get; }
}

public interface IArrayVariable<T> : IArrayVariable
{
    T[] Value { get; set; }
}
