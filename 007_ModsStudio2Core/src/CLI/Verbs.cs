/*
 * Defines the command-line verbs for the CommandLine parser and the handlers that act on them.
 * Every options class derives from GlobalOptions, so -x/--debug is accepted with any verb. The
 * build handler picks one kind of build and hands it to Build, with no catch of its own. The
 * licence handler reads the local activation token and may ask the server for a new one. The pmc
 * handler loads a collision file, lists and edits its looks in a fixed order and saves once, and
 * Output.Write carries every message to the console and the log.
 */
using CalneDex.Api.ModsStudio2;
using CommandLine;
using ModsStudio2Core.Logic;
using ModsStudio2Library.Utils.Managers;
using System;
using System.Diagnostics;
using System.IO;
namespace ModsStudio2Core.CLI
{
    /// <summary>
    /// Marks the verbs that end the program.
    /// </summary>
    public interface IQuitVerb
    {
    }

    /// <summary>
    /// Options every verb takes; parsed alone when only the debug flag is given.
    /// </summary>
    [Verb("global", false, Hidden = true)]
    public class GlobalOptions
    {
        /// <summary>
        /// Gets or sets a value indicating whether to attach a debugger.
        /// </summary>
        [Option('x', "debug", Required = false, HelpText = "Attaches a debugger before the command runs.")]
        public bool Debug { get; set; }
    }

    /// <summary>
    /// Runs before the handler of each verb.
    /// </summary>
    public class GlobalOptionsHandler
    {
        /// <summary>
        /// Parses the global options.
        /// </summary>
        /// <param name="opts">The global options.</param>
        public static void ParseOptions(GlobalOptions opts)
        {
            // The IsAttached check keeps a run that already has a debugger from getting a second
            // attach prompt.
            if (opts.Debug && !Debugger.IsAttached)
            {
                Output.Write("CLI: Debug flag detected, attaching debugger.", "ParseOptions");
                Debugger.Launch();
            }
        }
    }

    /// <summary>
    /// Class for handling build options.
    /// </summary>
    [Verb("build", false, HelpText = "Builds a project file, every project of a folder, or the template tests.")]
    public class BuildOptions : GlobalOptions
    {
        /// <summary>
        /// Used only when neither --test nor --all is set.
        /// </summary>
        [Option('f', "file", Required = false, HelpText = "Project file to build.")]
        public string FilePath { get; set; }

        /// <summary>
        /// May be left out: the handler then picks a default folder for --test and --all, while a
        /// single-file build receives null.
        /// </summary>
        [Option('o', "output", Required = false, HelpText = "Output file (or folder with --all and --test).")]
        public string OutputPath { get; set; }

        [Option('u', "workshop", Required = false, HelpText = "Builds for the SCS Workshop Uploader (output is a folder).")]
        public bool ScsWorkshopUploader { get; set; }

        [Option('a', "all", Required = false, HelpText = "Builds every project file of the input folder.")]
        public bool AllProjects { get; set; }

        /// <summary>
        /// Read only with --all; when absent, Filesystem.DefaultInputDirectory is used.
        /// </summary>
        [Option('i', "input", Required = false, HelpText = "Input folder for --all.")]
        public string InputPath { get; set; }

        [Option('t', "test", Required = false, HelpText = "Builds every built-in template with mock values.")]
        public bool TemplateTests { get; set; }
    }

