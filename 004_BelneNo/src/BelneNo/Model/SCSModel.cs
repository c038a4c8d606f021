using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Threading.Channels;
using System.Windows.Media.Media3D;
using ModsStudio2Library.Utils;
using BelneNo.Model.Materials;
using BelneNo.Model.Toggling;
using AlignmentX = System.Windows.Media.AlignmentX;
using AlignmentY = System.Windows.Media.AlignmentY;
using Brush = System.Windows.Media.Brush;
using Brushes = System.Windows.Media.Brushes;
using HorizontalAlignment = System.Windows.HorizontalAlignment;
using Line = System.Windows.Shapes.Line;
using Panel = System.Windows.Controls.Panel;
using Path = System.IO.Path;
using Point = System.Windows.Point;
using PointCollection = System.Windows.Media.PointCollection;
using Shape = System.Windows.Shapes.Shape;
using Point3D = System.Windows.Media.Media3D.Point3D;
using Size = System.Windows.Size;
using Stopwatch = System.Diagnostics.Stopwatch;
using TileMode = System.Windows.Media.TileMode;
using Vector2D = System.Windows.Media.Media3D.Vector3D;
using VerticalAlignment = System.Windows.VerticalAlignment;

namespace BelneNo.Model {
    public class SCSModel {
        /// <summary>
        ///     Available options to show/hide backdrop.
        /// </summary>
        public enum BackdropVisibility {
            /// <summary>
            /// Only Shown adds the backdrop in UpdateVisibleMeshes. Hidden and Never both leave it
            /// out here.
            /// </summary>
            Shown,
            Hidden,
            Never
        }

        public delegate void OnProgressHandler(
            string progress1 = null, double? value1 = null,
            string progress2 = null, double? value2 = null,
            bool isError = false, bool more = true);

        public delegate void VisibleMeshesUpdatedHandler();

        #region OnProgress event delegate

        /// <summary>
        ///     Called when SCSModel has progress to report. All arguments are optional.</summary>
        /// <param name="progress1">
        ///     The progress text to show at the top of the progress window.</param>
        /// <param name="value1">
        ///     The progress value for the top progress bar. Inputting null will leave it be.</param>
        /// <param name="progress2">
        ///     The progress text to show at the bottom of the progress window.</param>
        /// <param name="value2">
        ///     The progress value for the bottom progress bar. Intputting null will leave it be.</param>
        /// <param name="isError">
        ///     Controls if the progress window shoall show error-styled progress bars (red).</param>
        /// <param name="more">
        ///     If set to false, will close the progress window as soon as the top progress bar
        ///     reaches 100%. Many of the attributes don't matter when it's set like this.</param>
        public event OnProgressHandler OnProgress = (progress1, value1, progress2, value2, isError, more) => { };

        #endregion

        #region OnVisibleMeshesUpdated event delegate

        /// <summary>
        ///     Called when the visible meshes need to be re-rendered.
        /// </summary>
        public event VisibleMeshesUpdatedHandler OnVisibleMeshesUpdated = () => { };

        #endregion

        private readonly Log log;
        private readonly Model3DGroup modelGroup;
        private readonly SCSModelToggler modelToggler;
        private readonly Dictionary<string, System.Windows.Media.ImageBrush> originalTextureBrushes;
        private readonly Drawing.Canvas paintCanvas;
        private readonly List<SCSTexturedMesh> texturedMeshes;
        /// <summary>
        /// This mesh lives outside texturedMeshes and is added to the group only by
        /// UpdateVisibleMeshes.
        /// </summary>
        private SCSTexturedMesh debugMesh;

        public SCSModel(string name) {
            // The log path is built by plain concatenation, so the exports folder value must end
            // with a separator.
            log = new Log(Filesystem.SkinPreviewExports + "SkinPreviewerLog.txt");
            Name = name;
            texturedMeshes = new List<SCSTexturedMesh>();
            originalTextureBrushes = new Dictionary<string, System.Windows.Media.ImageBrush>();
            Materials = new List<SCSMaterial>();
            modelToggler = new SCSModelToggler(this);
            modelGroup = new Model3DGroup();
            // These assignments set the fields directly, so no mesh update runs during
            // construction. The backdrop starts as Shown, the enum's default value.
            shadowsVisible = false;
            glassVisible = true;
            // The canvas is created before the debug mesh because the backdrop's paint material
            // draws from it.
            paintCanvas = new Drawing.Canvas(2048, 2048);
            CreateDebugMesh();
        }

