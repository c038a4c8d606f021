/*
 * Turns one model, a .pmd file and its sibling .pmg, into an SCSModel. ProcessModel loads both
 * files and names the model, then runs three steps in a fixed order. Materials and their textures
 * come first, because meshes look up scsModel.Materials by index; then meshes; then looks,
 * variants and parts for the model toggler. Textures are resolved through the base paths, copied
 * into the temp image folder and converted from DDS to PNG with texconv, reusing files already
 * there. Progress goes out through OnProgress as an overall value and a sub-step value, and each
 * step writes to a shared log file.
 */
using ModsStudio2Library.Files.ScsMod;
using ModsStudio2Library.Utils;
using BelneNo.Model.Materials;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;

namespace BelneNo.Model.Conversion;

public class ModelConverter
{
    /// <summary>
    /// Searched in list order by GetFileFromZipOrBase, so an earlier path wins when a file exists
    /// under several of them.
    /// </summary>
    private readonly List<string> basePaths;
    private readonly FileEnv env = FileEnv.u64;
    private readonly string pmdPath;

    /// <summary>
    /// One writer is shared by every instance and opened when the class is first used; false
    /// truncates the log rather than appending to it.
    /// </summary>
    private static readonly TextWriter logFile = new StreamWriter(Filesystem.SkinPreviewExports + "conversionLog.txt", false);

    /// <summary>
    /// These four are null until ProcessModel assigns them, and the step methods read them, so none
    /// of those steps may run before it.
    /// </summary>
    private Pmd pmd;
    private Pmg pmg;
    private List<string> resourceNames;
    private SCSModel scsModel;

    /// <summary>Constructor for ModelConverter.</summary>
    /// <param name="basePaths"> List of base paths. </param>
    /// <param name="pmdPath"> Path to the pmd file. </param>
    /// <exception cref="ArgumentOutOfRangeException"></exception>
    public ModelConverter(List<string> basePaths, string pmdPath)
    {
        this.basePaths = basePaths;
        // A null or empty list fails here because no file could ever be resolved; the pmd path
        // must name an existing file.
        if (basePaths == null || basePaths.Count == 0)
        {
            Log("Base paths not set or empty!");
            throw new ArgumentOutOfRangeException(nameof(basePaths), "The supplied base paths argument is not assigned or empty!");
        }
        if (string.IsNullOrEmpty(pmdPath) || File.Exists(pmdPath) == false)
        {
            Log("The supplied path to a pmd file doesn't exist ! Path: '{0}'", pmdPath);
            throw new ArgumentOutOfRangeException(nameof(pmdPath), "The supplied path to a pmd file doesn't exist!");
        }

        this.basePaths = basePaths;
        this.pmdPath = pmdPath;
    }

    /// <summary>Gets the SCSModel instance.</summary>
    public SCSModel SCSModel
    {
        // Null until ProcessModel has run.
        get { return scsModel; }
    }

    /// <summary>Looks up a file in the base paths.</summary>
    /// <param name="path"> The relative path of the file. </param>
    /// <returns> The full path of the first existing file, or null if none exists. </returns>
    private string GetFileFromZipOrBase(string path)
    {
        // Each base path is joined to the relative path by plain concatenation with no separator
        // added, so the relative path must bring its own leading separator. Returns null when no
        // base path holds the file.
        foreach (var file in basePaths.Select(basePath => FileUtils.ConvertPath(FileEnv.u64, basePath + path)))
        {
            if (File.Exists(file))
            {
                return file;
            }
        }
        return null;
    }

    /// <summary>Checks whether a path lies inside a folder.</summary>
    /// <param name="folder"> The folder. </param>
    /// <param name="path"> The path to check. </param>
    /// <returns> True if the path resolves to a location inside the folder. </returns>
    private static bool IsInsideFolder(string folder, string path)
    {
        // An empty folder means the current directory. Both sides go through GetFullPath, so '..'
        // segments are resolved before comparing. A trailing separator is added so that folder
        // C:\temp does not match C:\temp2\a.dds, and the comparison ignores case.
        var root = Path.GetFullPath(string.IsNullOrEmpty(folder) ? "." : folder);
        if (!Path.EndsInDirectorySeparator(root))
        {
            root += Path.DirectorySeparatorChar;
        }
        return Path.GetFullPath(path).StartsWith(root, StringComparison.OrdinalIgnoreCase);
    }

