/*
 * Tests the readers that turn game definition files into variables. Each test writes its input
 * into a new random temporary folder, or a .scs file that is a zip, and checks the parsed values.
 * Cargo goes through three calls in order: GetCargoFiles finds the file, ReadScsCargoFile fills an
 * ScsEts2CargoVariable, and AddCompaniesToCargo adds the companies that take in and send out that
 * cargo. Company and vehicle reading are each checked with one file or archive.
 */
using System.IO.Compression;
using ModsStudio2Library.Files.ScsMod;
using ModsStudio2Library.Models.ScsMod.Variables;
using ModsStudio2Library.Models.Variables;
using ModsStudio2Library.Utils.ScsMod;

namespace ModsStudio2.Tests.Library;

public class DataExtractorTests
{
    /// <summary>
    /// Creates the missing parent folders and returns the full path of the written file.
    /// </summary>
    private static string Write(string root, string relativePath, string text)
    {
        var path = Path.Combine(root, relativePath);
        Directory.CreateDirectory(Path.GetDirectoryName(path));
        File.WriteAllText(path, text);
        return path;
    }

    [Fact]
    public void CargoIsReadWithTheCompaniesThatTakeAndSendIt()
    {
        var root = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
        // The raw string drops the indentation up to its closing quotes; the tabs inside the lines
        // stay.
        Write(root, "def/cargo/apples.sui", """
            cargo_data: cargo.apples
            {
            	name: "Apples"
            	fragility: 0.6
            	group[]: refrigerated
            	volume: 1
            	mass: 0.3
            	unit_reward_per_km: 0.00016
            	body_types[]: refrigerated
            	body_types[]: insulated
            	adr_class: 3
            	valuable: true
            }
            """);
        // A company is tied to the cargo by a file under def/company/<company>/in or out whose
        // cargo field names cargo.apples; the pears file names another cargo and must not count.
        Write(root, "def/company/tradeaux/out/apples.sii", "cargo_def : .apples { cargo: \"cargo.apples\" }");
        Write(root, "def/company/fattor/in/apples.sii", "cargo_def : .apples { cargo: \"cargo.apples\" }");
        Write(root, "def/company/fattor/out/pears.sii", "cargo_def : .pears { cargo: \"cargo.pears\" }");
        // tradeaux is in the known list, so CompaniesOut holds that very instance (Assert.Same);
        // fattor is not, yet it still appears in CompaniesIn with Value fattor.
        var known = new ListItemVariable { Value = "tradeaux", Text = "TradeAux", Group = "Food" };

        // Only the .sui file under def/cargo counts as a cargo file, not the company .sii files.
        var file = Assert.Single(DataExtractor.GetCargoFiles(root));
        var cargo = DataExtractor.ReadScsCargoFile(file, new ScsEts2CargoVariable());
        cargo = DataExtractor.AddCompaniesToCargo(file, cargo, [known]);

        var values = cargo.ChildVariables;
        Assert.Equal("apples", values.GetString("CargoInternalName"));
        Assert.Equal("Apples", values.GetString("CargoName"));
        // Values come back typed: mass as float 0.3f, the ADR class as int and valuable as bool.
        // CargoProbabilityCoef is 1 although the file has no line for it.
        Assert.Equal(0.3f, values.GetValue("CargoMass"));
        Assert.Equal(1f, values.GetValue("CargoProbabilityCoef"));
        Assert.Equal(3, values.GetValue("CargoAdrClass"));
        Assert.Equal(true, values.GetValue("CargoValuable"));
        Assert.Equal(["refrigerated", "insulated"], (string[])values.GetValue("CargoBodyTypes"));
        Assert.Same(known, Assert.Single((ListItemVariable[])values.GetValue("CargoCompaniesOut")));
        Assert.Equal("fattor", Assert.Single((ListItemVariable[])values.GetValue("CargoCompaniesIn")).Value);
    }

    [Fact]
    public void CompanyIsReadFromItsPermanentUnit()
    {
        var file = Write(Path.Combine(Path.GetTempPath(), Path.GetRandomFileName()), "def/company/aaa.sui", """
            company_permanent : company.permanent.aaa
            {
            	sort_name: "aa auto"
            	name: "AA - Auto di Alonso"
            }
            """);

        var company = DataExtractor.ReadCompanyFile(new FileInfo(file));

        // Value is the last part of the unit name company.permanent.aaa; Text comes from name, not
        // sort_name.
        Assert.Equal("aaa", company.Value);
        Assert.Equal("AA - Auto di Alonso", company.Text);
    }

    [Fact]
    public void VehiclesOfAModTakeTheManifestAuthor()
    {
        var mod = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + ".scs");
        using (var archive = ZipFile.Open(mod, ZipArchiveMode.Create))
        {
            void Add(string name, string text)
            {
                using var writer = new StreamWriter(archive.CreateEntry(name).Open());
                writer.Write(text);
            }

            Add("manifest.sii", "SiiNunit\n{\nmod_package : .mymod\n{\n\tdisplay_name: \"My mod\"\n\tauthor: \"Jane Modder\"\n}\n}\n");
            Add("def/vehicle/truck/jane.hauler/data.sii", "SiiNunit\n{\naccessory_truck_data : jane.hauler.data\n{\n\tinfo[]: \"@@brand_daf@@\"\n\tinfo[]: \"Hauler\"\n}\n}\n");
            // A folder entry, a name ending in "/" with no content, sits among the files and must
            // not stop the read.
            Add("def/vehicle/truck/jane.hauler/cabin/", "");
            Add("def/vehicle/truck/jane.hauler/cabin/day.sii", "SiiNunit\n{\naccessory_cabin_data : day.jane.hauler.cabin\n{\n\tname: \"Day Cab\"\n}\n}\n");
            Add("def/vehicle/truck/jane.hauler/accessory/bumper/lux.sii", "SiiNunit\n{\naccessory_addon_data : lux.jane.hauler.bumper\n{\n\tname: \"Chromed\"\n}\n}\n");
        }

        var truck = Assert.Single(Scs.ExtractVehiclesFromMod(mod));

        // The author comes from manifest.sii. The first info line, a token, comes out as DAF,
        // joined to the model name with "|".
        Assert.Equal("Jane Modder", truck.VehicleAuthor);
        Assert.Equal("jane.hauler", truck.InternalName);
        Assert.Equal("DAF|Hauler", truck.VehicleName);
        Assert.Equal("day.jane.hauler.cabin", Assert.Single(truck.VehicleVariants).InternalName);
        var accessory = Assert.Single(truck.AccessoryItems);
        // The accessory's Value joins its folder and file name as bumper.lux, Text comes from its
        // name field, and Group is the folder name with a capital first letter.
        Assert.Equal(("bumper.lux", "Chromed", "Bumper"), (accessory.Value, accessory.Text, accessory.Group));
    }
}