        #region Public

        public bool AltUV {
            get => altUV;
            set {
                altUV = value;
                // This toggles only paint meshes, between map 2 and map 1. The group is not
                // rebuilt because the same geometry objects stay in it, so only a redraw is
                // signalled.
                foreach (var texturedMesh in GetMeshesWithMaterials(typeof(SCSPaintMaterial)))
                    texturedMesh.SetUVMap(value
                        ? 2
                        : 1);
                OnVisibleMeshesUpdated();
            }
        }

        private bool altUV;

        public BackdropVisibility BackdropVisible {
            get => backdropVisible;
            set {
                backdropVisible = value;
                UpdateVisibleMeshes();
            }
        }

        private BackdropVisibility backdropVisible;

        public bool GlassVisible {
            get => glassVisible;
            set {
                glassVisible = value;
                UpdateVisibleMeshes();
            }
        }

        private bool glassVisible;

        /// <summary>
        ///     A list of all ModelToggler's SCSParts and their visible meshes' paint materials.
        /// </summary>
        public List<SCSMaterial> Materials { get; private set; }

        public Model3DGroup ModelGroup => modelGroup;

        /// <summary>
        ///     Represents the possible toggling options for the model.
        /// </summary>
        public SCSModelToggler ModelToggler => modelToggler;

        /// <summary>
        ///     The model's name.
        /// </summary>
        public string Name { get; private set; }

        public Dictionary<string, System.Windows.Media.ImageBrush> OriginalTextureBrushes => originalTextureBrushes;

        public Drawing.Canvas PaintCanvas => paintCanvas;

        public bool ShadowsVisible {
            get => shadowsVisible;
            set {
                shadowsVisible = value;
                UpdateVisibleMeshes();
            }
        }

        private bool shadowsVisible;

        /// <summary>
        ///     Returns the number of triangles required in the visible meshes of this model to be rendered.
        /// </summary>
        public int VisibleTriangleCount => ModelToggler.GetVisiblePartIndices()
            .SelectMany(visiblePartIndex => ModelToggler.Parts[visiblePartIndex].VisibleMeshIndicies)
            .Sum(scsTexturedMesh => texturedMeshes[scsTexturedMesh].TriangleCount);

        /// <summary>
        ///     Returns the number of vertices required in the visible meshes of this model to be rendered.
        /// </summary>
        public int VisibleVertexCount => ModelToggler.GetVisiblePartIndices()
            .SelectMany(visiblePartIndex => ModelToggler.Parts[visiblePartIndex].VisibleMeshIndicies)
            .Sum(scsTexturedMesh => texturedMeshes[scsTexturedMesh].VertexCount);

        #endregion