    /// <summary>Writes a formatted line to the conversion log.</summary>
    /// <param name="message"> The log message. </param>
    /// <param name="args"> The log message arguments. </param>
    private void Log(string message, params object[] args)
    {
        // Flushing each line keeps the log complete up to the point where a later step throws.
        logFile.WriteLine(message, args);
        logFile.Flush();
    }

    /// <summary>
    /// progress1 and value1 describe the overall stage and progress2 and value2 the current
    /// sub-step; more is passed as false only by the final call in ProcessModel.
    /// </summary>
    public delegate void OnProgressHandler(string? progress1 = null, double? value1 = null, string? progress2 = null, double? value2 = null, bool isError = false, bool more = true);

    /// <summary>
    /// The empty default handler lets the class raise the event without a null check when nobody
    /// has subscribed.
    /// </summary>
    public event OnProgressHandler OnProgress = delegate { };

    private void LoadLooksVariantsParts()
    {

        OnProgress("Loading Looks, Variants and Parts...", 90, "Looks...", 0);
        Log("\n\n{0}\nLoading Looks, Variants and Parts...\n{0}", "================================================================================================================================================================");
        Log("  The model has {0} looks, {1} variants and {2} parts.\n", pmd.Looks.Count, pmd.Variants.Count, pmg.Parts.Count);

        Log("\n  --------------- LOOKS ---------------");
        for (var i = 0; i < pmd.Looks.Count; i++)
        {
            var lookName = pmd.Looks[i].Name;
            Log("    {0, -20}\"{1}\"", $"LOOK[{i}]:", lookName);
            scsModel.ModelToggler.AddLook(lookName);
        }

        OnProgress(value2: 33, progress2: "Variants...");
        for (var i = 0; i < pmd.Variants.Count; i++)
        {
            var variantName = pmd.Variants[i].Name;
            // VisibilityVariants is indexed in step with Variants, so it must have at least as
            // many entries.
            var visibilityVariant = pmd.VisibilityVariants[i];

            // Convert the VisibList from the visibilityVariant into a list of indexes of the hidden parts
            var hiddenParts = new List<int>();
            for (var j = 0; j < visibilityVariant.VisibList.Count; j++)
            {
                // Any entry above zero marks part j as hidden; for a VisibList of [0, 1, 0, 2] the
                // hidden list is [1, 3].
                if (visibilityVariant.VisibList[j] > 0)
                {
                    hiddenParts.Add(j);
                }
            }

            // Send a list of indexes of the hidden parts to the AddVariant method
            scsModel.ModelToggler.AddVariant(variantName, hiddenParts);
        }

        OnProgress(value2: 66, progress2: "Parts...");
        foreach (var part in pmg.Parts)
        {
            var partName = part.Name;
            var visibleParts = new List<int>();
            // The range takes FirstModelIndex inclusive and LastModelIndex exclusive, so 2 and 5
            // give models [2, 3, 4].
            for (var i = (int)part.FirstModelIndex; i < (int)part.LastModelIndex; i++)
            {
                visibleParts.Add(i);
            }
            scsModel.ModelToggler.AddPart(partName, visibleParts);
        }

        OnProgress(value2: 95, progress2: "Writing log...");
        Log("\n  --------------- VARIANTS ---------------");
        // The log is written back from the toggler after all three lists are filled, so it shows
        // what the toggler actually stored.
        for (var i = 0; i < scsModel.ModelToggler.Variants.Count; i++)
        {
            Log("    {0, -20}{1}", $"VARIANT[{i}]:", scsModel.ModelToggler.VariantToString(i));
        }

        Log("\n  --------------- PARTS ---------------");
        for (var i = 0; i < scsModel.ModelToggler.Parts.Count; i++)
        {
            Log("    {0, -20}{1}", $"PART[{i}]:", scsModel.ModelToggler.PartToString(i));
        }
        OnProgress(value2: 100);

        Log("\n\n----- Finished loading Looks, Variants and Parts... -----");
    }

