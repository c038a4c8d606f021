/*
 * Implements the command-line verbs for a mod tool. One verb inspects and edits PMD model files,
 * mirroring each look edit onto a .pmc file that sits beside the PMD. Another only reads PMG
 * geometry files and lists their contents. The remaining verbs quit the process or write XML
 * files. The PMD and PMG handlers first check that the file exists, then load it, then run each
 * requested flag in a fixed order. They report results and any exception through Output.Write
 * rather than throwing. PMD edits change the in-memory model, and the model is saved once at the
 * end only if some edit happened.
 */
using CommandLine;
using ModsStudio2Core.Logic;
using System;
using System.Collections.Generic;
using System.IO;
namespace ModsStudio2Core.CLI
{
    /// <summary>
    /// Command Line Interface exit codes returned when the program exits.
    /// </summary>
    public enum ExitCode
    {
        /// <summary>
        /// Implicitly 0, the same code the quit handler passes to Environment.Exit; Error is
        /// implicitly 1.
        /// </summary>
        Success,
        Error,
    }
    /// <summary>
    /// Class for handling PMD options.
    /// </summary>
    public class PmdOptionsHandler
    {
        /// <summary>
        /// Parses the PMD options.
        /// </summary>
        /// <param name="opts">The PMD options.</param>
        public static void ParseOptions(PmdOptions opts)
        {
            // Whitespace-only paths are rejected here along with null, so File.Exists is never
            // reached for them.
            if (string.IsNullOrWhiteSpace(opts.FilePath))
            {
                Output.Write("PMD: No file specified.", "pmd");
                return;
            }
            if (!File.Exists(opts.FilePath))
            {
                Output.Write("PMD: File not found: " + opts.FilePath, "pmd");
                return;
            }
            // Any exception from loading, editing or saving the PMD lands in the catch below and
            // is printed, so a bad file ends this verb with a message and does not crash the CLI.
            try
            {
                ModsStudio2Library.Files.ScsMod.Pmd pmd = new ModsStudio2Library.Files.ScsMod.Pmd(opts.FilePath);
                // Set by any of the three edit branches; it decides whether the single SaveFile
                // call at the end runs.
                bool modified = false;
                if (opts.ShowInfo)
                {
                    Output.Write("PMD File: " + opts.FilePath, "pmd");
                    Output.Write($"  ID: {pmd.Header.Id}", "pmd");
                    Output.Write($"  Looks: {pmd.Header.NoLooks}", "pmd");
                    Output.Write($"  Variants: {pmd.Header.NoVariants}", "pmd");
                    Output.Write($"  Materials: {pmd.Header.NoMaterials}", "pmd");
                    Output.Write($"  Parts: {pmd.Header.NoParts}", "pmd");
                    Output.Write($"  Visibility Defs: {pmd.Header.NoVisibDefs}", "pmd");
                    Output.Write($"  Visibility Links: {pmd.Header.NoVisibLinks}", "pmd");
                }
                if (opts.ListLooks)
                {
                    Output.Write($"Looks ({pmd.Looks.Count}):", "pmd");
                    for (int i = 0; i < pmd.Looks.Count; i++)
                    {
                        ModsStudio2Library.Files.ScsMod.Pmd.PMDLook look = pmd.Looks[i];
                        // Looks without a readable name print their encoded name as 16 zero-padded
                        // hex digits, so a look with no name still gets a stable label.
                        string name = string.IsNullOrWhiteSpace(look.Name) ? $"0x{look.EncodedName:X16}" : look.Name;
                        Output.Write($"  [{i}] {name}", "pmd");
                    }
                }
                if (opts.ListVariants)
                {
                    Output.Write($"Variants ({pmd.Variants.Count}):", "pmd");
                    for (int i = 0; i < pmd.Variants.Count; i++)
                    {
                        ModsStudio2Library.Files.ScsMod.Pmd.PMDVariant variant = pmd.Variants[i];
                        string name = string.IsNullOrWhiteSpace(variant.Name) ? $"0x{variant.EncodedName:X16}" : variant.Name;
                        Output.Write($"  [{i}] {name}", "pmd");
                    }
                }
                if (opts.ListMaterials)
                {
                    // MatPaths holds one block of NoMaterials paths per look, so this count is
                    // looks × materials (e.g. 2 looks × 3 materials = 6 entries), not the header's
                    // material count.
                    Output.Write($"Materials ({pmd.Materials.MatPaths.Count}):", "pmd");
                    for (int i = 0; i < pmd.Materials.MatPaths.Count; i++)
                    {
                        Output.Write($"  [{i}] {pmd.Materials.MatPaths[i]}", "pmd");
                    }
                }
                if (!string.IsNullOrWhiteSpace(opts.AddLook))
                {
                    pmd.AddLook(opts.AddLook);
                    // NoMaterials is the size of one look's block of material paths.
                    int m = (int)pmd.Header.NoMaterials;
                    // The new look gets a copy of the first look's block. With m = 3 and 6 paths,
                    // paths 0–2 are appended, giving 9. Nothing is copied when the model has no
                    // materials or the list is shorter than one block.
                    if (m > 0 && pmd.Materials.MatPaths.Count >= m)
                    {
                        // GetRange returns a separate list, so appending to MatPaths inside this
                        // loop does not disturb the enumeration.
                        foreach (string p in pmd.Materials.MatPaths.GetRange(0, m))
                        {
                            pmd.Materials.MatPaths.Add(p);
                        }
                    }
                    Output.Write("Added look: " + opts.AddLook, "pmd");
                    modified = true;
                    // The sibling .pmc is loaded, edited and saved right away inside this call,
                    // before the PMD itself is saved at the end of the method.
                    SyncPmcAddLook(opts.FilePath, opts.AddLook);
                }
                // This runs after any --add-look in the same call, so the index refers to the look
                // list with the new look already appended.
                if (opts.RemoveLook.HasValue)
                {
                    int idx = opts.RemoveLook.Value;
                    // The count check refuses to remove the only look, so a model always keeps at
                    // least one.
                    if (idx >= 0 && idx < pmd.Looks.Count && pmd.Looks.Count > 1)
                    {
                        int m = (int)pmd.Header.NoMaterials;
                        pmd.Looks.RemoveAt(idx);
                        pmd.Header.NoLooks--;
                        if (m > 0)
                        {
                            // Look idx owns paths idx·m through idx·m+m−1. With idx = 1 and m = 3,
                            // paths 3–5 are removed. The bounds check skips the removal if the
                            // list is too short for that block.
                            int start = idx * m;
                            if (start + m <= pmd.Materials.MatPaths.Count)
                            {
                                pmd.Materials.MatPaths.RemoveRange(start, m);
                            }
                        }
                        Output.Write($"Removed look at index {idx}.", "pmd");
                        modified = true;
                        // idx is already known to be non-negative here, which the PMC sync relies
                        // on because it checks only the upper bound.
                        SyncPmcRemoveLook(opts.FilePath, idx);
                    }
                    else
                    {
                        Output.Write($"Cannot remove look at index {idx}. Invalid index or last look.", "pmd");
                    }
                }
                if (opts.CleanLooks)
                {
                    if (pmd.Looks.Count > 1)
                    {
                        // Keeps the first look, then truncates MatPaths to the first look's block
                        // of NoMaterials paths so the two lists stay in step.
                        pmd.Looks = pmd.Looks.GetRange(0, 1);
                        pmd.Header.NoLooks = 1;
                        pmd.Materials.MatPaths = pmd.Materials.MatPaths.GetRange(0, (int)pmd.Header.NoMaterials);
                        Output.Write("Cleaned looks - kept only the first look.", "pmd");
                        modified = true;
                        SyncPmcCleanLooks(opts.FilePath);
                    }
                    else
                    {
                        Output.Write("Only one look present, nothing to clean.", "pmd");
                    }
                }
                // All edits share one save, so a call that combines add, remove and clean writes
                // the file once, after clean (the last step) has run.
                if (modified)
                {
                    pmd.SaveFile(opts.FilePath);
                    Output.Write("Saved: " + opts.FilePath, "pmd");
                }
                // The summary appears only when none of the eight display or edit options was
                // given. It uses header counts rather than the parsed lists.
                if (!opts.ShowInfo && !opts.ListLooks && !opts.ListVariants && !opts.ListMaterials && string.IsNullOrWhiteSpace(opts.AddLook))
                {
                    if (!opts.RemoveLook.HasValue && !opts.CleanLooks)
                    {
                        Output.Write("PMD File: " + opts.FilePath, "pmd");
                        Output.Write($"  Looks: {pmd.Header.NoLooks}, Variants: {pmd.Header.NoVariants}, Materials: {pmd.Header.NoMaterials}", "pmd");
                        Output.Write("Use --info, --list-looks, --list-variants, --list-materials for details.", "pmd");
                    }
                }
            }
            catch (Exception ex)
            {
                Output.Write("PMD Error: " + ex.Message, "pmd");
            }
        }

