/*
 * Runs the ModsStudio2Core console program as a separate dotnet process and checks its exit code,
 * its combined output and the files it leaves in a per-test temporary directory. Each test first
 * builds its inputs inside that directory with the helpers: PNG images, a saved project XML, or
 * model files. It then calls Run with command-line arguments, or with commands fed through
 * standard input. Run points HOME and the Documents folder into the directory, so error files and
 * licence data land there, and points the API base at a given server or at a fixed loopback
 * address.
 */
using System.Diagnostics;
using System.Drawing;
using System.IO.Compression;
using System.Net;
using System.Net.Sockets;
using LicenceServer;
using ModsStudio2.Tests.Library;
using ModsStudio2Library.Files.ScsMod;
using ModsStudio2Library.Models;
using ModsStudio2Library.Models.ScsMod;
using ModsStudio2Library.Models.ScsMod.Data;
using ModsStudio2Library.Models.ScsMod.Templates;
using ModsStudio2Library.Models.ScsMod.Variables;
using ModsStudio2Library.Models.Variables;
using ModsStudio2Library.Utils.Extensions;

namespace ModsStudio2.Tests.Core;

/// <summary>
/// The console program run as the editor runs it: a process with arguments (or typed commands),
/// judged by its exit code, its output and the files it writes.
/// </summary>
public class CoreProgramTests : IDisposable
{
    /// <summary>
    /// xUnit creates a new instance for every test, so each test gets its own fresh directory.
    /// </summary>
    private readonly String _dir = Directory.CreateTempSubdirectory("ms2-core-").FullName;

    /// <summary>
    /// The delete is recursive, so everything a test wrote is removed with the directory.
    /// </summary>
    public void Dispose() => Directory.Delete(_dir, true);

    private String P(String name) => Path.Combine(_dir, name);

    /// <summary>
    /// Stdin is written and then closed, so a program reading commands sees end of input instead of
    /// waiting forever. Stderr is read asynchronously while stdout is read to the end, so a full
    /// stderr pipe cannot block the child.
    /// </summary>
    private (Int32 exit, String output) Run(String arguments, String input = null, String apiBase = null)
    {
        var start = new ProcessStartInfo("dotnet", $"\"{Path.Combine(AppContext.BaseDirectory, "ModsStudio2Core.dll")}\" {arguments}")
        {
            RedirectStandardOutput = true,
            RedirectStandardError = true,
            RedirectStandardInput = true,
            UseShellExecute = false,
        };
        start.Environment["HOME"] = _dir;
        start.Environment["XDG_DOCUMENTS_DIR"] = P("docs");
        // Without an apiBase argument the program is sent to a fixed loopback address, so its
        // network calls stay on this machine.
        start.Environment["CALNEDEX_API_BASE"] = apiBase ?? "http://127.0.0.1:9/api/";
        using var process = Process.Start(start)!;
        process.StandardInput.Write(input ?? "");
        process.StandardInput.Close();
        var error = process.StandardError.ReadToEndAsync();
        var output = process.StandardOutput.ReadToEnd();
        // Fails the test if the process is still running after 60 seconds. Without this wait,
        // reading ExitCode below would throw.
        Assert.True(process.WaitForExit(60000));
        // The result is stdout followed by stderr as two blocks, not interleaved, so assertions
        // only check that text is present.
        return (process.ExitCode, output + error.Result);
    }

    /// <summary>
    /// Writes a 64 by 64 image filled with one colour and returns its full path.
    /// </summary>
    private String Png(String name, Color color)
    {
        using var bitmap = new Bitmap(64, 64);
        using (var graphics = Graphics.FromImage(bitmap)) graphics.Clear(color);
        bitmap.Save(P(name), System.Drawing.Imaging.ImageFormat.Png);
        return P(name);
    }

