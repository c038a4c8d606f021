/*
 * Comparison kinds used by actions: an equality test or a not-empty test.
 */
namespace ModsStudio2Library.Logic.Actions;

public enum ComparisonOperator
{
    Equals,
    NotEmpty,
}