        private void CreateDebugMesh() {
            // Index -1 keeps the backdrop's material apart from real ones. The debug mesh is never
            // stored in texturedMeshes, so it is not counted or exported.
            debugMesh = new SCSTexturedMesh(-1,
                new SCSPaintMaterial(-1, paintCanvas, null, null));
            // The backdrop is two quads, at x = 6 and x = -6, each spanning y 0..6 and z -3..3 and
            // split into two triangles. The three points in each inner UV list are identical, so
            // the corners map the same whichever UV map is selected.
            debugMesh.AddTriangle(new List<Point3D> {
                new Point3D(6, 6, 3),
                new Point3D(6, 6, -3),
                new Point3D(6, 0, -3)
            }, new List<Vector2D> {
                new Vector2D(-1, 0, 0),
                new Vector2D(-1, 0, 0),
                new Vector2D(-1, 0, 0)
            }, new List<List<Point>> {
                new List<Point> {
                    new Point(1, 0),
                    new Point(1, 0),
                    new Point(1, 0)
                },
                new List<Point> {
                    new Point(0, 0),
                    new Point(0, 0),
                    new Point(0, 0)
                },
                new List<Point> {
                    new Point(0, 1),
                    new Point(0, 1),
                    new Point(0, 1)
                }
            });

            //                                 -x
            debugMesh.AddTriangle(new List<Point3D> {
                new Point3D(6, 6, 3),
                new Point3D(6, 0, -3),
                new Point3D(6, 0, 3)
            }, new List<Vector2D> {
                new Vector2D(-1, 0, 0),
                new Vector2D(-1, 0, 0),
                new Vector2D(-1, 0, 0)
            }, new List<List<Point>> {
                new List<Point> {
                    new Point(1, 0),
                    new Point(1, 0),
                    new Point(1, 0)
                },
                new List<Point> {
                    new Point(0, 1),
                    new Point(0, 1),
                    new Point(0, 1)
                },
                new List<Point> {
                    new Point(1, 1),
                    new Point(1, 1),
                    new Point(1, 1)
                }
            });

            //                                 -x
            debugMesh.AddTriangle(new List<Point3D> {
                new Point3D(-6, 6, -3),
                new Point3D(-6, 6, 3),
                new Point3D(-6, 0, 3),
            }, new List<Vector2D> {
                new Vector2D(-1, 0, 0),
                new Vector2D(-1, 0, 0),
                new Vector2D(-1, 0, 0)
            }, new List<List<Point>> {
                new List<Point> {
                    new Point(1, 0),
                    new Point(1, 0),
                    new Point(1, 0)
                },
                new List<Point> {
                    new Point(0, 0),
                    new Point(0, 0),
                    new Point(0, 0)
                },
                new List<Point> {
                    new Point(0, 1),
                    new Point(0, 1),
                    new Point(0, 1)
                }
            });

            //                                 -x
            debugMesh.AddTriangle(new List<Point3D> {
                new Point3D(-6, 6, -3),
                new Point3D(-6, 0, 3),
                new Point3D(-6, 0, -3)
            }, new List<Vector2D> {
                new Vector2D(-1, 0, 0),
                new Vector2D(-1, 0, 0),
                new Vector2D(-1, 0, 0)
            }, new List<List<Point>> {
                new List<Point> {
                    new Point(1, 0),
                    new Point(1, 0),
                    new Point(1, 0)
                },
                new List<Point> {
                    new Point(0, 1),
                    new Point(0, 1),
                    new Point(0, 1)
                },
                new List<Point> {
                    new Point(1, 1),
                    new Point(1, 1),
                    new Point(1, 1)
                }
            });

            // Map 1 matches the map AddMesh gives paint meshes by default.
            debugMesh.SetUVMap(1);
        }

        #region Rendering UV template

