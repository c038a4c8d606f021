/*
 * Builds a lamp material from three layers stacked in order: a black base diffuse, a diffuse layer
 * painted with the first resource's texture, and a white-smoke specular of power 32.
 * RestoreOriginalTextures puts the dictionary's brush back onto that middle layer.
 */
using System.Collections.Generic;
using System.Windows.Media;
using System.Windows.Media.Media3D;

namespace BelneNo.Model.Materials;

public class SCSLampMaterial : SCSMaterial
{
    private readonly string colorTextureResourceName;
    private ImageBrush colorTextureBrush;
    private readonly DiffuseMaterial colorTextureMaterial;

    public SCSLampMaterial(int materialIndex, Dictionary<string, ImageBrush> originalTextureBrushes,
        List<string> resources) : base(materialIndex, originalTextureBrushes, resources)
    {
        BaseColor = Colors.Black;

        // There is no count check here, so an empty resource list throws
        // ArgumentOutOfRangeException, and a name missing from the dictionary throws
        // KeyNotFoundException.
        colorTextureResourceName = resources[0];
        colorTextureBrush = originalTextureBrushes[colorTextureResourceName];

        MaterialGroup.Children.Add(new DiffuseMaterial(new SolidColorBrush(BaseColor)));
        colorTextureMaterial = new DiffuseMaterial(colorTextureBrush);
        MaterialGroup.Children.Add(colorTextureMaterial);
        MaterialGroup.Children.Add(new SpecularMaterial(new SolidColorBrush(Colors.WhiteSmoke), 32));
    }

    protected override void RestoreOriginalTextures()
    {
        colorTextureBrush = originalTextureBrushes[colorTextureResourceName];
        colorTextureMaterial.Brush = colorTextureBrush;
    }
}
