/*
 * Tests the project round trip through a saved file, the zip archive that Build writes, and how
 * templates are named and updated. Every test gets its own temporary folder, created when the test
 * class is constructed and removed in Dispose, so output from one test never reaches another.
 * NewBillboard and NewTrailerSkin give templates with known values. Env gives the environment list
 * that Build reads; its OutputPath says where the archive goes.
 */
using System.IO.Compression;
using ModsStudio2Library.Logic.Actions;
using ModsStudio2Library.Models;
using ModsStudio2Library.Models.ScsMod;
using ModsStudio2Library.Models.ScsMod.Templates;
using ModsStudio2Library.Models.ScsMod.Variables;
using ModsStudio2Library.Models.Variables;

namespace ModsStudio2.Tests.Framework;

public class ProjectTests : IDisposable
{
    /// <summary>
    /// xUnit makes a new instance for each test, so each test has a fresh folder, and Dispose
    /// deletes it recursively together with any build output.
    /// </summary>
    private readonly String _dir = Directory.CreateTempSubdirectory("ms2-project-").FullName;

    public void Dispose() => Directory.Delete(_dir, true);

    private String P(String name) => Path.Combine(_dir, name);

    /// <summary>
    /// The colorado entry is chosen by its Value, so First throws if the model list lacks it; each
    /// image path becomes one ScsImageSourceVariable in BillboardSkins, kept in the given order,
    /// which the round-trip test checks.
    /// </summary>
    private Template NewBillboard(params String[] images)
    {
        var billboard = Billboard.DefaultAts().Duplicate();
        var model = (ListItemVariable)billboard.Variables.FindVariable("BillboardModel");
        model.SetValue(model.PredefinedValues.First(p => p.Value == "colorado"));
        billboard.Variables.SetValue("BillboardSkins", images.Select(i => new ScsImageSourceVariable { Value = i }).ToArray());
        return billboard;
    }

    private static Template NewTrailerSkin()
    {
        var skin = TrailerSkin.DefaultAts().Duplicate();
        skin.Variables.SetValue("InternalName", "ms2_red");
        skin.Variables.SetValue("SkinName", "Red skin");
        skin.Variables.SetValue("SkinPrice", 1500);
        skin.Variables.SetValue("Trailer", new ScsVehicleVariable { InternalName = "scs.box" });
        return skin;
    }

    /// <summary>
    /// The build and image folders end in a separator because token expansion joins text straight
    /// on, as VariableFrameworkTests shows with {{Env.TempModBuildDirectory}}def giving
    /// /tmp/build/def. The app folder is never created, which is why the trailer skin's CopyFile
    /// fails in the build-failure test.
    /// </summary>
    private VariableList Env(String outputPath) =>
    [
        new StringVariable { Group = "Enviroment", Name = "ApplicationDirectory", Value = P("app") },
        new StringVariable { Group = "Enviroment", Name = "TempModBuildDirectory", Value = P("build") + Path.DirectorySeparatorChar },
        new StringVariable { Group = "Enviroment", Name = "TempImageDirectory", Value = P("images") + Path.DirectorySeparatorChar },
        new StringVariable { Group = "Enviroment", Name = "OutputPath", Value = outputPath },
        new BooleanVariable { Group = "Enviroment", Name = "SCSWorkshopUploader", Value = false },
        new BooleanVariable { Group = "Enviroment", Name = "ActivationValid", Value = false }
    ];

    [Fact]
    public void SavedProjectLoadsWithItsTemplatesAndValues()
    {
        var project = ScsProject.DefaultAts();
        project.ScsModManifest.Variables.SetValue("ModName", "Boards");
        project.ModTemplates.Add(NewBillboard(P("a.dds"), P("b.dds")));
        project.ModTemplates.Add(NewTrailerSkin());

        project.Save(P("project.ms2"));
        var loaded = (ScsProject)Project.Load(P("project.ms2"));

        Assert.Equal(["Billboard", "TrailerSkin"], loaded.ModTemplates.Select(t => t.GetType().Name));
        Assert.Equal("Boards", loaded.ScsModManifest.Variables.GetString("ModName"));
        var billboard = loaded.ModTemplates[0].Variables;
        Assert.Equal("colorado", billboard.GetString("BillboardModel"));
        // MaxCount is a child of the colorado list item, read through the dotted name, so this
        // passes only if the loaded value brings its child values with it.
        Assert.Equal("18", billboard.GetString("BillboardModel.MaxCount"));
        Assert.Equal([P("a.dds"), P("b.dds")], ((ScsImageSourceArrayVariable)billboard.FindVariable("BillboardSkins")).Value.Select(v => v.Value));
        var skin = loaded.ModTemplates[1].Variables;
        // GetString gives text for every type: the integer 1500 becomes "1500" and the vehicle
        // variable gives its InternalName.
        Assert.Equal(["ms2_red", "Red skin", "1500", "scs.box"], new[] { "InternalName", "SkinName", "SkinPrice", "Trailer" }.Select(skin.GetString));
        // Only the number of build actions is compared, not their contents.
        Assert.Equal(project.ModTemplates[1].BuildActions.Count, loaded.ModTemplates[1].BuildActions.Count);
    }