        // https://stackoverflow.com/a/3734537
        private void DrawUVBitmap(SCSTexturedMesh mesh, int uvIndex, string folderTimestamp, string partName) {
            // The bottom bar restarts at 0 for every mesh and UV index, then steps through 20, 40,
            // 80 and 100.
            OnProgress(progress2: $"Processing part '{partName}' UV index {uvIndex}...", value2: 0);
            log.Write("Exporting UV templates for part '{0}' UV index {1}...", partName, uvIndex);
            var totalStopwatch = Stopwatch.StartNew();

            var container = new System.Windows.Controls.Canvas {
                Background = Brushes.Transparent,
                Width = PaintCanvas.Size.X,
                Height = PaintCanvas.Size.Y,
                HorizontalAlignment = HorizontalAlignment.Left,
                VerticalAlignment = VerticalAlignment.Top
            };
            var uvCoords = mesh.GetUVCoordinates(uvIndex);

            log.Write("Drawing polygons...");
            var innerStopwatch = Stopwatch.StartNew();
            // The UV list is flat, with three consecutive entries per triangle. Its count must be
            // a multiple of 3, or the last pass indexes past the end.
            for (var triangles = 0; triangles < uvCoords.Count; triangles += 3) {
                var polygons = new System.Windows.Shapes.Polygon();
                // UVs in the 0..1 range are scaled to canvas pixels. For example, (0.5, 0.25) on a
                // 2048 by 2048 canvas lands at (1024, 512).
                polygons.Points = new PointCollection([
                    new Point(uvCoords[triangles            ].X * container.Width, uvCoords[triangles            ].Y * container.Height),
                    new Point(uvCoords[triangles + 1].X * container.Width, uvCoords[triangles + 1].Y * container.Height),
                    new Point(uvCoords[triangles + 2].X * container.Width, uvCoords[triangles + 2].Y * container.Height)
                ]);
                polygons.Fill = System.Windows.Media.Brushes.Red;
                // Half-opaque fills make overlapping UV islands show darker than single coverage.
                polygons.Opacity = 0.5;

                System.Windows.Shapes.Polygon polyline = polygons;
                // Aliased edges keep triangle borders hard-edged pixels instead of blended ones.
                polyline.SetValue(System.Windows.Media.RenderOptions.EdgeModeProperty, System.Windows.Media.EdgeMode.Aliased);
                container.Children.Add(polyline);
            }

            OnProgress(value2: 20);
            log.Write("Polygons were drawn in {0} seconds.", innerStopwatch.Elapsed.TotalSeconds);
            log.Write("Drawing wireframe...");
            innerStopwatch = Stopwatch.StartNew();

            // The wireframe is added after all fills, and Canvas draws children in order, so the
            // lines sit on top of every polygon.
            for (int triangles = 0; triangles < uvCoords.Count; triangles += 3) {
                var lines = new System.Windows.Shapes.Line();
                lines.X1 = uvCoords[triangles].X * container.Width;
                lines.Y1 = uvCoords[triangles].Y * container.Height;
                lines.X2 = uvCoords[triangles + 1].X * container.Width;
                lines.Y2 = uvCoords[triangles + 1].Y * container.Height;
                lines.Stroke = System.Windows.Media.Brushes.Black;
                System.Windows.Shapes.Line polyline = lines;
                polyline.SetValue(System.Windows.Media.RenderOptions.EdgeModeProperty, System.Windows.Media.EdgeMode.Aliased);
                container.Children.Add(polyline);

                lines = new System.Windows.Shapes.Line();
                lines.X1 = uvCoords[triangles + 1].X * container.Width;
                lines.Y1 = uvCoords[triangles + 1].Y * container.Height;
                lines.X2 = uvCoords[triangles + 2].X * container.Width;
                lines.Y2 = uvCoords[triangles + 2].Y * container.Height;
                lines.Stroke = System.Windows.Media.Brushes.Black;
                polyline = lines;
                polyline.SetValue(System.Windows.Media.RenderOptions.EdgeModeProperty, System.Windows.Media.EdgeMode.Aliased);
                container.Children.Add(polyline);

                lines = new System.Windows.Shapes.Line();
                lines.X1 = uvCoords[triangles + 2].X * container.Width;
                lines.Y1 = uvCoords[triangles + 2].Y * container.Height;
                lines.X2 = uvCoords[triangles].X * container.Width;
                lines.Y2 = uvCoords[triangles].Y * container.Height;
                lines.Stroke = System.Windows.Media.Brushes.Black;
                polyline = lines;
                polyline.SetValue(System.Windows.Media.RenderOptions.EdgeModeProperty, System.Windows.Media.EdgeMode.Aliased);
                container.Children.Add(polyline);
            }

            OnProgress(value2: 40);
            log.Write("Wireframe was drawn in {0} seconds.", innerStopwatch.Elapsed.TotalSeconds);

            // The container is never placed in a window, so Measure and Arrange must run here.
            // Without layout it would have no rendered size, and the bitmap would come out empty.
            Size containerSize = new Size(container.Width, container.Height);
            container.Measure(containerSize);
            container.Arrange(new System.Windows.Rect(containerSize));

            log.Write("Creating render target bitmap and rendering geometry...");
            innerStopwatch = Stopwatch.StartNew();
            // At 96 DPI one device-independent unit is one pixel, so the PNG matches the paint
            // canvas size exactly.
            System.Windows.Media.Imaging.RenderTargetBitmap bmp = new System.Windows.Media.Imaging.RenderTargetBitmap(
                (int)container.Width, (int)container.Height, 96, 96, System.Windows.Media.PixelFormats.Pbgra32);
            bmp.Render(container);
            OnProgress(value2: 80);
            log.Write("Bitmap rendering completed in {0} seconds.", innerStopwatch.Elapsed.TotalSeconds);

            // This folder name must match the one BuildUVTemplates builds and creates with the
            // same timestamp, or opening the file fails. One file is written per part mesh and
            // UV index.
            var bitmapPath = $@"{Filesystem.SkinPreviewExports}UVMaps ({folderTimestamp})\{partName}.{uvIndex}.png";
            log.Write("Writing bitmap to PNG file '{0}'", bitmapPath);
            innerStopwatch = Stopwatch.StartNew();
            System.Windows.Media.Imaging.PngBitmapEncoder encoder = new System.Windows.Media.Imaging.PngBitmapEncoder {
                Interlace = System.Windows.Media.Imaging.PngInterlaceOption.Off
            };
            encoder.Frames.Add(System.Windows.Media.Imaging.BitmapFrame.Create(bmp));
            using (FileStream fileStream = File.Open(bitmapPath, FileMode.OpenOrCreate)) encoder.Save(fileStream);

            log.Write("Written PNG in {0} seconds.", innerStopwatch.Elapsed.TotalSeconds);
            log.Write("UV template for part '{0}' UV index {1} completed in {2} seconds.\n{3}",
                partName, uvIndex, totalStopwatch.Elapsed.TotalSeconds, new string('-', 80));
            OnProgress(value2: 100);
        }

