/*
 * Builds a paintable material from three layers: a solid base diffuse with white ambient, the
 * paint canvas's own material group, and a white-smoke specular. It subscribes to the canvas's
 * ColorsChanged event, so later color changes recolor the base layer in place.
 */
using System.Collections.Generic;
using System.Windows.Media;
using System.Windows.Media.Media3D;
using BelneNo.Drawing;

namespace BelneNo.Model.Materials;

public class SCSPaintMaterial : SCSMaterial
{
    private readonly string colorTextureResourceName;
    private ImageBrush colorTextureBrush;

    public SCSPaintMaterial(int materialIndex, Canvas paintCanvas, Dictionary<string, ImageBrush> originalTextureBrushes,
        List<string> resources) : base(materialIndex, originalTextureBrushes, resources)
    {
        // The property pattern also accepts a null list, which leaves the texture name null.
        if (resources is {Count: > 0})
        {
            colorTextureResourceName = resources[0];
            colorTextureBrush = originalTextureBrushes[colorTextureResourceName];
        }

        BaseColor = paintCanvas.BackColor;

        MaterialGroup.Children.Add(new DiffuseMaterial(new SolidColorBrush(BaseColor))
        {
            AmbientColor = Colors.White
        });
        MaterialGroup.Children.Add(paintCanvas.MaterialGroup);
        MaterialGroup.Children.Add(new SpecularMaterial(new SolidColorBrush(Colors.WhiteSmoke), 64));

        paintCanvas.ColorsChanged += (source, colors) =>
        {
            // The first color becomes the base color. Children[0] is that base diffuse only
            // because it was added first above, so reordering the Add calls would break this cast.
            BaseColor = colors[0];
            ((MaterialGroup.Children[0] as DiffuseMaterial)?.Brush as SolidColorBrush)!.Color = BaseColor;
        };
    }

    protected override void RestoreOriginalTextures()
    {
        if (colorTextureResourceName != null)
            colorTextureBrush = originalTextureBrushes[colorTextureResourceName];
    }
}