    [Theory]
    [InlineData("<GlobalOptions><AuthorName>x</AuthorName></GlobalOptions>")]
    [InlineData("DDS not xml")]
    public void LoadOfAFileThatIsNoProjectGivesNull(String content)
    {
        // Both a file with a different XML root and a file that is not XML at all must give null
        // rather than throw.
        File.WriteAllText(P("file.xml"), content);

        Assert.Null(Project.Load(P("file.xml")));
    }

    [Fact]
    public void BuildPacksTheFilesTheActionsWrite()
    {
        // Eight bytes: the "DDS " magic followed by 124 as a little-endian uint32, the size field
        // of a DDS header; the rest of the header is absent.
        File.WriteAllBytes(P("a.dds"), [.. "DDS "u8, 124, 0, 0, 0]);
        var project = ScsProject.DefaultAts();
        project.ScsModManifest.Variables.SetValue("ModName", "Boards");
        project.ModTemplates.Add(NewBillboard(P("a.dds"), P("a.dds")));

        // The out folder does not exist yet, so Build has to create it; the archive at OutputPath
        // is opened as a zip below.
        project.Build(Env(P("out/mod.scs")));

        using var zip = ZipFile.OpenRead(P("out/mod.scs"));
        var names = zip.Entries.Select(e => e.FullName).ToList();
        Assert.Contains("manifest.sii", names);
        // These paths come from the colorado model's build actions; the skin image appears under
        // them.
        Assert.Contains("model/advert/billboard/co_billboard_02.dds", names);
        Assert.Contains("model/advert/billboard/co_billboard_02.tobj", names);
        using var manifest = new StreamReader(zip.GetEntry("manifest.sii")!.Open());
        Assert.Contains("display_name: \"Boards\"", manifest.ReadToEnd());
    }

    [Fact]
    public void ConditionalActionWithOnlyFalseActionsDoesNothingWhenTheConditionHolds()
    {
        File.WriteAllBytes(P("a.dds"), [.. "DDS "u8, 124, 0, 0, 0]);
        var billboard = NewBillboard(P("a.dds"));
        // BillboardModel is colorado, so NotEmpty holds and the true branch runs; that branch has
        // no actions, so nothing may be written and the build must not fail for the lack of
        // TrueBuildActions.
        billboard.BuildActions = [.. billboard.BuildActions, new ConditionalAction
        {
            ExecuteIf = "BillboardModel",
            Comparison = ComparisonOperator.NotEmpty,
            FalseBuildActions = [new WriteTextFile { FileName = "empty.txt", TextLines = ["no model"] }]
        }];
        var project = ScsProject.DefaultAts();
        project.ModTemplates.Add(billboard);

        project.Build(Env(P("out/mod.scs")));

        using var zip = ZipFile.OpenRead(P("out/mod.scs"));
        Assert.DoesNotContain("empty.txt", zip.Entries.Select(e => e.FullName));
    }

    [Fact]
    public void FailingActionStopsTheBuildWithABuildExceptionNamingTemplateAndAction()
    {
        var project = ScsProject.DefaultAts();
        project.ModTemplates.Add(NewTrailerSkin());

        // The trailer skin's files are not in the application directory, so CopyFile fails.
        var ex = Assert.ThrowsAny<Exception>(() => project.Build(Env(P("out/mod.scs"))));

        // The exception is checked by its type name, so the test needs no reference to that type;
        // ThrowsAny also accepts subclasses. The message names the template by its display name
        // and the action by its full type name.
        Assert.Equal("BuildException", ex.GetType().Name);
        Assert.Contains("Mod template: Trailer Skin", ex.Message);
        Assert.Contains("Build action: ModsStudio2Library.Logic.Actions.CopyFile", ex.Message);
        // A failed build leaves no archive at OutputPath.
        Assert.False(File.Exists(P("out/mod.scs")));
    }

    [Theory]
    [InlineData(false, "Billboard colorado")]
    [InlineData(true, "colorado")]
    public void TemplateNameComesFromItsDisplayPattern(Boolean grouped, String expected)
    {
        // Grouped leaves out the template's type name: "Billboard colorado" becomes "colorado".
        // The billboard here has no skin images.
        Assert.Equal(expected, NewBillboard().GetTemplateName(grouped));
    }

    [Fact]
    public void UpdateTemplateTakesTheCurrentDefinitionAndKeepsTheSavedValues()
    {
        // The saved copy is made older than the definition: no build actions, no SkinUnlock
        // variable, and FlipColor disabled. After the update the actions and the missing variable
        // come from the definition, while the values and the IsEnabled flag of the saved copy
        // stay.
        var saved = (ScsTemplate)NewTrailerSkin();
        saved.BuildActions = [];
        saved.Variables.RemoveAll(v => v.Name == "SkinUnlock");
        saved.Variables.FindVariable("FlipColor").IsEnabled = false;

        saved.UpdateTemplate(TrailerSkin.DefaultAts());

        Assert.Equal(TrailerSkin.DefaultAts().BuildActions.Count, saved.BuildActions.Count);
        Assert.Equal("ms2_red", saved.Variables.GetString("InternalName"));
        Assert.True(saved.Variables.VariableExists("SkinUnlock"));
        Assert.False(saved.Variables.FindVariable("FlipColor").IsEnabled);
    }
}