        #endregion

        #region Public

        public void AddMesh(SCSTexturedMesh mesh) {
            texturedMeshes.Add(mesh);
            // Paint meshes start on UV map 1 and all others use map 0. The check is on the exact
            // type, so a subclass of the paint material gets map 0.
            mesh.SetUVMap(mesh.Material.GetType() == typeof(SCSPaintMaterial)
                ? 1
                : 0);
        }

        /// <summary>
        ///     Attempts to build a UV template for each loaded skin in this model.
        /// </summary>
        public void BuildUVTemplates() {
            OnProgress($"Building UV templates for '{Name}' in the resolution '{PaintCanvas.Size}'...", 0, "", 0);
            log.WriteWithoutTimestamp(new string('^', 80));
            log.Write("Building UV templates for '{0}' in the resolution '{1}'...", Name, PaintCanvas.Size);
            var stopwatch = Stopwatch.StartNew();

            // The sortable "s" format contains colons, which Windows does not allow in folder
            // names, so they become dots.
            var timestamp = DateTime.Now.ToString("s").Replace(":", ".");
            var path = $@"{Filesystem.SkinPreviewExports}UVMaps ({timestamp})";
            log.Write("Creating directory '{0}'", path);
            // The folder is created before any part is drawn, because DrawUVBitmap only opens
            // files inside it.
            Directory.CreateDirectory(path);

            var materialIndex = 0;
            foreach (var part in ModelToggler.Parts) {
                // The top bar shows the share of parts already done. For example, after 3 of 12
                // parts it shows 25. It reaches 100 only through the final call below.
                OnProgress(value1: 100 * ((double)materialIndex / ModelToggler.Parts.Count));
                var meshes = part.VisibleMeshIndicies.Select(meshIndex => texturedMeshes[meshIndex]).ToList();
                // Only paint meshes get templates, and each gets one image for every UV map it
                // carries.
                var meshNumber = 0;
                foreach (var texturedMesh in GetMeshesWithMaterials(meshes, typeof(SCSPaintMaterial))) {
                    for (var uvIndex = 0; uvIndex < texturedMesh.UVMapsCount; uvIndex++)
                        DrawUVBitmap(texturedMesh, uvIndex, timestamp, $"{part.Name}.{meshNumber}");
                    meshNumber++;
                }
                materialIndex++;
            }

            // With more set to false, the progress window closes once the top bar is at 100.
            OnProgress("UV templates finished!", 100, "All processing complete!", 100, more: false);
            log.Write("UV templates finished in {0} seconds.", stopwatch.Elapsed.TotalSeconds);
            log.WriteWithoutTimestamp(new string('^', 80));
        }