    /// <summary>
    /// Always writes project.xml, so a second call in the same test overwrites the first project.
    /// </summary>
    private String SaveProject(params Template[] templates)
    {
        var project = ScsProject.DefaultAts();
        project.ScsModManifest.Variables.SetValue("ModName", "Boards");
        project.ModTemplates.AddRange(templates);
        project.Save(P("project.xml"));
        return P("project.xml");
    }

    /// <summary>
    /// First throws if the default billboard has no predefined model with the value colorado. Each
    /// image path becomes one skin variable.
    /// </summary>
    private Template Billboard(params String[] images)
    {
        var billboard = ModsStudio2Library.Models.ScsMod.Templates.Billboard.DefaultAts().Duplicate();
        var model = (ListItemVariable)billboard.Variables.FindVariable("BillboardModel");
        model.SetValue(model.PredefinedValues.First(p => p.Value == "colorado"));
        billboard.Variables.SetValue("BillboardSkins", images.Select(i => new ScsImageSourceVariable { Value = i }).ToArray());
        return billboard;
    }

    [Fact]
    public void Build_PacksTheProjectWithConvertedImages()
    {
        var project = SaveProject(Billboard(Png("red.png", Color.Red), Png("blue.png", Color.Blue)));

        var (exit, output) = Run($"build -f \"{project}\" -o \"{P("out/mod.zip")}\"");

        Assert.True(exit == 0, output);
        using var zip = ZipFile.OpenRead(P("out/mod.zip"));
        var names = zip.Entries.Select(e => e.FullName).ToList();
        Assert.Contains("manifest.sii", names);
        Assert.Contains("model/advert/billboard/co_billboard_01.tobj", names);
        // The entry must begin with the four-byte DDS magic, which shows the PNG input was
        // converted rather than copied.
        using var dds = new BinaryReader(zip.GetEntry("model/advert/billboard/co_billboard_02.dds")!.Open());
        Assert.Equal("DDS ", new String(dds.ReadChars(4)));
    }

    [Fact]
    public void Build_All_PacksEachProjectIntoTheOutputFolder()
    {
        SaveProject(Billboard(Png("red.png", Color.Red)));

        // The input folder also holds red.png, yet exactly one archive is expected, so only the
        // project file is packed.
        var (exit, output) = Run($"build --all -i \"{_dir}\" -o \"{P("out")}\"");

        Assert.True(exit == 0, output);
        using var zip = ZipFile.OpenRead(Assert.Single(Directory.GetFiles(P("out"))));
        Assert.Contains("manifest.sii", zip.Entries.Select(e => e.FullName));
    }

    [Fact]
    public void Build_FailsWithAnErrorCode_ForANonProjectAndAFailingBuild()
    {
        // This is well-formed XML but not a project, so the build must fail before it packs
        // anything.
        File.WriteAllText(P("notes.xml"), "<Notes />");
        var skin = TrailerSkin.DefaultAts().Duplicate();
        // The trailer skin gets only an internal name, and its build is expected to fail.
        skin.Variables.SetValue("InternalName", "ms2_red");

        var (notProject, _) = Run($"build -f \"{P("notes.xml")}\" -o \"{P("a.zip")}\"");
        var (failing, output) = Run($"build -f \"{SaveProject(skin)}\" -o \"{P("b.zip")}\"");

        Assert.NotEqual(0, notProject);
        Assert.NotEqual(0, failing);
        Assert.Contains("Mod template: Trailer Skin", output);
        // The error text is also written to ErrorFile.txt under the Documents folder that Run
        // redirects into the temp directory.
        Assert.Contains("Mod template: Trailer Skin", File.ReadAllText(Path.Combine(P("docs"), "Mods Studio 2", "ErrorFile.txt")));
        Assert.False(File.Exists(P("b.zip")));
    }

