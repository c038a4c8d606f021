/*
 * A toggle list whose entries are part indices, exposed as VisiblePartIndicies.
 */
namespace BelneNo.Model.Toggling;

public class SCSVariant : SCSToggleListBase
{
    public SCSVariant()
    {
    }

    public SCSVariant(string name, List<int> visibilityIndexes) : base(name, visibilityIndexes)
    {
    }

    public List<int> VisiblePartIndicies => visibilityList;
}
