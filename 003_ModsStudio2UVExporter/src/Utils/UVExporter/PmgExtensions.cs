using ModsStudio2Library.Files.ScsMod;

namespace ModsStudio2UVExporter.Utils.UVExporter
{
    /// <summary>
    /// Extensions for the <see cref="Pmg"/> and related classes.
    /// </summary>
    public static class PmgExtensions
    {
        /// <summary>
        /// Gets the list of all <see cref="Pmg.Model"/>s used by a <see cref="Pmg.Part"/>.
        /// </summary>
        /// <param name="pmg">The <see cref="Pmg"/> that the given <see cref="Pmg.Part"/> is contained within.</param>
        /// <param name="part">The <see cref="Pmg.Part"/> being queried for its <see cref="Pmg.Model"/> list.</param>
        /// <returns>A <see cref="List{T}"/> that contains all the <see cref="Pmg.Model"/> for the given <see cref="Pmg.Part"/>.</returns>
        public static List<Pmg.Model> GetModelsForPart(this Pmg pmg, Pmg.Part part)
        {
            // Parts whose first model index lies outside the model list have no models.
            if (part.FirstModelIndex >= pmg.Models.Count) return new List<Pmg.Model>();

            // The last index is treated as exclusive: first 3 and last 7 yield four models,
            // indices 3 to 6. A last index below the first makes the count negative and GetRange
            // throws.
            var modelCount = part.LastModelIndex - part.FirstModelIndex;
            // GetRange throws if first plus count runs past the end of the model list; only a
            // first index at or past the end is guarded above.
            return pmg.Models.GetRange((int)part.FirstModelIndex, (int)modelCount);
        }

        /// <summary>
        /// Gets the list of <see cref="Pmg.Vertex"/> that represent a single triangle face.
        /// </summary>
        /// <param name="model">The <see cref="Pmg.Model"/> that the triangle face's vertices reside within.</param>
        /// <param name="face">The vertex indices of the triangle face being queried.</param>
        /// <returns>A <see cref="List{T}"/> of the three <see cref="Pmg.Vertex"/> that represent the triangle face defined by the given indices.</returns>
        public static List<Pmg.Vertex> GetVerticesForFace(this Pmg.Model model, Pmg.UInt16Vector face)
        {
            // Note: The game's vertex order is reversed.
            return
            [
                model.Vertices[face.Z],
                model.Vertices[face.Y],
                model.Vertices[face.X]
            ];
        }
    }
}