    [Fact]
    public void Write_All_LaysOutWhatTheEditorReadsBack()
    {
        var (exit, _) = Run($"write --all -o \"{P("w")}\"");

        Assert.Equal(0, exit);
        Assert.Equal(["American Truck Simulator", "Euro Truck Simulator 2"], Project.LoadAvailableModProjects(P("w/Data/ModProjects")).Select(p => p.ProjectName).Order());
        var ats = Project.LoadAvailableModProjects(P("w/Data/ModProjects")).First(p => p.ProjectName.StartsWith("American"));
        var templates = ats.LoadAvailableModTemplates(P("w") + "/", true);
        // The ATS project must offer exactly 10 templates, and no template may repeat a variable
        // name.
        Assert.Equal(10, templates.Count);
        Assert.All(templates, t => Assert.Equal(t.Variables.Count, t.Variables.DistinctBy(v => v.Name).Count()));
        var states = File.ReadAllText(P("w/Data/ModData/SCS/Lists/states-ats.xml")).XmlDeserialize<ScsAtsStateList>();
        Assert.Equal(ScsAtsStateList.Default().Select(s => s.Name), states.Select(s => s.Name));
        Assert.NotEmpty(Directory.GetFiles(P("w/Data/ModData/SCS/Companies/ETS2"), "*.xml"));
        var truck = File.ReadAllText(Directory.GetFiles(P("w/Data/ModData/SCS/Vehicles/ATS/Trucks"))[0]).XmlDeserialize<Variable>();
        Assert.IsType<ScsVehicleVariable>(truck);
    }

    [Fact]
    public void BuildTest_BuildsEveryBuiltInTemplate()
    {
        // The templates read their data from beside the program, where their definitions are written too.
        Run($"write --all -o \"{AppContext.BaseDirectory}\"");

        // No output path is given here; the test mode only reports on each template.
        var (exit, output) = Run("build --test");

        Assert.Equal(0, exit);
        Assert.DoesNotContain("[CRITICAL]", output);
        // Splitting on a marker gives one more piece than the marker occurs. For example, two
        // templates that both pass give three pieces on each side, so both counts are 2.
        Assert.Equal(output.Split("Testing template:").Length - 1, output.Split("Build: OK").Length - 1);
    }

    [Fact]
    public void Pmd_LookEdits_KeepTheMaterialBlocksAndSyncThePmc()
    {
        // The model starts with one look and two material paths. The collision file matches it,
        // with its header counts set by hand.
        var pmd = new Pmd();
        pmd.Header.Id = 4;
        pmd.AddLook("default");
        pmd.Materials.MatPaths.AddRange(["/a.mat", "/b.mat"]);
        pmd.SaveFile(P("m.pmd"));
        var pmc = new Pmc();
        pmc.Header.Id = 6;
        pmc.Looks.Add(new Pmc.PMCLook { Name = "default", EncodedName = "default".EncodeCRC() });
        pmc.Header.NoLooks = 1;
        pmc.Materials.AddRange([7u, 9u]);
        pmc.Header.NoMaterials = 2;
        pmc.SaveFile(P("m.pmc"));

        // After adding red and blue the looks are default, red, blue. Removing index 1 leaves
        // default and blue, and index 5 is out of range.
        Run($"pmd -f \"{P("m.pmd")}\" --add-look red");
        Run($"pmd -f \"{P("m.pmd")}\" --add-look blue");
        Run($"pmd -f \"{P("m.pmd")}\" --remove-look 1");
        var (_, badIndex) = Run($"pmd -f \"{P("m.pmd")}\" --remove-look 5");

        Assert.Contains("Cannot remove look at index 5", badIndex);
        Assert.Equal(["default", "blue"], new Pmd(P("m.pmd")).Looks.Select(l => l.Name));
        // There are two paths per look, and two looks remain, so the model holds 4 paths. The
        // collision materials repeat 7 and 9 once per look in the same way.
        Assert.Equal(4, new Pmd(P("m.pmd")).Materials.MatPaths.Count);
        Assert.Equal(["default", "blue"], new Pmc(P("m.pmc")).Looks.Select(l => l.Name));
        Assert.Equal([7u, 9u, 7u, 9u], new Pmc(P("m.pmc")).Materials);

        // Cleaning the looks keeps only default. Removing index 0 is then refused because it is
        // the last look, and the listing still shows it.
        Run($"pmd -f \"{P("m.pmd")}\" --clean-looks");
        var (_, lastLook) = Run($"pmc -f \"{P("m.pmc")}\" --remove-look 0 --list-looks");

        Assert.Equal(["default"], new Pmd(P("m.pmd")).Looks.Select(l => l.Name));
        Assert.Equal([7u, 9u], new Pmc(P("m.pmc")).Materials);
        Assert.Contains("Cannot remove look at index 0", lastLook);
        Assert.Contains("[0] default", lastLook);
    }