        private static void SyncPmcAddLook(string pmdPath, string lookName)
        {
            // The PMC path has the same folder and base name as the PMD, e.g. truck.pmd becomes
            // truck.pmc. A missing PMC is silently skipped.
            string pmcPath = Path.ChangeExtension(pmdPath, ".pmc");
            if (!File.Exists(pmcPath))
            {
                return;
            }
            try
            {
                // PMC failures are reported as warnings only and do not stop the PMD from being
                // saved.
                ModsStudio2Library.Files.ScsMod.Pmc pmc = new ModsStudio2Library.Files.ScsMod.Pmc(pmcPath);
                pmc.AddLook(lookName);
                pmc.SaveFile(pmcPath);
                Output.Write("Synced PMC: " + pmcPath, "pmd");
            }
            catch (Exception ex)
            {
                Output.Write("PMC sync warning: " + ex.Message, "pmd");
            }
        }

        private static void SyncPmcRemoveLook(string pmdPath, int lookIndex)
        {
            string pmcPath = Path.ChangeExtension(pmdPath, ".pmc");
            if (!File.Exists(pmcPath))
            {
                return;
            }
            try
            {
                ModsStudio2Library.Files.ScsMod.Pmc pmc = new ModsStudio2Library.Files.ScsMod.Pmc(pmcPath);
                // Out-of-range indexes for the PMC skip the sync without a message. Materials here
                // is the PMC's own flat list, split into blocks of NoMaterials per look in the
                // same way as the PMD's MatPaths.
                if (lookIndex < pmc.Looks.Count)
                {
                    int m = (int)pmc.Header.NoMaterials;
                    pmc.Looks.RemoveAt(lookIndex);
                    pmc.Header.NoLooks--;
                    if (m > 0)
                    {
                        // Same block arithmetic as the PMD removal: look 2 with 4 materials
                        // removes entries 8–11.
                        int start = lookIndex * m;
                        if (start + m <= pmc.Materials.Count)
                        {
                            pmc.Materials.RemoveRange(start, m);
                        }
                    }
                    pmc.SaveFile(pmcPath);
                    Output.Write("Synced PMC: " + pmcPath, "pmd");
                }
            }
            catch (Exception ex)
            {
                Output.Write("PMC sync warning: " + ex.Message, "pmd");
            }
        }