    private void LoadMeshes()
    {
        OnProgress("Loading meshes...", 80, "", 0);
            Log("\n\n{0}\nLoading meshes...\n{0}", "================================================================================================================================================================");
        // m is the position in pmg.Models and becomes the mesh index, so it is advanced exactly
        // once per model at the end of the loop.
        var m = 0;
        var totalFaces = 0;
        var totalVertices = 0;
        foreach (var model in pmg.Models)
        {
            // MatIdx points into the materials created by PrepareAndAssignMaterials, whose indices
            // follow the order of pmd.Materials.MatPaths.
            var material = scsModel.Materials[model.MatIdx];

            // Sub-step progress is the share of meshes done; mesh 3 of 10 reports 30.
            OnProgress(null, null, $"Processing mesh #{m}", 100 * ((double)m / pmg.Models.Count));

            Log("\n----- Processing mesh #{0} -----", m);
            Log("  {0} faces in {1} vertices with {2} UV maps", model.NoFaces, model.NoVertices, model.TexCoordWidth);
            Log("  Mesh is using material #{0} which is of the internal type '{1}'", model.MatIdx, material.GetType().Name);
            
            // A paint material reads more than one UV set. A mesh with fewer than 2 UV sets falls
            // back to a simple material with the paint material's own textures, and that material
            // replaces the shared entry for every mesh that uses this index.
            if (material is SCSPaintMaterial && model.TexCoordWidth < 2)
            {
                Log("  !!! Mesh only has {0} UV maps but is using a paintable material !!!\n  !!! Expected 3 or more UV maps, material will be converted to a non paintable material !!!", model.TexCoordWidth);
                    
                SCSSimpleMaterial simpleMaterial = new(model.MatIdx, scsModel.OriginalTextureBrushes, material.Resources);
                    
                scsModel.Materials[model.MatIdx] = simpleMaterial;
                material = scsModel.Materials[model.MatIdx];
            }
                
            totalFaces += model.NoFaces;
            totalVertices += model.NoVertices;
            var mesh = new SCSTexturedMesh(m, material);
            for (var f = 0; f < model.NoFaces; f++)
            {
                // Corners go in Z, Y, X order, as in MeshGenerator.LoadFromPMG. Positions, normals
                // and UV lists are passed in that same order so they stay matched per corner.
                var face = model.Faces[f];
                mesh.AddTriangle(
                    [
                        model.Vertices[face.Z].Coord.ToPoint3D(),
                        model.Vertices[face.Y].Coord.ToPoint3D(),
                        model.Vertices[face.X].Coord.ToPoint3D()
                    ],
                    [
                        model.Vertices[face.Z].Direct.ToVector3D(),
                        model.Vertices[face.Y].Direct.ToVector3D(),
                        model.Vertices[face.X].Direct.ToVector3D()
                    ],
                    [
                        model.Vertices[face.Z].UV.ToPointList(),
                        model.Vertices[face.Y].UV.ToPointList(),
                        model.Vertices[face.X].UV.ToPointList()
                    ]
                );
            }
            SCSModel.AddMesh(mesh);
            ++m;
        }

        // Every face gets three unshared vertices, so the created count is faces times three; 100
        // faces give 300.
        Log("\n\n  There were a total of {0} faces and {1} vertices in the model and we created {2} vertices.\n----- Finished loading meshes... -----", totalFaces, totalVertices, totalFaces * 3);
        OnProgress(value2: 100);
    }

