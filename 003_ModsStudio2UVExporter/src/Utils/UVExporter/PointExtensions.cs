using System.Windows;
using System.Windows.Media;

namespace ModsStudio2UVExporter.Utils.UVExporter
{
    /// <summary>
    /// Extensions for .NET's <see cref="Point"/>.
    /// </summary>
    public static class PointExtensions
    {
        /// <summary>
        /// Rescales a point coordinates by a given scale.
        /// </summary>
        /// <param name="point">The <see cref="Point"/> being scaled.</param>
        /// <param name="scaleX">The horizontal scale.</param> 
        /// <param name="scaleY">The vertical scale.</param>
        /// <returns>A new <see cref="Point"/> derived from the given <see cref="Point"/> that has been scaled.</returns>
        public static Point Rescale(this Point point, double scaleX, double scaleY)
        {
            return new Point(point.X * scaleX, point.Y * scaleY);
        }

        /// <summary>
        /// Clamps a UV <see cref="Point"/> within the UV coordinate range.
        /// </summary>
        /// <param name="point">The UV <see cref="Point"/> that will be clamped. Values exceeding 1.0 or below 0.0 will be clamped.</param>
        public static Point ClampUVRange(this Point point)
        {
            // Each axis is clamped separately, for example (1.3, -0.2) becomes (1.0, 0.0).
            return new Point(Math.Max(Math.Min(point.X, 1.0), 0), Math.Max(Math.Min(point.Y, 1.0), 0));
        }

        /// <summary>
        /// Rescales a <see cref="PointCollection"/>'s coordinates by a given scale.
        /// </summary>
        /// <param name="collection">The <see cref="PointCollection"/> being scaled.</param>
        /// <param name="scaleX">The horizontal scale.</param>
        /// <param name="scaleY">The vertical scale.</param>
        /// <returns>A new <see cref="PointCollection"/> derived from the given <see cref="PointCollection"/> that has been scaled.</returns>
        public static PointCollection Rescale(this PointCollection collection, double scaleX, double scaleY)
        {
            // A new collection is built, so the source remains unchanged and can be rescaled again
            // to another size.
            var newPoints = new PointCollection();

            foreach (var point in collection)
            {
                newPoints.Add(point.Rescale(scaleX, scaleY));
            }

            return newPoints;
        }
    }
}
