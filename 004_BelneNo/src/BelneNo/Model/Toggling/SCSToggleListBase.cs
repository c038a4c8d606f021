/*
 * Shared base for parts and variants, holding a name, a Visible flag that starts true, and a list
 * of integer indices.
 */
namespace BelneNo.Model.Toggling;

public class SCSToggleListBase
{
    protected readonly List<int> visibilityList;
    public string Name;
    public bool Visible;

    protected SCSToggleListBase()
    {
        visibilityList = [];
        Visible = true;
    }

    protected SCSToggleListBase(string name, List<int> visibilityIndexes) : this()
    {
        Name = name;
        // The caller's list is kept by reference, so later changes to that list show up here.
        visibilityList = visibilityIndexes;
    }

    public static SCSVariant FromSPM(BinaryReader br)
    {
        // Always builds an SCSVariant. It reads a length-prefixed name, then a count, then that
        // many Int32 values, which is the layout ToSPM writes.
        var variant = new SCSVariant
        {
            Name = br.ReadString()
        };
        var visibilityCount = br.ReadInt32();
        for (int i = 0; i < visibilityCount; i++)
        {
            variant.visibilityList.Add(br.ReadInt32());
        }

        return variant;
    }

    public void ToSPM(BinaryWriter bw)
    {
        bw.Write(Name);
        bw.Write(visibilityList.Count);
        foreach (var visibility in visibilityList)
        {
            bw.Write(visibility);
        }
    }

    public override string ToString()
    {
        return Name;
    }
}
