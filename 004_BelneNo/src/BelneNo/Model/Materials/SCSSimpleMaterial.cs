/*
 * Builds the default textured material from three layers: a near-black base diffuse with sky-blue
 * ambient, a diffuse layer using the first resource's texture, and a half-transparent white
 * specular of power 256. RestoreOriginalTextures reassigns the dictionary's brush to the texture
 * layer and does nothing when no resource was given.
 */
using System.Collections.Generic;
using System.Windows.Media;
using System.Windows.Media.Media3D;

namespace BelneNo.Model.Materials;

public class SCSSimpleMaterial : SCSMaterial
{
    private readonly string colorTextureResourceName;
    private ImageBrush colorTextureBrush;
    private readonly DiffuseMaterial colorTextureMaterial;

    public SCSSimpleMaterial(int materialIndex, Dictionary<string, ImageBrush> originalTextureBrushes,
        List<string> resources) : base(materialIndex, originalTextureBrushes, resources)
    {
        // A value of 0.015 in each scRGB channel gives an almost black, fully opaque base.
        BaseColor = new Color
        {
            ScR = .015f,
            ScG = .015f,
            ScB = .015f,
            ScA = 1f
        };

        Color specularColor = Colors.White;
        specularColor.ScA = .5f;

        if (resources.Count > 0)
        {
            colorTextureResourceName = resources[0];
            colorTextureBrush = originalTextureBrushes[colorTextureResourceName];
        }

        MaterialGroup.Children.Add(new DiffuseMaterial(new SolidColorBrush(BaseColor))
        {
            AmbientColor = Colors.LightSkyBlue
        });
        // Kept in a field so RestoreOriginalTextures can swap its brush later. With no resources,
        // the brush here is null.
        colorTextureMaterial = new DiffuseMaterial(colorTextureBrush);
        MaterialGroup.Children.Add(colorTextureMaterial);
        MaterialGroup.Children.Add(new SpecularMaterial(new SolidColorBrush(specularColor), 256));
    }

    protected override void RestoreOriginalTextures()
    {
        if (colorTextureResourceName == null)
            return;
        colorTextureBrush = originalTextureBrushes[colorTextureResourceName];
        colorTextureMaterial.Brush = colorTextureBrush;
    }
}