    private void PrepareAndAssignMaterials()
    {
        // materialIndex goes up for every entry of MatPaths, including ones whose file is missing,
        // so each material index matches its position in that list.
        var materialIndex = 0;
        // A fallback brush is registered under the notfound path, backed by a PNG in the data
        // folder, before any material is created.
        scsModel.CreateResourceBrush("/system/notfound/notfound.dds", Filesystem.DataDir + "notfound.png");
        OnProgress(progress1: "Processing materials...", value1: 10);
        Log("\n\n{0}\nProcessing materials...\n{0}", "================================================================================================================================================================");

        foreach (var mat in pmd.Materials.MatPaths)
        {
            // Materials fill the overall range from 10 to 50; material 2 of 4 reports 30.
            OnProgress(null, 10 + (40 * ((double)materialIndex / pmd.Materials.MatPaths.Count)), $"Processing material '{mat}'", 0);
            Log("\n\n----- Processing material '{0}' -----", mat);

            var file = GetFileFromZipOrBase(mat);
            if (null == file)
            {
                Log("  !!! The MAT file '{0}' couldn't be found either in mod archive or base path. !!!\nWill use missing texture!", mat);
                scsModel.CreateMaterial(materialIndex, null, null, true, -1);
                materialIndex++;
                continue;
            }

            Mat matFile = new(file);

            Log ("  Material #{0} is using the {1} shader.", materialIndex, matFile.InternalName);

            // Reset for each material; it collects the texture paths later passed to
            // CreateMaterial.
            resourceNames = new List<string>();
            var missingTexture = false;
            OnProgress(value2: 10);

            // A material without texture lists goes straight to CreateMaterial with an empty
            // resource list.
            if (matFile.TextureNames == null || matFile.Textures == null)
            {
                Log("  Material is not using any texture resources.");
            }
            else
            {
                for (var index = 0; index < matFile.TextureNames.Count; index++)
                {
                    OnProgress(value2: 10 + (80 * ((double)index / matFile.TextureNames.Count)));
                    var name = matFile.TextureNames[index];
                    var texturePath = matFile.Textures[index];

                    Log("\n  {0} : {1}", name, texturePath);

                    // A missing texture_mult slot is skipped without marking the material as
                    // missing. Any other missing TOBJ makes the whole material fall back.
                    var bypassMissingTextures = name.Equals("texture_mult");

                    var tobjFile = GetFileFromZipOrBase(texturePath);
                    if (tobjFile == null)
                    {
                        if (bypassMissingTextures) continue;

                        Log("  !!! The TOBJ file '{0}' couldn't be found either in mod archive or base path. !!!\nWill use missing texture!", texturePath);
                        missingTexture = true;
                        continue;
                    }

                    // The TOBJ only yields the DDS path. The DDS is then looked up in the base
                    // paths and mirrored under the temp image folder at the same relative path,
                    // with the PNG beside it.
                    var tobj = TobjFile.Load(tobjFile);

                    var ddsFile = GetFileFromZipOrBase(tobj.TexturePath);
                    FileInfo ddsInfo = new (Filesystem.SkinPreviewTempImages + FileUtils.ConvertPath(FileEnv.u64, tobj.TexturePath));
                    FileInfo pngFile = new (FileUtils.ReplaceExtension(ddsInfo.FullName, ".png"));
                    if (ddsInfo.DirectoryName == null)
                    {
                        throw new DirectoryNotFoundException($"  Could not get texture target directory path from '{ddsInfo}'.");
                    }
                    // The mirrored target must stay under the temp folder; a texture path that
                    // resolves elsewhere marks the material as missing instead of being copied.
                    if (!IsInsideFolder(Filesystem.SkinPreviewTempImages, ddsInfo.FullName))
                    {
                        Log("  !!! The texture path '{0}' points outside the temp folder. !!!\nWill use missing texture!", tobj.TexturePath);
                        missingTexture = true;
                        continue;
                    }
                    if (ddsFile == null)
                    {
                        Log("  !!! The DDS file '{0}' couldn't be found either in mod archive or base path. !!!\nWill use missing texture!", tobj.TexturePath);
                        missingTexture = true;
                        continue;
                    }
                    // Files already in the temp folder are reused, so a texture is copied and
                    // converted only when its target file is absent.
                    if (!ddsInfo.Exists)
                    {
                        Log("    Copying '{0}' to '{1}'.", tobj.TexturePath, ddsInfo.FullName.Replace(Filesystem.BasePath, ""));
                        Directory.CreateDirectory(ddsInfo.DirectoryName);
                        File.Copy(FileUtils.ConvertPath(FileEnv.u64, ddsFile), ddsInfo.FullName);
                    }
                    else
                    {
                        Log("    File '{0}' already exists in temp folder.", ddsInfo.FullName.Replace(Filesystem.BasePath, ""));
                    }

                    if (!pngFile.Exists)
                    {
                        Log("    Converting '{0}' to PNG.", ddsInfo.FullName.Replace(Filesystem.BasePath, ""));
                        // The working directory is the DDS file's folder, the same folder pngFile
                        // points into.
                        var startInfo = new ProcessStartInfo($"{Filesystem.BasePath}Externals\\texconv.exe")
                        {
                            UseShellExecute = false,
                            RedirectStandardError = true,
                            RedirectStandardOutput = true,
                            WorkingDirectory = ddsInfo.DirectoryName,
                            CreateNoWindow = true
                        };
                        // -f R8G8B8A8_UNORM picks the pixel format and -ft png the output file
                        // type.
                        foreach (var argument in new[] { "-nologo", "-f", "R8G8B8A8_UNORM", "-ft", "png", ddsInfo.FullName })
                        {
                            startInfo.ArgumentList.Add(argument);
                        }
                        var process = Process.Start(startInfo);
                        if (process != null)
                        {
                            // Standard output is read fully before WaitForExit. Reversing the
                            // order can deadlock once the output buffer fills. Standard error is
                            // drained in the background, so it cannot fill and stall the tool.
                            _ = process.StandardError.ReadToEndAsync();
                            var output = process.StandardOutput.ReadToEnd();
                            process.WaitForExit();
                            // Either a non-zero exit code or a 'FAILED (' line in the output
                            // counts as failure. The exception is not caught here, so it ends the
                            // whole ProcessModel run.
                            if (process.ExitCode != 0 || output.Contains("FAILED ("))
                            {
                                throw new Exception($"DirectXTex failed for some reason:\n\n{output}");
                            }
                            else
                            {
                                // At this point, it SHOULD have produced a PNG file.
                                output = $"      {string.Join("\n      ", output.Split(['\n'], StringSplitOptions.RemoveEmptyEntries))}";
                                Log(output);
                            }
                        }
                    }
                    else
                    {
                        Log("    File '{0}' already exists in temp folder.", pngFile.FullName.Replace(Filesystem.BasePath, ""));
                    }

                    // After handling a texture, feed it into the SCSModel
                    if (!scsModel.HasBrush(tobj.TexturePath))
                    {
                        scsModel.CreateResourceBrush(tobj.TexturePath, pngFile.FullName);
                    }
                    resourceNames.Add(tobj.TexturePath);
                }
            }

            OnProgress(value2: 90);
            // Any missing texture turns the whole material into the fallback material, with no
            // name or resources.
            if (missingTexture)
                scsModel.CreateMaterial(materialIndex, null, null, true, -1);
            else
                scsModel.CreateMaterial(materialIndex, matFile.InternalName.Replace("\"", ""), resourceNames, true, matFile.TextureNames?.Count ?? 0);
            OnProgress(value2: 100);
            materialIndex++;
        }

        OnProgress(value2: 100);
        Log("\n\n----- Finished processing materials... -----");
    }