    /// <summary>
    /// Class for handling build options.
    /// </summary>
    public class BuildOptionsHandler
    {
        /// <summary>
        /// Parses the build options; a failing build throws, so the program exits with an error code.
        /// </summary>
        /// <param name="opts">The build options.</param>
        public static void ParseOptions(BuildOptions opts)
        {
            // The flags are checked in the order --test, --all, --file, so when several are given
            // only the first one found runs; e.g. --all together with --file builds the whole
            // folder and ignores the file.
            if (opts.TemplateTests)
            {
                Build.ModTemplateTests(opts.OutputPath ?? Filesystem.DefaultModBuildDirectory, opts.ScsWorkshopUploader);
            }
            else if (opts.AllProjects)
            {
                Build.AllProjectsInFolder(opts.InputPath ?? Filesystem.DefaultInputDirectory, opts.OutputPath ?? Filesystem.DefaultOutputDirectory, opts.ScsWorkshopUploader);
            }
            else if (!string.IsNullOrWhiteSpace(opts.FilePath))
            {
                // OutputPath goes through as given, null included, and the workshop flag applies
                // to this one file.
                Build.BuildProjectFile(opts.FilePath, opts.OutputPath, opts.ScsWorkshopUploader);
            }
            else
            {
                // With nothing to build, the handler only writes a hint and returns without
                // throwing.
                Output.Write("Build: Specify --file, --all or --test.", "build");
            }
        }
    }

    /// <summary>
    /// Class for handling license options.
    /// </summary>
    [Verb("license", false, HelpText = "Shows the licence state, or requests activation for an e-mail address.")]
    public class LicenseOptions : GlobalOptions
    {
        /// <summary>
        /// Optional; without it the verb only reports the current state.
        /// </summary>
        [Option('a', "activate", Required = false, HelpText = "E-mail address to activate.")]
        public string Email { get; set; }
    }

    /// <summary>
    /// Class for handling license options.
    /// </summary>
    public class LicenseOptionsHandler
    {
        /// <summary>
        /// Shows the licence state and, when asked, requests activation; only a verified answer
        /// updates the activation file.
        /// </summary>
        /// <param name="opts">The license options.</param>
        public static void ParseOptions(LicenseOptions opts)
        {
            // Passing AllowExpired lets a token that is past its expiry still come back and be
            // shown with its email and date; a null result is reported as not activated.
            var data = ActivationManager.ReadActivationToken(Filesystem.ActivationFile, ActivationManager.TokenReadingPolicy.AllowExpired);
            if (data == null)
            {
                Output.Write("License: Not activated.", "license");
            }
            else
            {
                // Valid picks between "Activated" and "Not valid"; the expiry is printed with the
                // current culture's short date pattern ("d").
                Output.Write($"License: {(data.Valid ? "Activated" : "Not valid")} - {data.Email}, expires {data.Expiry:d}", "license");
            }

            // The state line is always printed first, and only a non-blank --activate value goes
            // on to the server request.
            if (string.IsNullOrWhiteSpace(opts.Email))
            {
                return;
            }

            Output.Write("License: Requesting activation for " + opts.Email, "license");
            // The call blocks until the answer arrives; the response may be null, and every use
            // below guards it with ?.
            var response = Ms2Activation.Activate(opts.Email);
            // Any status but Verified, or no response at all, leaves the activation file
            // untouched.
            if (response?.Status == ActivationStatus.Verified)
            {
                // The stored data holds only the requested email; everything else comes from the
                // verified response.
                ActivationManager.UpdateActivationToken(Filesystem.ActivationFile, new ActivationManager.ActivationData { Email = opts.Email }, response);
                Output.Write("License: Activated until " + response.Expiry.ToString("d"), "license");
            }
            else
            {
                // Shows the status name, or "no answer" when the response was null.
                Output.Write("License: Activation refused (" + (response?.Status.ToString() ?? "no answer") + ").", "license");
            }
        }
    }

    /// <summary>
    /// Class for handling PMD options.
    /// </summary>
    [Verb("pmd", false, HelpText = "Explore and edit PMD model descriptor files.")]
    public class PmdOptions : GlobalOptions
    {
        /// <summary>
        /// Required, so the parser refuses the verb without -f before any handler runs.
        /// </summary>
        [Option('f', "file", Required = true, HelpText = "Path to the PMD file.")]
        public string FilePath { get; set; }

        [Option("info", Required = false, HelpText = "Show PMD file header information.")]
        public bool ShowInfo { get; set; }

