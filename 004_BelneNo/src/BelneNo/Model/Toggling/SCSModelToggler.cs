/*
 * Tracks a model's looks, parts and variants and switches their visibility. Parts list mesh
 * indices and variants list part indices. Each visibility change ends by calling the parent
 * model's UpdateVisibleMeshes, and the two ToString helpers format a single part or variant as a
 * padded line.
 */
using System.Text;

namespace BelneNo.Model.Toggling;

public partial class SCSModelToggler
{
    private readonly List<string> looks;
    private readonly SCSModel parent;
    private readonly List<SCSPart> parts;
    private readonly List<SCSVariant> variants;

    public SCSModelToggler(SCSModel parent)
    {
        this.parent = parent;
        looks = [];
        variants = [];
        parts = [];
    }

    public List<string> Looks => looks;
    public List<SCSPart> Parts => parts;
    public List<SCSVariant> Variants => variants;

    public void AddLook(string name)
    {
        Looks.Add(name);
    }

    public void AddPart(string name, List<int> modelIndicies)
    {
        Parts.Add(new SCSPart(name, modelIndicies));
    }

    public void AddVariant(string name, List<int> partIndicies)
    {
        Variants.Add(new SCSVariant(name, partIndicies));
    }

    /// <summary>
    /// Returns the positions in Parts whose Visible flag is set, in ascending order.
    /// </summary>
    public IEnumerable<int> GetVisiblePartIndices()
    {
        var idxs = new List<int>();
        for (int i = 0; i < parts.Count; i++)
        {
            if (parts[i].Visible)
                idxs.Add(i);
        }
        return idxs;
    }

    public IEnumerable<int> GetVisibleVariantIndices()
    {
        var idxs = new List<int>();
        for (int i = 0; i < variants.Count; i++)
        {
            if (variants[i].Visible)
                idxs.Add(i);
        }
        return idxs;
    }

    public string PartToString(int partIndex)
    {
        StringBuilder sb = new();

        var name = Parts[partIndex].Name;
        var indicies = Parts[partIndex].VisibleMeshIndicies;
        // Pads the name to 15 characters and the count to 12, then appends the indices. A part
        // "body" with meshes 0 and 2 gives "body           2 models    (0, 2)".
        sb.AppendFormat("{0,-15}", name);
        sb.AppendFormat("{0,-12}", indicies.Count + " models");
        sb.AppendFormat("({0})", string.Join(", ", indicies));

        return sb.ToString();
    }

    public void SetPartsVsibility(bool state, params int[] partIndicies)
    {
        // Clears every variant flag without changing parts. That call also runs
        // UpdateVisibleMeshes, which runs again at the end of this method.
        SetVariantsVisibility(false, false);
        // Passing no indices means every part.
        if (partIndicies.Length == 0)
        {
            List<int> indicies = [];
            for (int i = 0; i < Parts.Count; i++)
            {
                indicies.Add(i);
            }

            partIndicies = indicies.ToArray();
        }

        foreach (int partIndex in partIndicies)
        {
            Parts[partIndex].Visible = state;
        }

        // Variants that GetVisibleVariantIndicesFromParts reports for these part indices take the
        // same state.
        foreach (int variantIndex in GetVisibleVariantIndicesFromParts(partIndicies))
        {
            Variants[variantIndex].Visible = state;
        }

        parent.UpdateVisibleMeshes();
    }

    public void SetVariantsVisibility(bool state, bool updateParts, params int[] variantIndices)
    {
        // Passing no indices means every variant.
        if (variantIndices.Length == 0)
        {
            List<int> indicies = [];
            for (int i = 0; i < Variants.Count; i++)
            {
                indicies.Add(i);
            }

            variantIndices = indicies.ToArray();
        }

        foreach (int variantIndex in variantIndices)
        {
            var variant = Variants[variantIndex];
            variant.Visible = state;
            // When updateParts is set, every part the variant lists gets the same state. Otherwise
            // parts keep their flags.
            if (updateParts)
            {
                foreach (int partIndex in variant.VisiblePartIndicies)
                {
                    Parts[partIndex].Visible = state;
                }
            }
        }

        parent.UpdateVisibleMeshes();
    }

    public string VariantToString(int variantIndex)
    {
        StringBuilder sb = new();

        var name = Variants[variantIndex].Name;
        var indicies = Variants[variantIndex].VisiblePartIndicies;
        // Pads the name to 15 characters, then lists the part names joined by " | " in
        // parentheses, as in "base            (a | b)".
        sb.AppendFormat("{0,-15} (", name);
        var partNames = indicies.Select(partIndex => Parts[partIndex].Name).ToList();
        sb.Append(string.Join(" | ", partNames));
        sb.Append(')');

        return sb.ToString();
    }
}
