using ModsStudio2Library.Utils;

namespace ModsStudio2Library.Types;

/// <summary>
/// A value, or the reason it could not be found.
/// </summary>
public class Result<T>
{
    private Result(T value, DetectionError error)
    {
        Value = value;
        Error = error;
    }

    public T Value { get; }

    public DetectionError Error { get; }

    public bool HasValue => Error == DetectionError.None;

    public bool HasError => !HasValue;

    public static Result<T> Create(T value) => new(value, DetectionError.None);

    public static Result<T> Create(DetectionError error) => new(default, error);

    /// <summary>
    /// This result when it has a value, else the one the alternative gives for the error.
    /// </summary>
    public Result<T> OrElse(Func<DetectionError, Result<T>> alternative) => HasValue ? this : alternative(Error);
}
