/*
 * Compares an old and a new sequence, whose element types may differ, with a caller-supplied match
 * function. Added gives new items matching no old item, Removed gives old items matching no new
 * one, and Updated gives old items matching at least one. Each property re-runs its query on every
 * enumeration.
 */
namespace ModsStudio2Library.Utils;

public class CollectionDiff<T1, T2>
{
    private readonly Func<T1, T2, bool> _areEqual;
    private readonly IEnumerable<T2> _newValues;
    private readonly IEnumerable<T1> _oldValues;

    public CollectionDiff(IEnumerable<T1> oldValues, IEnumerable<T2> newValues, Func<T1, T2, bool> areEqual)
    {
        _oldValues = oldValues;
        _newValues = newValues;
        _areEqual = areEqual;
    }

    public IEnumerable<T2> AddedItems => _newValues.Where(n => _oldValues.All(o=>!_areEqual(o,n)));
    public IEnumerable<T1> RemovedItems => _oldValues.Where(n => _newValues.All(o => !_areEqual(n, o)));
    public IEnumerable<T1> UpdatedItems => _oldValues.Where(n => _newValues.Any(o => _areEqual(n, o)));
}