    public void ProcessModel()
    {
    
        // The geometry file is expected beside the pmd, with the same name.
        var pmgPath = FileUtils.ReplaceExtension(pmdPath, ".pmg");
        OnProgress($"Processing model '{pmdPath}'", 0, "Loading files...", 0);
        Log("\n\n{0}\nProcessing model '{1}'\n{0}", "◄►◄►◄►◄►◄►◄►◄►◄►◄►◄►◄►◄►◄►◄►◄►◄►◄►◄►◄►◄►◄►◄►◄►◄►◄►◄►◄►◄►◄►◄►◄►◄►◄►◄►◄►◄►◄►◄►◄►◄►◄►◄►◄►◄►◄►◄►◄►◄►◄►◄►◄►◄►◄►◄►◄►◄►◄►◄►◄►◄►◄►◄►◄►◄►◄►◄►◄►◄►◄►◄►◄►◄►◄►◄►◄►◄►◄►◄►◄►", pmdPath);
        Log("  Base path(s) are: \n    {0}", string.Join("\n    ", basePaths));
        Log("  PMG file is '{0}'", pmgPath);

        pmd = new Pmd(pmdPath);
        OnProgress(value2: 50);

        pmg = new Pmg(pmgPath);

        var name = Path.GetFileNameWithoutExtension(pmdPath);
        // Models named truck or trailer take the name of their parent folder instead, so
        // ...\my_truck\truck.pmd becomes 'my_truck'. Only a backslash is looked for as the
        // separator.
        if (string.Equals(name, "truck", StringComparison.OrdinalIgnoreCase) || string.Equals(name, "trailer", StringComparison.OrdinalIgnoreCase))
        {
            name = Path.GetDirectoryName(pmdPath);
            name = name[(name.LastIndexOf('\\') + 1)..];
        }
        scsModel = new SCSModel(name);

        // Order matters: LoadMeshes reads scsModel.Materials and may replace paint entries there
        // per mesh, and the toggler is filled last.
        PrepareAndAssignMaterials();
        LoadMeshes();
        LoadLooksVariantsParts();

        // This is the only call that passes more as false.
        OnProgress($"Finished loading model '{pmdPath}'", 100, "ALL DONE!", 100, false, false);
    }
}
