/*
 * Builds a translucent glass look from a dark slate-gray diffuse layer at 0.3 opacity under a
 * sky-blue specular highlight of power 64. Both layers go into the group the base class creates.
 * When a resource name is given, the first one is looked up in the shared texture dictionary.
 */
using System.Collections.Generic;
using System.Windows.Media;
using System.Windows.Media.Media3D;

namespace BelneNo.Model.Materials;

public class SCSGlassMaterial : SCSMaterial
{
    private readonly string colorTextureResourceName;
    private ImageBrush colorTextureBrush;

    public SCSGlassMaterial(int materialIndex, Dictionary<string, ImageBrush> originalTextureBrushes,
        List<string> resources) : base(materialIndex, originalTextureBrushes, resources)
    {
        // An empty resource list leaves the texture name null, and RestoreOriginalTextures checks
        // for that before any lookup.
        if (resources.Count > 0)
        {
            colorTextureResourceName = resources[0];
            colorTextureBrush = originalTextureBrushes[colorTextureResourceName];
        }

        MaterialGroup.Children.Add(new DiffuseMaterial(new SolidColorBrush(Colors.DarkSlateGray) {Opacity = 0.3f})
        {
            AmbientColor = Colors.White
        });
        MaterialGroup.Children.Add(new SpecularMaterial(new SolidColorBrush(Colors.LightSkyBlue) {Opacity = 1}, 64));
    }

    protected override void RestoreOriginalTextures()
    {
        if (colorTextureResourceName != null)
            colorTextureBrush = originalTextureBrushes[colorTextureResourceName];
    }
}