        private static void SyncPmcCleanLooks(string pmdPath)
        {
            string pmcPath = Path.ChangeExtension(pmdPath, ".pmc");
            if (!File.Exists(pmcPath))
            {
                return;
            }
            try
            {
                ModsStudio2Library.Files.ScsMod.Pmc pmc = new ModsStudio2Library.Files.ScsMod.Pmc(pmcPath);
                // Trims the PMC to its first look and first material block, matching what the PMD
                // clean kept. Any exception here, for example on an empty list, is reported as a
                // sync warning.
                pmc.Looks = pmc.Looks.GetRange(0, 1);
                pmc.Materials = pmc.Materials.GetRange(0, (int)pmc.Header.NoMaterials);
                pmc.Header.NoLooks = 1;
                pmc.SaveFile(pmcPath);
                Output.Write("Synced PMC: " + pmcPath, "pmd");
            }
            catch (Exception ex)
            {
                Output.Write("PMC sync warning: " + ex.Message, "pmd");
            }
        }
    }
    
    /// <summary>
    /// The false argument marks this verb as not the default one, so "pmg" must be typed
    /// explicitly.
    /// </summary>
    [Verb("pmg", false, HelpText = "Explore PMG geometry model files.")]
    public class PmgOptions : GlobalOptions
    {
        /// <summary>
        /// Because the option is required, the parser reports a missing -f before the handler runs.
        /// The handler still guards against whitespace-only values.
        /// </summary>
        [Option('f', "file", Required = true, HelpText = "Path to the PMG file.")]
        public string FilePath { get; set; }
        
        [Option("info", Required = false, HelpText = "Show PMG file header information.")]
        public bool ShowInfo { get; set; }
        
        [Option("list-parts", Required = false, HelpText = "List all parts in the PMG file.")]
        public bool ListParts { get; set; }
        
        [Option("list-models", Required = false, HelpText = "List all models/pieces in the PMG file.")]
        public bool ListModels { get; set; }
        
        [Option("list-dummies", Required = false, HelpText = "List all dummies/locators in the PMG file.")]
        public bool ListDummies { get; set; }
        