        /// <summary>
        ///     Creates a material for a part and adds it to Materials.
        /// </summary>
        public void CreateMaterial(int materialIndex, string shaderName, List<string> resourceNames, bool isTruck = true,
            int texturesCount = -1) {
            // Replace null values with their defaults.
            shaderName ??= "missing_texture";
            resourceNames ??= ["/system/notfound/notfound.dds"];
            // A negative count means one texture per resource name. A "mult" shader then counts as
            // paint only when an explicit count differs from the number of names.
            if (texturesCount < 0) texturesCount = resourceNames.Count;

            // Check if the material is a truck/trailer paint surface.
            SCSMaterial scsMaterial;

            // The order of these tests decides the material type. A shader name containing both
            // "paintjob" and "glass" becomes paint on a truck and throws otherwise. The first
            // match wins.
            if (isTruck && (shaderName.Contains("altuv") ||
                            shaderName.Contains("paintjob") ||
                            shaderName.Contains("truckpaint") || (shaderName.Contains("mult") &&
                                                                  texturesCount != resourceNames.Count)))
                scsMaterial = new SCSPaintMaterial(materialIndex, paintCanvas, originalTextureBrushes,
                    resourceNames);
            else if (!isTruck && (shaderName.Contains("altuv") ||
                                  shaderName.Contains("paintjob")))
                throw new NotImplementedException();
            else if (shaderName.Contains("glass"))
                scsMaterial = new SCSGlassMaterial(materialIndex, originalTextureBrushes, resourceNames);
            else if (shaderName.Contains("lamp"))
                scsMaterial = new SCSLampMaterial(materialIndex, originalTextureBrushes, resourceNames);
            else if (shaderName.Contains("shadow"))
                scsMaterial = new SCSShadowMaterial(materialIndex, null, null);
            else if (shaderName.Contains("missing_texture"))
                scsMaterial = new SCSSimpleMaterial(materialIndex, originalTextureBrushes, resourceNames);
            else
                scsMaterial = new SCSSimpleMaterial(materialIndex, originalTextureBrushes, resourceNames);

            // Materials only grows, and each call adds exactly one entry, even for duplicate
            // material indices.
            Materials.Add(scsMaterial);
        }

        /// <summary>
        ///     Reads a PNG file and assigns it a name in the originalTextureBrushes dictionary.
        /// </summary>
        /// <param name="resourceName">The name of the texture resource to use as a key.</param>
        /// <param name="pngFilePath">Path to the image resource.</param>
        public void CreateResourceBrush(string resourceName, string pngFilePath) {
            // Read file stream and put it in a brush.
            originalTextureBrushes.Add(resourceName,
                new System.Windows.Media.ImageBrush(new System.Windows.Media.Imaging.BitmapImage(new Uri(pngFilePath, UriKind.Absolute))) {
                    AlignmentX = AlignmentX.Right, AlignmentY = AlignmentY.Top, TileMode = TileMode.Tile,
                    Stretch = System.Windows.Media.Stretch.Fill,
                    ViewportUnits = System.Windows.Media.BrushMappingMode.Absolute
                });
        }

        /// <summary>
        /// Returns all meshes with the list of types, re-ordering them so that all glass materials render last.
        /// This helps avoid weird bits of parts showing through glass.
        /// </summary>
        /// <param name="hayStack">Meshes to filter.</param>
        /// <param name="types">SCSMaterial types you want the meshes to in the list to have.</param>
        /// <returns></returns>
        public IEnumerable<SCSTexturedMesh> GetMeshesWithMaterials(IEnumerable<SCSTexturedMesh> hayStack, params Type[] types) {
            // A mesh matches only when its material's exact runtime type equals every listed type,
            // so subclasses never match and one type is the usual call. The matches keep their
            // input order, with glass meshes moved after all the others.
            var firstMaterialMeshes = hayStack.Where(texturedMesh => types.All(t => texturedMesh.Material.GetType() == t)).ToList();
            var meshes = firstMaterialMeshes.Where(mesh => mesh.Material.GetType() != typeof(SCSGlassMaterial)).ToList();
            meshes.AddRange(firstMaterialMeshes.Where(mesh => mesh.Material.GetType() == typeof(SCSGlassMaterial)));
            return meshes;
        }

        /// <summary>
        /// Returns all meshes with the list of types, re-ordering them so that all glass materials render last.
        /// This helps avoid weird bits of parts showing through glass.
        /// </summary>
        /// <param name="types">SCSMaterial types you want the meshes to in the list to have.</param>
        /// <returns></returns>
        public IEnumerable<SCSTexturedMesh> GetMeshesWithMaterials(params Type[] types)
            => GetMeshesWithMaterials(texturedMeshes, types);

