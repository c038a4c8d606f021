/*
 * Abstract base for the mesh materials. It stores the material index, the shared name-to-brush
 * dictionary and the resource list, and creates an empty MaterialGroup that each subclass
 * constructor fills with its own layers.
 */
using System.Collections.Generic;
using System.Windows.Media;
using System.Windows.Media.Media3D;

namespace BelneNo.Model.Materials;

public abstract class SCSMaterial
{
    private readonly MaterialGroup materialGroup;
    private readonly int materialIndex;
    protected readonly Dictionary<string, ImageBrush> originalTextureBrushes;

    protected SCSMaterial(int materialIndex, Dictionary<string, ImageBrush> originalTextureBrushes,
        List<string> resources)
    {
        this.materialIndex = materialIndex;
        this.originalTextureBrushes = originalTextureBrushes;
        Resources = resources;

        // The group is created in the base constructor, so it already exists when a subclass
        // constructor body adds children to it.
        materialGroup = new MaterialGroup();
    }

    public Color BaseColor { get; set; }
    public MaterialGroup MaterialGroup => materialGroup;
    public int MaterialIndex => materialIndex;
    /// <summary>The texture resource names the material was made with.</summary>
    public List<string> Resources { get; }

    protected abstract void RestoreOriginalTextures();
}
