using System.IO;
using System.Windows;
using System.Windows.Media;
using ModsStudio2Library.Files.ScsMod;
using ModsStudio2UVExporter.Utils.UVExporter;
using static ModsStudio2UVExporter.Utils.UVExporter.UVExporterDrawing;

namespace ModsStudio2UVExporter.Models
{
    public class UVExportModel
    {
        /// <summary>
        /// Contains data about a PMG model part, including the <see cref="Pmg.Model"/> the part is held within.
        /// </summary>
        /// <remarks>
        /// Initializes a new instance of the <see cref="PartData"/> class.
        /// </remarks>
        public class PartData(UVExportModel model, Pmg pmg, Pmg.Part part, SolidColorBrush brush = null, Pen pen = null, List<string> materials = null, List<string> materialFilter = null)
        {
            /// <summary>
            /// The primary-constructor parameters are read only by these initialisers.
            /// </summary>
            public string Name { get; set; } = part.Name;

            public string ModelName { get; set; } = model.Name;

            public double Width { get; set; } = 4096.0;

            public double Height { get; set; } = 4096.0;

            public double PreviewScale { get; set; } = 512.0;

            /// <summary>
            /// The model range is fixed when the part is built; a different part needs a new
            /// PartData.
            /// </summary>
            public List<Pmg.Model> Models { get; private set; } = pmg.GetModelsForPart(part);

            public List<string> Materials { get; private set; } = materials;

            public List<string> MaterialFilter { get; set; } = materialFilter;

            /// <summary>
            /// A part with zero layers is never added to the model's part list.
            /// </summary>
            public int UVCount { get; private set; } = PmgUVUtils.GetUVCountForModels(pmg.GetModelsForPart(part));

            /// <summary>
            /// The preview list holds one host per UV layer, in layer order.
            /// </summary>
            public List<DrawingVisualHost> PreviewVisuals { get; private set; } = [];

            /// <summary>
            /// Fill mode for triangle polygons. Applies to both the preview and exported textures.
            /// </summary>
            public UVDrawMode DrawMode { get; set; } = UVDrawMode.Both;

            /// <summary>
            /// Whether to use anti-aliasing for the triangle polygon edges. Applies to both the preview and exported textures.
            /// </summary>
            public bool AntiAlias { get; set; } = true;

            public SolidColorBrush PolyBrush { get; set; } = brush;
            /// <summary>
            /// Drawing uses these clones, so CloneBrushes must run before any visual is made, or
            /// CreateVisual throws.
            /// </summary>
            public SolidColorBrush ClonePolyBrush { get; private set; }

            public Pen WireframePen { get; set; } = pen;
            public Pen CloneWireframePen { get; private set; }

            /// <summary>
            /// Updates each visual in <see cref="PreviewVisuals"/> with new drawings.
            /// </summary>
            public void UpdatePreviewVisuals()
            {
                // The list is rebuilt from scratch on every update; old hosts are not reused.
                PreviewVisuals.Clear();

                for (var uvIndex = 0; uvIndex < UVCount; uvIndex++)
                {
                    var host = CreatePreviewVisual(uvIndex);
                    PreviewVisuals.Add(host);
                }
            }

            /// <summary>
            /// Creates a <see cref="DrawingVisualHost"/> with drawing of this <see cref="PartData"/>'s model data for UI previewing.
            /// </summary>
            /// <param name="uvIndex">The index of the UV coordinate layer containing the UV coordinates for the triangle polygons.</param>
            /// <returns>A <see cref="DrawingVisualHost"/> containing the drawn UV map.</returns>
            public DrawingVisualHost CreatePreviewVisual(int uvIndex)
            {
                var host = new DrawingVisualHost();
                host.Children.Add(CreateVisual(Width, Height, uvIndex));
                // The full-size drawing is scaled down for display: 512 over 4096 gives 0.125.
                host.LayoutTransform = new ScaleTransform(PreviewScale / Width, PreviewScale / Height);
                return host;
            }

