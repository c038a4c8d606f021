/*
 * Round-trips the library's model and texture files through a temporary folder. A PMD and a PMC
 * are saved, reloaded, given another look and saved again, and a TOBJ is created from a template
 * and loaded. A MAT text file is also parsed for its textures. Each check reads a fresh object
 * from disk, so it covers what the writer stored, not the object in memory.
 */
using ModsStudio2Library.Files.ScsMod;

namespace ModsStudio2.Tests.Library;

/// <summary>
/// PMD, PMC and TOBJ files written by the library, read back, edited and saved again.
/// </summary>
public class ScsModelFileTests : IDisposable
{
    /// <summary>
    /// xUnit builds a new instance per test, so each test writes into its own folder, which Dispose
    /// deletes.
    /// </summary>
    private readonly string _dir = Directory.CreateTempSubdirectory("ms2-lib-").FullName;

    public void Dispose() => Directory.Delete(_dir, true);

    [Fact]
    public void Pmd_AddLook_SavesTheTokenAndReadsBack()
    {
        var path = Path.Combine(_dir, "model.pmd");
        var pmd = new Pmd();
        pmd.Header.Id = 4;
        pmd.AddLook("default");
        pmd.Materials.MatPaths.AddRange(["/vehicle/a.mat", "/vehicle/b.mat"]);
        pmd.SaveFile(path);

        var read = new Pmd(path);
        read.AddLook("light0");
        // For a PMD, AddLook leaves the material paths alone, so the test appends a copy of the
        // first look's two paths itself. NoMaterials stays 2 while four paths are stored: one set
        // per look.
        read.Materials.MatPaths.AddRange(read.Materials.MatPaths.GetRange(0, 2));
        read.SaveFile(path);

        var again = new Pmd(path);
        Assert.Equal(["default", "light0"], again.Looks.Select(l => l.Name));
        Assert.Equal(2u, again.Header.NoMaterials);
        Assert.Equal(["/vehicle/a.mat", "/vehicle/b.mat", "/vehicle/a.mat", "/vehicle/b.mat"], again.Materials.MatPaths);
    }

    [Fact]
    public void Pmd_NewModelSavedWithDefaultHeader_LoadsBack()
    {
        var path = Path.Combine(_dir, "new.pmd");
        var pmd = new Pmd();
        pmd.AddLook("default");
        pmd.Materials.MatPaths.Add("/vehicle/a.mat");
        pmd.SaveFile(path);

        var read = new Pmd(path);
        // Id was never set, yet it reads back as 4.
        Assert.Equal(4u, read.Header.Id);
        Assert.Equal(["default"], read.Looks.Select(l => l.Name));
        Assert.Equal(["/vehicle/a.mat"], read.Materials.MatPaths);
    }

    [Fact]
    public void Pmc_AddLook_CopiesTheFirstLooksMaterials()
    {
        var path = Path.Combine(_dir, "model.pmc");
        var pmc = new Pmc();
        pmc.Header.Id = 6;
        // The encoded name is the token of "default". Counts are set by hand because items are
        // added to the lists directly.
        pmc.Looks.Add(new Pmc.PMCLook { Name = "default", EncodedName = 0x1573C3E700 });
        pmc.Header.NoLooks = 1;
        pmc.Materials.AddRange([7u, 9u]);
        pmc.Header.NoMaterials = 2;
        pmc.DefsBody.AddRange([1, 2, 3]);
        pmc.SaveFile(path);

        var read = new Pmc(path);
        // Unlike the PMD case, Pmc.AddLook copies the first look's materials itself, so [7, 9]
        // becomes [7, 9, 7, 9] while DefsBody is kept unchanged.
        read.AddLook("head_lights");
        read.SaveFile(path);

        var again = new Pmc(path);
        Assert.Equal(["default", "head_lights"], again.Looks.Select(l => l.Name));
        Assert.Equal([7u, 9u, 7u, 9u], again.Materials);
        Assert.Equal([1, 2, 3], again.DefsBody);
    }

    [Fact]
    public void Tobj_SaveAndLoad_KeepsHeaderAndTexturePath()
    {
        var path = Path.Combine(_dir, "skin.tobj");
        CTobjTemplate.Create(TOBJType.TruckSkin).Save(path, "/vehicle/truck/skin.dds");

        // The file is a 48-byte header plus the 23 characters of "/vehicle/truck/skin.dds", with
        // nothing after it. PathLen records the same 23.
        Assert.Equal(48 + 23, new FileInfo(path).Length);
        var tobj = TobjFile.Load(path);
        Assert.Equal("/vehicle/truck/skin.dds", tobj.TexturePath);
        Assert.Equal(0x70B10A01u, tobj.Header.Version);
        Assert.Equal(2, tobj.Header.Bias);
        Assert.Equal(TOBJWrapMode.Repeat, tobj.Header.WrapModeU);
        Assert.Equal(23u, tobj.Header.PathLen);
    }

    [Fact]
    public void Mat_ReadsItsTextures()
    {
        var path = Path.Combine(_dir, "skin.mat");
        // Only the value of the texture line is expected in Textures; texture_name is not.
        File.WriteAllText(path, "material : \"eut2.dif\" {\n\ttexture : \"skin.tobj\"\n\ttexture_name : \"texture_base\"\n}\n");
        var mat = new Mat(path);

        Assert.Equal(["skin.tobj"], mat.Textures);
    }
}
