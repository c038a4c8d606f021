using System.IO;
using System.Windows;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using Point = System.Windows.Point;

namespace ModsStudio2UVExporter.Utils.UVExporter
{
    /// <summary>
    /// Utility functions for creating and saving <see cref="DrawingVisual"/> and <see cref="RenderTargetBitmap"/> instances.
    /// </summary>
    public static class UVExporterDrawing
    {
        /// <summary>
        /// Defines the drawing fill modes that the UV map can be drawn in.
        /// </summary>
        [Flags]
        public enum UVDrawMode
        {
            /// <summary>
            /// Flags values let Fill and Wireframe combine; Both equals 3.
            /// </summary>
            None = 0, Fill = 1 << 0, Wireframe = 1 << 1, Both = Fill | Wireframe
        }

        /// <summary>
        /// Draws a checkerboard to use as a background layer for the UV map visual and preview.
        /// </summary>
        /// <param name="scaleX">The horizontal scale of the checkerboard.</param>
        /// <param name="scaleY">The vertical scale of the checkerboard.</param>
        /// <returns>A <see cref="DrawingVisual"/> containing the checkerboard drawing.</returns>
        public static DrawingVisual DrawCheckerboard(double scaleX = 2048.0, double scaleY = 2048.0)
        {
            var dark = new SolidColorBrush(Color.FromArgb(255, 10, 10, 10));
            var medium = new SolidColorBrush(Color.FromArgb(255, 20, 20, 20));
            // Frozen brushes are immutable and can be shared across threads and drawings.
            dark.Freeze();
            medium.Freeze();

            var drawingVisual = new DrawingVisual();

            using (var drawingContext = drawingVisual.RenderOpen())
            {
                /* The checkerboard is made of 16x16 cells sized relative to the
                final resolution, each split into four alternating sub-cells.
                */
                var cellSizeX = scaleX / 16;
                // With the default 2048 the cells are 128 pixels and the sub-cells 64.
                var cellSizeY = scaleY / 16;

                var subCellSizeX = scaleX / 32;
                var subCellSizeY = scaleY / 32;

                // Sizes not divisible by 16 leave a last partial cell that can run past the edge;
                // a scale of zero would never advance the loop.
                for (double x = 0; x < scaleX; x += cellSizeX)
                {
                    for (double y = 0; y < scaleY; y += cellSizeY)
                    {
                        drawingContext.DrawRectangle(dark, null, new Rect(x, y, subCellSizeX, subCellSizeY));
                        drawingContext.DrawRectangle(dark, null, new Rect(x + subCellSizeX, y + subCellSizeY, subCellSizeX, subCellSizeY));
                        drawingContext.DrawRectangle(medium, null, new Rect(x + subCellSizeX, y, subCellSizeX, subCellSizeY));
                        drawingContext.DrawRectangle(medium, null, new Rect(x, y + subCellSizeY, subCellSizeX, subCellSizeY));
                    }
                }

                // Returning inside the using still disposes the context first, closing the drawing
                // before it is rendered.
                return drawingVisual;
            }
        }

        /// <summary>
        /// Creates a <see cref="DrawingVisual"/> with the triangles of one UV layer scaled to the given size.
        /// </summary>
        /// <param name="shapes">The UV triangles of each UV layer, as made by <see cref="PmgUVUtils.GetUVPolygonsFromModels"/>.</param>
        /// <param name="uvIndex">The index of the UV layer being drawn.</param>
        /// <param name="fill">The brush the triangles are filled with when <paramref name="mode"/> has <see cref="UVDrawMode.Fill"/>.</param>
        /// <param name="pen">The pen the triangles are outlined with when <paramref name="mode"/> has <see cref="UVDrawMode.Wireframe"/>.</param>
        /// <param name="width">The width that the UV range 0 to 1 is scaled to.</param>
        /// <param name="height">The height that the UV range 0 to 1 is scaled to.</param>
        /// <param name="mode">The <see cref="UVDrawMode"/> polygon draw mode.</param>
        /// <param name="antiAlias">Whether to draw polygon edges using anti-aliasing.</param>
        /// <returns>A <see cref="DrawingVisual"/> containing the UV map drawing.</returns>
        public static DrawingVisual CreateUVMapVisual(List<List<PointCollection>> shapes, int uvIndex, Brush fill, Pen pen, double width, double height, UVDrawMode mode, bool antiAlias)
        {
            var drawingVisual = new DrawingVisual();
            RenderOptions.SetEdgeMode(drawingVisual, antiAlias ? EdgeMode.Unspecified : EdgeMode.Aliased);

            var brush = mode.HasFlag(UVDrawMode.Fill) ? fill : null;
            var outline = mode.HasFlag(UVDrawMode.Wireframe) ? pen : null;

            using (var drawingContext = drawingVisual.RenderOpen())
            {
                // A layer that no model left after the material filter has nothing to draw.
                if (uvIndex < 0 || uvIndex >= shapes.Count) return drawingVisual;

                foreach (var triangle in shapes[uvIndex])
                {
                    var points = triangle.Rescale(width, height);
                    var geometry = new StreamGeometry();
                    using (var geometryContext = geometry.Open())
                    {
                        geometryContext.BeginFigure(points[0], true, true);
                        geometryContext.PolyLineTo(points.Skip(1).ToList(), true, true);
                    }
                    geometry.Freeze();
                    drawingContext.DrawGeometry(brush, outline, geometry);
                }
            }

            return drawingVisual;
        }

        /// <summary>
        /// Creates a <see cref="RenderTargetBitmap"/> from a <see cref="DrawingVisual"/>.
        /// </summary>
        /// <param name="width">The width of the bitmap.</param>
        /// <param name="height">The height of the bitmap.</param>
        /// <param name="visual">The <see cref="DrawingVisual"/> that will be drawn onto the bitmap.</param>
        /// <returns>A <see cref="RenderTargetBitmap"/> containing the <see cref="DrawingVisual"/> drawing.</returns>
        public static RenderTargetBitmap CreateBitmapWithVisual(int width, int height, DrawingVisual visual)
        {
            // 96 DPI makes one device-independent unit equal one pixel, so the visual's
            // coordinates map directly to the bitmap size.
            var bitmap = new RenderTargetBitmap(width, height, 96d, 96d, PixelFormats.Pbgra32);
            bitmap.Render(visual);
            return bitmap;
        }

        /// <summary>
        /// Writes a <see cref="RenderTargetBitmap"/> to a PNG file.
        /// </summary>
        /// <param name="bitmap">The <see cref="RenderTargetBitmap"/> being written to a PNG file.</param>
        /// <param name="path">The path for the PNG file.</param>
        public static void WriteBitmapToPng(RenderTargetBitmap bitmap, string path)
        {
            var encoder = new PngBitmapEncoder
            {
                Interlace = PngInterlaceOption.Off
            };
            encoder.Frames.Add(BitmapFrame.Create(bitmap));

            // FileMode.Create overwrites any existing file at the path.
            using var file = File.Open(path, FileMode.Create);
            encoder.Save(file);
        }
    }
}