            /// <summary>
            /// Creates cloned, frozen <see cref="SolidColorBrush"/> and <see cref="Pen"/> instances for the drawing context to use.<br/>
            /// The clones are not linked to the originals, so later changes to the original brush/pen do not affect existing drawings.
            /// </summary>
            public void CloneBrushes()
            {
                // Throws if PolyBrush or WireframePen is null, because both are cloned
                // unconditionally.
                ClonePolyBrush = PolyBrush.Clone();
                CloneWireframePen = WireframePen.Clone();
                ClonePolyBrush.Freeze();
                CloneWireframePen.Freeze();
            }

            /// <summary>
            /// Creates a <see cref="DrawingVisual"/> with a drawing of the PMG model data for export or display.
            /// </summary>
            /// <param name="width">The width of the bitmap exported to PNG.</param>
            /// <param name="height">The height of the bitmap exported to PNG.</param>
            /// <param name="uvIndex">The index of the UV coordinate layer being drawn.</param>
            /// <param name="drawMode">The <see cref="UVDrawMode"/> polygon draw mode.</param>
            /// <param name="antiAlias">Whether to draw polygon edges using anti-aliasing.</param>
            /// <returns>A <see cref="DrawingVisual"/> containing the UV map drawing.</returns>
            /// <exception cref="InvalidOperationException">Thrown when the cloned brush or pen has not been created.</exception>
            public DrawingVisual CreateVisual(double width, double height, int uvIndex, UVDrawMode? drawMode = null, bool? antiAlias = null)
            {
                drawMode ??= DrawMode;
                antiAlias ??= AntiAlias;

                if (ClonePolyBrush is null) throw new InvalidOperationException("The polygon brush should not be null!");
                if (CloneWireframePen is null) throw new InvalidOperationException("The wireframe pen should not be null!");

                // Polygons are rebuilt on every call, so filter changes take effect without any
                // cache.
                var shapes = PmgUVUtils.GetUVPolygonsFromModels(Models, Materials, MaterialFilter);
                return UVExporterDrawing.CreateUVMapVisual(shapes, uvIndex, ClonePolyBrush, CloneWireframePen, width, height, drawMode.Value, antiAlias.Value);
            }

            /// <summary>
            /// Writes the PMG UV map drawing as a PNG file.
            /// </summary>
            /// <param name="uvIndex">The index of the UV coordinate layer being drawn.</param>
            /// <param name="path">The file path where the PNG file will be saved.</param>
            /// <param name="mode">The <see cref="UVDrawMode"/> polygon draw mode.</param>
            public void WritePNG(int uvIndex, string path, UVDrawMode mode = UVDrawMode.Both)
            {
                var visual = CreateVisual(Width, Height, uvIndex, mode);
                // Casting truncates fractional sizes, so 4096.7 gives a 4096-pixel bitmap.
                var bitmap = UVExporterDrawing.CreateBitmapWithVisual((int)Width, (int)Height, visual);
                WriteBitmapToPng(bitmap, path);

                // Large render bitmaps hold memory that is reclaimed only by collection, so it is
                // forced after each export.
                GC.Collect();
                GC.WaitForPendingFinalizers();
            }

            public override string ToString() => Name;
        }

        private Pmg _pmg;

        /// <summary>
        /// The display name is the parent folder plus the file name; it splits only on backslashes.
        /// </summary>
        public string Name => Path.GetDirectoryName(_filePath).Split('\\', StringSplitOptions.RemoveEmptyEntries).Last() + " - " + Path.GetFileName(_filePath);

        public Dictionary<string, PartData> Parts;

        // Stores the file path.
        private readonly string _filePath;

        private Pen _wireframePen;
        public Pen WireframePen
        {
            get => _wireframePen;
            set => SetWireframePen(value, true);
        }

        public int MaterialCount
        {
            get
            {
                var count = 0;

                foreach (var part in _pmg.Parts)
                {
                    foreach (var model in _pmg.GetModelsForPart(part))
                    {
                        // This is the highest material index plus one, which may exceed the number
                        // of material names actually resolved.
                        count = Math.Max(count, model.MatIdx + 1);
                    }
                }

                return count;
            }
        }

        public List<string> Materials = [];