        [Option("list-bones", Required = false, HelpText = "List all bones in the PMG file.")]
        public bool ListBones { get; set; }
    }

    /// <summary>
    /// Class for handling PMG options.
    /// </summary>
    public class PmgOptionsHandler
    {
        /// <summary>
        /// Read-only counterpart of the PMD handler: it loads the geometry, prints the sections
        /// that were requested and never saves.
        /// </summary>
        public static void ParseOptions(PmgOptions opts)
        {
            if (string.IsNullOrWhiteSpace(opts.FilePath))
            {
                Output.Write("PMG: No file specified.", "pmg");
                return;
            }
            if (!File.Exists(opts.FilePath))
            {
                Output.Write("PMG: File not found: " + opts.FilePath, "pmg");
                return;
            }
            try
            {
                ModsStudio2Library.Files.ScsMod.Pmg pmg = new ModsStudio2Library.Files.ScsMod.Pmg(opts.FilePath);

                if (opts.ShowInfo)
                {
                    Output.Write("PMG File: " + opts.FilePath, "pmg");
                    // These values come from the file header and may differ from the counts of the
                    // parsed lists printed by the listing options.
                    Output.Write($"  Version: {pmg.PmgHeader.PMGVersion}", "pmg");
                    Output.Write($"  Models/Pieces: {pmg.PmgHeader.NoModels}", "pmg");
                    Output.Write($"  Parts: {pmg.PmgHeader.NoParts}", "pmg");
                    Output.Write($"  Dummies: {pmg.PmgHeader.NoDummies}", "pmg");
                    Output.Write($"  Bones: {pmg.PmgHeader.NoBones}", "pmg");
                }

                if (opts.ListParts)
                {
                    Output.Write($"Parts ({pmg.Parts.Count}):", "pmg");
                    for (int i = 0; i < pmg.Parts.Count; i++)
                    {
                        ModsStudio2Library.Files.ScsMod.Pmg.Part part = pmg.Parts[i];
                        Output.Write($"  [{i}] {part.Name} (Models: {part.NoModels}, Dummies: {part.NoDummies})", "pmg");
                    }
                }

                if (opts.ListModels)
                {
                    Output.Write($"Models/Pieces ({pmg.Models.Count}):", "pmg");
                    for (int i = 0; i < pmg.Models.Count; i++)
                    {
                        ModsStudio2Library.Files.ScsMod.Pmg.Model model = pmg.Models[i];
                        // MatIdx is printed as a raw index, not resolved to a material name.
                        Output.Write($"  [{i}] Vertices: {model.NoVertices}, Faces: {model.NoFaces}, Material: {model.MatIdx}", "pmg");
                    }
                }

                if (opts.ListDummies)
                {
                    Output.Write($"Dummies ({pmg.Dummies.Count}):", "pmg");
                    for (int i = 0; i < pmg.Dummies.Count; i++)
                    {
                        ModsStudio2Library.Files.ScsMod.Pmg.Dummy dummy = pmg.Dummies[i];
                        // NameData is preferred and Name is used only when NameData is null; an
                        // empty NameData is still printed as is.
                        Output.Write($"  [{i}] {dummy.NameData ?? dummy.Name}", "pmg");
                    }
                }

                if (opts.ListBones)
                {
                    Output.Write($"Bones ({pmg.Bones.Count}):", "pmg");
                    for (int i = 0; i < pmg.Bones.Count; i++)
                    {
                        Output.Write($"  [{i}] {pmg.Bones[i].Name}", "pmg");
                    }
                }

                // With no flags given, a one-line header summary and usage hint are shown instead.
                if (!opts.ShowInfo && !opts.ListParts && !opts.ListModels && !opts.ListDummies && !opts.ListBones)
                {
                    Output.Write("PMG File: " + opts.FilePath, "pmg");
                    Output.Write($"  Version: {pmg.PmgHeader.PMGVersion}", "pmg");
                    Output.Write($"  Models: {pmg.PmgHeader.NoModels}, Parts: {pmg.PmgHeader.NoParts}, Dummies: {pmg.PmgHeader.NoDummies}, Bones: {pmg.PmgHeader.NoBones}", "pmg");
                    Output.Write("Use --info, --list-parts, --list-models, --list-dummies, --list-bones for details.", "pmg");
                }
            }
            catch (Exception ex)
            {
                Output.Write("PMG Error: " + ex.Message, "pmg");
            }
        }
    }

    /// <summary>
    /// Class for handling quit options.
    /// </summary>
    [Verb("quit", false, HelpText = "Quits Mods Studio 2 Core")]
    public class QuitVerb : IQuitVerb
    {
    }
    
