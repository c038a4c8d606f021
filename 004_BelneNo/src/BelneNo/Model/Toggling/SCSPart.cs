/*
 * A toggle list whose entries are mesh indices, exposed as VisibleMeshIndicies.
 */
namespace BelneNo.Model.Toggling;

public class SCSPart : SCSToggleListBase
{
    public SCSPart()
    {
    }

    public SCSPart(string name, List<int> meshIndexes) : base(name, meshIndexes)
    {
    }

    public List<int> VisibleMeshIndicies => visibilityList;
}
