namespace BelneNo.Model.Toggling;

public partial class SCSModelToggler
{
    /// <summary>
    /// Indices of the variants that show at least one of the given parts.
    /// </summary>
    private IEnumerable<int> GetVisibleVariantIndicesFromParts(int[] partIndicies)
    {
        var idxs = new List<int>();
        for (int i = 0; i < variants.Count; i++)
        {
            if (variants[i].VisiblePartIndicies.Intersect(partIndicies).Any())
                idxs.Add(i);
        }
        return idxs;
    }
}