        [Option("list-looks", Required = false, HelpText = "List all looks.")]
        public bool ListLooks { get; set; }

        [Option("list-variants", Required = false, HelpText = "List all variants.")]
        public bool ListVariants { get; set; }

        [Option("list-materials", Required = false, HelpText = "List all material paths.")]
        public bool ListMaterials { get; set; }

        [Option("add-look", Required = false, HelpText = "Adds a look with this name (the .pmc beside it follows).")]
        public string AddLook { get; set; }

        /// <summary>
        /// Nullable, so that leaving the option out means no removal while 0 still names the first
        /// look.
        /// </summary>
        [Option("remove-look", Required = false, HelpText = "Removes the look at this index (the .pmc beside it follows).")]
        public int? RemoveLook { get; set; }

        [Option("clean-looks", Required = false, HelpText = "Keeps only the first look (the .pmc beside it follows).")]
        public bool CleanLooks { get; set; }
    }

    /// <summary>
    /// Class for handling PMC options.
    /// </summary>
    [Verb("pmc", false, HelpText = "Explore and edit PMC collision files.")]
    public class PmcOptions : GlobalOptions
    {
        [Option('f', "file", Required = true, HelpText = "Path to the PMC file.")]
        public string FilePath { get; set; }

        [Option("info", Required = false, HelpText = "Show PMC file header information.")]
        public bool ShowInfo { get; set; }

        [Option("list-looks", Required = false, HelpText = "List all looks.")]
        public bool ListLooks { get; set; }

        [Option("list-variants", Required = false, HelpText = "List all variants.")]
        public bool ListVariants { get; set; }

        [Option("add-look", Required = false, HelpText = "Adds a look with this name.")]
        public string AddLook { get; set; }

        [Option("remove-look", Required = false, HelpText = "Removes the look at this index.")]
        public int? RemoveLook { get; set; }

        [Option("clean-looks", Required = false, HelpText = "Keeps only the first look.")]
        public bool CleanLooks { get; set; }
    }