        public UVExportModel(string path, Pmd pmd)
        {
            _filePath = path;

            string matPath = "";

            if (pmd is not null)
            {
                var matPaths = pmd.Materials.MatPaths;
                var matFiles = new List<string>();

                foreach (var mat in matPaths)
                {
                    // The search restarts from the model's own folder for every material path.
                    matPath = new FileInfo(path).Directory.FullName;
                    var matFolder = mat.Split(['/'], StringSplitOptions.RemoveEmptyEntries);
                    if (matFolder.Length == 0) continue;

                    while (true)
                    {
                        // The search climbs parent folders until one contains the first path
                        // segment, then reads the material file relative to that folder.
                        if (Directory.Exists(matPath + "\\" + matFolder[0]))
                        {
                            var matFile = matPath + "\\" + string.Join('\\', matFolder);
                            // The material name is the first quoted text on the file's first line.
                            // Materials that are never found, or whose file is missing or empty,
                            // add no entry, so later names shift to lower indices.
                            var firstLine = File.Exists(matFile) ? File.ReadLines(matFile).FirstOrDefault() : null;
                            if (firstLine is not null)
                            {
                                matFiles.Add(matFile);
                                Materials.Add(System.Text.RegularExpressions.Regex.Match(firstLine, "\"(.+)\"").Groups[1].Value);
                            }
                            break;
                        }
                        else
                        {
                            var parent = Directory.GetParent(matPath);
                            // When the drive root is reached without a match, the material is
                            // skipped.
                            if (parent is null || !parent.Exists) break;
                            matPath = parent.FullName;
                        }
                    }
                }
            }

            _pmg = new Pmg(path);

            Parts = [];

            // Default colour brushes
            var brushes = GetDefaultPolyBrushes(0.25).AsEnumerable().GetEnumerator();

            // Create a part data object for each pmg part
            _wireframePen = new Pen(Brushes.Black, 1.0);
            foreach (var part in _pmg.Parts.OrderBy(p => p.Name))
            {
                // Colours are reused in a cycle once the seven defaults are exhausted.
                if (!brushes.MoveNext())
                {
                    brushes.Reset();
                    brushes.MoveNext();
                }

                // All parts share the same pen and the same Materials list, so changes to either
                // are seen by every part.
                var partData = new PartData(this, _pmg, part, brushes.Current, _wireframePen, Materials);

                if (partData.UVCount == 0) continue;

                Parts.Add(part.Name, partData);
            }
        }

        /// <summary>
        /// Updates all <see cref="PartData"/>'s preview visuals.
        /// </summary>
        public void UpdateVisuals()
        {
            foreach (var part in Parts.Values)
            {
                part.UpdatePreviewVisuals();
            }
        }

        /// <summary>
        /// Sets a new <see cref="Pen"/> for the wireframe of the UV map visual.
        /// </summary>
        /// <param name="pen">The new <see cref="Pen"/> for the wireframe.</param>
        /// <param name="updateVisuals">Whether to redraw <see cref="PartData.PreviewVisuals"/> visuals.</param>
        public void SetWireframePen(Pen pen, bool updateVisuals = false)
        {
            _wireframePen = pen;

            foreach (var part in Parts.Values)
            {
                part.WireframePen = pen;
                // Drawing uses the frozen clones, so they are made again from the new pen.
                part.CloneBrushes();
            }

            if (updateVisuals)
                UpdateVisuals();
        }

        /// <summary>
        /// The default fill colours for UV polygons.
        /// </summary>
        public List<SolidColorBrush> GetDefaultPolyBrushes(double opacity = 0.25)
        {
            // An opacity of 0.25 gives an alpha of 63.
            var opacityVal = (byte)(255 * opacity);
            return [
                new SolidColorBrush(Color.FromArgb(opacityVal, 255, 0, 0)),
                new SolidColorBrush(Color.FromArgb(opacityVal, 0, 255, 0)),
                new SolidColorBrush(Color.FromArgb(opacityVal, 0, 0, 255)),
                new SolidColorBrush(Color.FromArgb(opacityVal, 0, 255, 255)),
                new SolidColorBrush(Color.FromArgb(opacityVal, 255, 0, 255)),
                new SolidColorBrush(Color.FromArgb(opacityVal, 255, 255, 0)),
                new SolidColorBrush(Color.FromArgb(opacityVal, 255, 255, 255))
            ];
        }

        public override string ToString() => this.Name;
    }
}
