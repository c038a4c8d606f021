using ModsStudio2Library.Files.ScsMod;
using System.Windows;
using System.Windows.Media;

namespace ModsStudio2UVExporter.Utils.UVExporter
{
    /// <summary>
    /// Utility object for converting data from PMG models into polygons of UV coordinates.
    /// </summary>
    public static class PmgUVUtils
    {
        /// <summary>
        /// Gets the number of UV layers in a <see cref="Pmg.Model"/> list.
        /// </summary>
        /// <param name="models">The list of PMG models being queried.</param>
        /// <returns>The number of UV coordinate layers within all of the given models.</returns>
        public static int GetUVCountForModels(List<Pmg.Model> models)
        {
            if (models == null || models.Count == 0) return 0;

            // The layer count is the widest model's TexCoordWidth, so models with fewer layers
            // leave the higher layers with fewer triangles than the others.
            return models.Max(m => m.TexCoordWidth);
        }

        /// <summary>
        /// Gets a list of UV coordinate triangle polygons from a list of <see cref="Pmg"/> <see cref="Pmg.Model"/>s. These can be used to create a UV map visual.<br/>
        /// A PMG model can have more than one UV coordinate, which is accessed via <see cref="Pmg.Model.TexCoordWidth"/>, and so this method stores each coordinate for each UV layer in a separate array.<br/>
        /// The way this is handled is that it creates a <see cref="List{T}"/> containing one <see cref="List{T}"/> per UV coordinate layer,
        /// then there is a 1:1 relationship between UV coordinates. When looking at the final resulting array, the 4th <see cref="Point"/> corresponds to the triangle face defined by 
        /// the 4th <see cref="PointCollection"/> in the inner <see cref="List{T}"/> and each <see cref="Point"/> within that <see cref="PointCollection"/>
        /// defines the location for their respective scalar vertex in that triangle face.
        /// </summary>
        /// <param name="models">The list of <see cref="Pmg.Model"/> that the <see cref="PointCollection"/>s will be created from.</param>
        /// <returns>A <see cref="List{T}"/> containing a list of UV coordinates (<see cref="PointCollection"/>) for each UV Coordinate layer.</returns>
        public static List<List<PointCollection>> GetUVPolygonsFromModels(List<Pmg.Model> models, List<string> materials = null, List<string> materialFilter = null, bool tryFilterColorUVs = false, bool keepInRange = true)
        {
            // Null lists become empty so the filter test below never dereferences null.
            materials ??= new List<string>();

            materialFilter ??= new List<string>();

            // The capacity is only a hint; layers are added lazily as each model's widths are
            // reached.
            var uvs = new List<List<PointCollection>>(GetUVCountForModels(models));

            // A null model list passes the count helper above but throws here.
            for (var i = 0; i < models.Count; i++)
            {
                var model = models[i];

                // Material filter test
                if (materials.Count > model.MatIdx && !materialFilter.Any(m => materials[model.MatIdx] == m)) continue;

                // Gets every face defined within the model.
                foreach (var face in model.Faces)
                {
                    // Gets the vertices of the current face.
                    var vertices = model.GetVerticesForFace(face);

                    // Each face contributes one triangle to every layer up to this model's own
                    // width, so the same index across layers refers to one face only while all
                    // models share a width.
                    for (var j = 0; j < model.TexCoordWidth; j++)
                    {
                        // If the given UV layer in the array hasn't been defined, define it.
                        if (uvs.Count <= j) uvs.Add([]);

                        // The layer is created before this skip so later indices stay aligned.
                        // Single-layer models are dropped entirely, and models wider than two lose
                        // layer 0.
                        if (tryFilterColorUVs && (model.TexCoordWidth == 1 || (model.TexCoordWidth > 2 && j == 0))) continue;

                        // Clamping squashes out-of-range coordinates onto the 0 to 1 border; tiled
                        // UVs such as 1.5 draw at 1.0 rather than wrapping.
                        if (keepInRange)
                            uvs[j].Add(
                            [
                                new Point(vertices[0].UV[j].X, vertices[0].UV[j].Y).ClampUVRange(),
                                new Point(vertices[1].UV[j].X, vertices[1].UV[j].Y).ClampUVRange(),
                                new Point(vertices[2].UV[j].X, vertices[2].UV[j].Y).ClampUVRange()
                            ]);

                        else
                            uvs[j].Add(
                            [
                                new Point(vertices[0].UV[j].X, vertices[0].UV[j].Y),
                                new Point(vertices[1].UV[j].X, vertices[1].UV[j].Y),
                                new Point(vertices[2].UV[j].X, vertices[2].UV[j].Y)
                            ]);
                    }
                }
            }

            return uvs;
        }
    }
}