    /// <summary>
    /// Class for handling exit options.
    /// </summary>
    [Verb("exit", false, HelpText = "Quits Mods Studio 2 Core")]
    public class ExitVerb : IQuitVerb
    {
    }

    /// <summary>
    /// Class for handling quit options.
    /// </summary>
    public class QuitVerbHandler
    {
        /// <summary>
        /// Parses the quit options.
        /// </summary>
        /// <param name="opts">The quit options.</param>
        public static void ParseOptions(IQuitVerb opts)
        {
            // Environment.Exit(0) ends the whole process at once with the success code, so nothing
            // after this call in the command loop runs. Both the quit and exit verbs arrive here
            // through IQuitVerb.
            Output.Write("CLI: User requested application exit.", "ParseOptions");
            Environment.Exit(0);
        }
    }

    /// <summary>
    /// Class for handling write options.
    /// </summary>
    [Verb("write", false, HelpText = "Writes the specified XML files.")]
    public class WriteOptions : GlobalOptions
    {
        /// <summary>
        /// Gets or sets a value indicating whether to export all default XML files.
        /// </summary>
        [Option('a', "all", Required = false, HelpText = "Writes all default XML files")]
        public bool All { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether to export default definitions and files.
        /// </summary>
        [Option('d', "default", Required = false, HelpText = "Writes default definitions and files")]
        public bool Default { get; set; }

        /// <summary>
        /// Gets or sets the output path where to write the files.
        /// </summary>
        [Option('o', "output", Required = false, HelpText = "Output path where to write the file(s)")]
        public string OutputPath { get; set; }

        /// <summary>
        /// Gets or sets the type of xml file to write.
        /// </summary>
        [Option('t', "type", Required = false, HelpText = "Type of xml file to write")]
        public string Type { get; set; }
    }

    /// <summary>
    /// Class for handling write options.
    /// </summary>
    public class WriteOptionsHandler
    {
        /// <summary>
        /// Parses the write options.
        /// </summary>
        /// <param name="opts">The write options.</param>
        public static void ParseOptions(WriteOptions opts)
        {
            // It is assigned on both branches below before any Write call uses it.
            string outputFolder;

            if (opts.Default)
            {
                Output.Write("CLI: Write Default flag detected.", "ParseOptions");

                if (opts.OutputPath == null)
                {
                    Output.Write("CLI: Output path set to BasePath.", "ParseOptions");
                }
                else
                {
                    Output.Write("CLI: Output path set to " + opts.OutputPath, "ParseOptions");
                }

                // --default writes to the given path, or to Filesystem.BasePath when no path is
                // given.
                outputFolder = opts.OutputPath ?? Filesystem.BasePath;
            }
            else
            {
                // Without --default, the fallback is the DefaultOutputFolder app setting.
                // AppSettings.Get returns null when that key is absent, and null is then passed to
                // the writers.
                outputFolder = opts.OutputPath ?? System.Configuration.ConfigurationManager.AppSettings.Get("DefaultOutputFolder");
            }

            // --default also implies the full set of writes, in this fixed order.
            if (opts.All || opts.Default)
            {
                Output.Write("CLI: Write All flag detected.", "ParseOptions");

                Write.ScsModProject(outputFolder);
                Write.ScsTemplates(outputFolder);
                Write.ScsDataLists(outputFolder);
                Write.ScsTruckTemplates(outputFolder);
                Write.ScsTrailerTemplates(outputFolder);
                Write.ScsCompanies(outputFolder);

                Output.Write("CLI: Write All complete.", "ParseOptions");
            }

            // The type switch runs even after a full write, so "--all --type trucks" writes the
            // truck templates twice. Matching is case-sensitive, and a null or unknown type writes
            // nothing extra and prints no message.
            switch (opts.Type)
            {
                case "test":
                    Write.Test(outputFolder);
                    break;
                case "scstemplates":
                    Write.ScsTemplates(outputFolder);
                    break;
                case "scsproject":
                    Write.ScsModProject(outputFolder);
                    break;
                case "scsdatalists":
                    Write.ScsDataLists(outputFolder);
                    break;
                case "trucks":
                    Write.ScsTruckTemplates(outputFolder);
                    break;
                case "trailers":
                    Write.ScsTrailerTemplates(outputFolder);
                    break;
                case "companies":
                    Write.ScsCompanies(outputFolder);
                    break;
            }
        }
    }
}