        /// <summary>
        /// Returns all meshes without the list of types, re-ordering them so that all glass materials render last.
        /// This helps avoid weird bits of parts showing through glass.
        /// </summary>
        /// <param name="hayStack">Meshes to filter.</param>
        /// <param name="types">SCSMaterial types you don't want the meshes to in the list to have.</param>
        /// <returns></returns>
        public List<SCSTexturedMesh> GetMeshesWithoutMaterials(IEnumerable<SCSTexturedMesh> hayStack, params Type[] types) {
            // A mesh is kept only if its material's exact runtime type is none of the listed
            // types. With an empty list every mesh is kept, just reordered so glass comes last.
            var firstMaterialMeshes = hayStack.Where(texturedMesh => types.All(t => texturedMesh.Material.GetType() != t)).ToList();
            var meshes = firstMaterialMeshes.Where(mesh => mesh.Material.GetType() != typeof(SCSGlassMaterial)).ToList();
            meshes.AddRange(firstMaterialMeshes.Where(mesh => mesh.Material.GetType() == typeof(SCSGlassMaterial)));
            return meshes;
        }

        /// <summary>
        /// Returns all meshes without the list of types, re-ordering them so that all glass materials render last.
        /// This helps avoid weird bits of parts showing through glass.
        /// </summary>
        /// <param name="types">SCSMaterial types you don't want the meshes to in the list to have.</param>
        /// <returns></returns>
        public List<SCSTexturedMesh> GetMeshesWithoutMaterials(params Type[] types)
            => GetMeshesWithoutMaterials(texturedMeshes, types);


        /// <summary>
        /// Returns true if the named texture has been loaded into this model's meshes.
        /// </summary>
        /// <param name="texturePath"></param>
        /// <returns></returns>
        public bool HasBrush(string texturePath) => originalTextureBrushes.ContainsKey(texturePath);

        /// <summary>
        /// A null or empty name shows as a fixed marker instead of an empty string.
        /// </summary>
        public override string ToString() {
            if (string.IsNullOrEmpty(Name))
                return "<ERROR>";

            // Long names are cut to 10 characters plus "...". For example, a 14-character name
            // shows as 13 characters.
            if (Name.Length > 10)
                return Name[..10] + "...";

            return Name;
        }

        #region Debug mesh

        /// <summary>
        ///     Update debug mesh to have a correct aspect ratio. Useful when you're changing the skin's resolution.
        /// </summary>
        public void UpdateDebugMeshScale() {
            // The ratio is width over height, applied along z. For example, at 2048 by 1024 it is
            // 2, so the backdrop's z span of -3..3 becomes -6..6 to match the canvas shape.
            var boxRatio = PaintCanvas.Size.X / PaintCanvas.Size.Y;
            debugMesh.Geometry.Transform = new ScaleTransform3D(1, 1, boxRatio);
        }

        #endregion

        public void UpdateVisibleMeshes() {
            // The group is rebuilt from scratch on every call, so meshes whose part was toggled
            // off drop out. The backdrop is added first, so it always stays the first child.
            ModelGroup.Children.Clear();

            // Show debug mesh if backdrop is supposed to be visible.
            if (backdropVisible == BackdropVisibility.Shown)
                ModelGroup.Children.Add(debugMesh.Geometry);

            // An empty array hides nothing, because GetMeshesWithoutMaterials then keeps every
            // visible mesh.
            Type[] typesToHide = new List<Type>().ToArray();
            if (!shadowsVisible && !glassVisible)
                typesToHide = [typeof(SCSShadowMaterial), typeof(SCSGlassMaterial)];
            else if (!shadowsVisible)
                typesToHide = [typeof(SCSShadowMaterial)];
            else if (!glassVisible)
                typesToHide = [typeof(SCSGlassMaterial)];

            // Gather the index of all the visible meshes, get their counterpart meshes, then render them.
            var visibleMeshes = ModelToggler.Parts.Where(part => part.Visible)
                .SelectMany(part => part.VisibleMeshIndicies, (part, meshIndex) =>
                    texturedMeshes[meshIndex])
                .ToList();

            foreach (var texturedMesh in GetMeshesWithoutMaterials(visibleMeshes, typesToHide))
                ModelGroup.Children.Add(texturedMesh.Geometry);

            OnVisibleMeshesUpdated();
        }

        #endregion
    }
}