    [Fact]
    public void Pmc_AddAndCleanLooks()
    {
        var pmc = new Pmc();
        pmc.Header.Id = 6;
        pmc.Looks.Add(new Pmc.PMCLook { Name = "default", EncodedName = "default".EncodeCRC() });
        pmc.Header.NoLooks = 1;
        pmc.Materials.Add(3u);
        pmc.Header.NoMaterials = 1;
        pmc.SaveFile(P("c.pmc"));

        var (_, added) = Run($"pmc -f \"{P("c.pmc")}\" --add-look snow --info");
        Assert.Contains("Looks: 1", added);
        Assert.Equal(["default", "snow"], new Pmc(P("c.pmc")).Looks.Select(l => l.Name));

        Run($"pmc -f \"{P("c.pmc")}\" --clean-looks");
        Assert.Equal(["default"], new Pmc(P("c.pmc")).Looks.Select(l => l.Name));
    }

    [Fact]
    public void Pmg_ListsPartsModelsAndDummies()
    {
        // The model file comes from the PmgTests helper, and the expected part, model and dummy
        // names below are taken from what it writes.
        var file = PmgTests.WritePmg(0x15);

        var (exit, output) = Run($"pmg -f \"{file}\" --info --list-parts --list-models --list-dummies --list-bones");

        Assert.Equal(0, exit);
        Assert.Contains("Parts: 2", output);
        Assert.Contains("[1] cab (Models: 1, Dummies: 1)", output);
        Assert.Contains("[2] Vertices: 5, Faces: 3", output);
        Assert.Contains("[0] door", output);
        Assert.Contains("[1] arm_l", output);
    }

    [Fact]
    public void License_IsNotActivated_AndActivationIsRefused()
    {
        // Binding port 0 makes the OS pick a free port. The listener is stopped again so the
        // licence server can take that port.
        var probe = new TcpListener(IPAddress.Loopback, 0);
        probe.Start();
        var port = ((IPEndPoint)probe.LocalEndpoint).Port;
        probe.Stop();
        using var server = new LicenceApiServer(port);

        // A refused activation still exits with 0, and no UserData.m2b licence file may be
        // written.
        var (exit, output) = Run("license -a someone@example.org", apiBase: server.BaseAddress);

        Assert.Equal(0, exit);
        Assert.Contains("License: Not activated.", output);
        Assert.Contains("Activation refused", output);
        Assert.False(File.Exists(Path.Combine(P("docs"), "Mods Studio 2", "UserData.m2b")));
    }

    [Theory]
    [InlineData("", "build -f none.xml\nbuild -f none.xml\nwrite -t scsproject -o w1\nexit\n", 0)]
    [InlineData("frobnicate", "", 0)]
    public void Prompt_QuitAndUnknownVerbs(String arguments, String input, Int32 expectedExit)
    {
        // The w1 placeholder in the typed commands is replaced with a path inside the temp
        // directory.
        var (exit, output) = Run(arguments, input.Replace("w1", P("w1")));

        Assert.Equal(expectedExit, exit);
        if (input.Length > 0) Assert.True(File.Exists(P("w1/Data/ModProjects/ATS.xml")), output);
        if (arguments == "frobnicate") Assert.Contains("Unknown arguments", output);
    }
}