    /// <summary>
    /// Class for handling PMC options.
    /// </summary>
    public class PmcOptionsHandler
    {
        /// <summary>
        /// Lists and edits the looks of a collision file the same way the pmd verb does, one material
        /// block per look; the file is saved once after all edits.
        /// </summary>
        /// <param name="opts">The PMC options.</param>
        public static void ParseOptions(PmcOptions opts)
        {
            // A missing file ends the verb with a message before the Pmc constructor is reached.
            if (!File.Exists(opts.FilePath))
            {
                Output.Write("PMC: File not found: " + opts.FilePath, "pmc");
                return;
            }
            // Any failure in loading, editing or saving is reported as one message line and the
            // handler returns normally, unlike the build verb.
            try
            {
                var pmc = new ModsStudio2Library.Files.ScsMod.Pmc(opts.FilePath);
                // Set by each edit that changes the object, so the file is written at most once,
                // however many edits were asked for.
                bool modified = false;
                // Listing runs before any edit, so --info and the list options show the file as it
                // was loaded.
                if (opts.ShowInfo)
                {
                    Output.Write("PMC File: " + opts.FilePath, "pmc");
                    Output.Write($"  ID: {pmc.Header.Id}", "pmc");
                    Output.Write($"  Looks: {pmc.Header.NoLooks}", "pmc");
                    Output.Write($"  Variants: {pmc.Header.NoVariants}", "pmc");
                    Output.Write($"  Materials: {pmc.Header.NoMaterials}", "pmc");
                    Output.Write($"  Parts: {pmc.Header.NoParts}", "pmc");
                }
                if (opts.ListLooks)
                {
                    Output.Write($"Looks ({pmc.Looks.Count}):", "pmc");
                    for (int i = 0; i < pmc.Looks.Count; i++)
                    {
                        Output.Write($"  [{i}] {pmc.Looks[i].Name}", "pmc");
                    }
                }
                if (opts.ListVariants)
                {
                    Output.Write($"Variants ({pmc.Variants.Count}):", "pmc");
                    for (int i = 0; i < pmc.Variants.Count; i++)
                    {
                        Output.Write($"  [{i}] {pmc.Variants[i].Name}", "pmc");
                    }
                }
                // Edits always run in the order add, remove, clean, whatever the order of the
                // options on the command line.
                if (!string.IsNullOrWhiteSpace(opts.AddLook))
                {
                    pmc.AddLook(opts.AddLook);
                    Output.Write("Added look: " + opts.AddLook, "pmc");
                    modified = true;
                }
                if (opts.RemoveLook.HasValue)
                {
                    int idx = opts.RemoveLook.Value;
                    // The range check and Count > 1 keep at least one look in the file; e.g. with
                    // two looks, index 1 is removed, but with one look, index 0 is refused.
                    if (idx >= 0 && idx < pmc.Looks.Count && pmc.Looks.Count > 1)
                    {
                        // Materials are treated as one block of NoMaterials entries per look,
                        // stored look after look, so look i owns entries i*m to i*m+m-1; e.g. m =
                        // 3 and idx = 2 removes entries 6, 7 and 8.
                        int m = (int)pmc.Header.NoMaterials;
                        pmc.Looks.RemoveAt(idx);
                        // Keeps the header count in step with the Looks list that gets saved.
                        pmc.Header.NoLooks--;
                        // The block is removed only when it lies wholly inside the list; with m =
                        // 0 or too few materials, the look goes but the materials stay as they
                        // are.
                        if (m > 0 && idx * m + m <= pmc.Materials.Count)
                        {
                            pmc.Materials.RemoveRange(idx * m, m);
                        }
                        Output.Write($"Removed look at index {idx}.", "pmc");
                        modified = true;
                    }
                    else
                    {
                        Output.Write($"Cannot remove look at index {idx}. Invalid index or last look.", "pmc");
                    }
                }
                if (opts.CleanLooks)
                {
                    if (pmc.Looks.Count > 1)
                    {
                        pmc.Looks = pmc.Looks.GetRange(0, 1);
                        // The first NoMaterials entries are the block of look 0; e.g. 3 looks of 4
                        // materials each keep entries 0 to 3 out of 12. If the list is shorter,
                        // GetRange throws and the catch below reports it.
                        pmc.Materials = pmc.Materials.GetRange(0, (int)pmc.Header.NoMaterials);
                        pmc.Header.NoLooks = 1;
                        Output.Write("Cleaned looks - kept only the first look.", "pmc");
                        modified = true;
                    }
                    else
                    {
                        Output.Write("Only one look present, nothing to clean.", "pmc");
                    }
                }
                if (modified)
                {
                    // Overwrites the input file in place.
                    pmc.SaveFile(opts.FilePath);
                    Output.Write("Saved: " + opts.FilePath, "pmc");
                }
                // When nothing was asked for, a short summary and a hint are printed;
                // --remove-look or --clean-looks still count as asked for even when they changed
                // nothing, and suppress it.
                if (!opts.ShowInfo && !opts.ListLooks && !opts.ListVariants && !modified && !opts.RemoveLook.HasValue && !opts.CleanLooks)
                {
                    Output.Write("PMC File: " + opts.FilePath, "pmc");
                    Output.Write($"  Looks: {pmc.Header.NoLooks}, Variants: {pmc.Header.NoVariants}, Materials: {pmc.Header.NoMaterials}", "pmc");
                    Output.Write("Use --info, --list-looks, --list-variants for details.", "pmc");
                }
            }
            catch (Exception ex)
            {
                // Only the message is printed: no stack trace, and since Output.WriteException is
                // not used, the error log file gets nothing.
                Output.Write("PMC Error: " + ex.Message, "pmc");
            }
        }
    }
}
