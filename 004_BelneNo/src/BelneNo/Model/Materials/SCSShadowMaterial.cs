/*
 * Marks shadow meshes with a single opaque magenta diffuse layer and no texture. A request to
 * restore original textures is refused with an exception.
 */
using System.Collections.Generic;
using System.Windows.Media;
using System.Windows.Media.Media3D;

namespace BelneNo.Model.Materials;

public class SCSShadowMaterial : SCSMaterial
{
    public SCSShadowMaterial(int materialIndex, Dictionary<string, ImageBrush> originalTextureBrushes, List<string> resources) : base(materialIndex, originalTextureBrushes, resources)
    {
        Color color = Colors.Magenta;
        // An ScA of 1 makes the color fully opaque in scRGB terms.
        color.ScA = 1f;

        BaseColor = color;

        MaterialGroup.Children.Add(new DiffuseMaterial(new SolidColorBrush(BaseColor)));
    }

    protected override void RestoreOriginalTextures()
    {
        throw new InvalidOperationException("Cannot restore original textures on Shadow material!");
    }
}
