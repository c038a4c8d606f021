/*
 * Turns the library's built-in defaults into XML files under a chosen output folder. Each public
 * method gathers one group of default objects and passes each of them to WriteXml. WriteXml joins
 * the folder with the path segments, creates the directories, serializes with XmlSerializer and
 * logs the written path. The methods share no state and may run alone or in any order, and each
 * run overwrites files of the same name. DefaultTemplates is the single template list that both
 * the per-game template files and the test projects draw from.
 */
namespace ModsStudio2Core.Logic
{
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;
    using System.Xml.Serialization;

    using ModsStudio2Library.Models;
    using ModsStudio2Library.Models.ScsMod;
    using ModsStudio2Library.Models.ScsMod.Data;
    using ModsStudio2Library.Models.ScsMod.Templates;
    using ModsStudio2Library.Models.ScsMod.Variables;
    using ModsStudio2Library.Models.Variables;

    /// <summary>
    /// Writes the library's built-in definitions as XML, in the folder layout the editor reads:
    /// Data\ModProjects\ (projects and their Templates\), Data\ModData\SCS\Lists\,
    /// Data\ModData\SCS\Companies\{ATS,ETS2}\ and Data\ModData\SCS\Vehicles\.
    /// </summary>
    public static class Write
    {
        /// <summary>
        /// The explicit type argument makes Project the serializer's root type, whatever type
        /// DefaultAts and DefaultEts2 return.
        /// </summary>
        public static void ScsModProject(string outputFolder)
        {
            WriteXml<Project>(ScsProject.DefaultAts(), outputFolder, "Data", "ModProjects", "ATS.xml");
            WriteXml<Project>(ScsProject.DefaultEts2(), outputFolder, "Data", "ModProjects", "ETS2.xml");
        }

        public static void ScsTemplates(string outputFolder)
        {
            foreach (var (game, template) in DefaultTemplates())
            {
                // The file is named after TemplateName under the game's folder, e.g.
                // Data\ModProjects\ATS\Templates\<name>.xml; two templates of one game with the
                // same name write the same file, and the later one wins.
                WriteXml(template, outputFolder, "Data", "ModProjects", game, "Templates", template.TemplateName + ".xml");
            }
        }

        public static void ScsDataLists(string outputFolder)
        {
            WriteXml(ScsAtsDlcList.Default(), outputFolder, "Data", "ModData", "SCS", "Lists", "dlcs-ats.xml");
            WriteXml(ScsAtsStateList.Default(), outputFolder, "Data", "ModData", "SCS", "Lists", "states-ats.xml");
            WriteXml(ScsAtsTrafficTrailerChains.Default(), outputFolder, "Data", "ModData", "SCS", "Lists", "trailer-chains-ats.xml");
            WriteXml(ScsEts2TrafficTrailerChains.Default(), outputFolder, "Data", "ModData", "SCS", "Lists", "trailer-chains-ets2.xml");
            WriteXml(ScsEts2CountryList.Default(), outputFolder, "Data", "ModData", "SCS", "Lists", "countries-ets2.xml");
            WriteXml(ScsEts2DlcList.Default(), outputFolder, "Data", "ModData", "SCS", "Lists", "dlcs-ets2.xml");
            WriteXml(ScsModCategoriesList.Default(), outputFolder, "Data", "ModData", "SCS", "Lists", "categories.xml");
        }

        public static void ScsTruckTemplates(string outputFolder)
        {
            // Stock and mod trucks share one folder tree, split by each vehicle's own game.
            WriteVehicles(ScsTrucks.DefaultAtsTrucks().Concat(ModTrucks.ModAtsTrucks()), outputFolder, "Trucks");
        }

        public static void ScsTrailerTemplates(string outputFolder)
        {
            // ETS2 mod trailers are included here; WriteVehicles routes each vehicle to its folder
            // by its Game value.
            WriteVehicles(ScsTrailers.DefaultAtsTrailers().Concat(ModTrailers.ModAtsTrailers()).Concat(ModTrailers.ModEts2Trailers()), outputFolder, "Trailers");
        }

        public static void ScsCompanies(string outputFolder)
        {
            foreach (var (game, companies) in new[] { ("ATS", ScsCompanyList.DefaultAts()), ("ETS2", ScsCompanyList.DefaultEts2()) })
            {
                foreach (var company in companies)
                {
                    // Each company's Value becomes its file name.
                    WriteXml(company, outputFolder, "Data", "ModData", "SCS", "Companies", game, company.Value + ".xml");
                }
            }
        }

        /// <summary>
        /// Writes one test project per game holding every built-in template of that game.
        /// </summary>
        public static void Test(string outputFolder)
        {
            foreach (var game in new[] { "ATS", "ETS2" })
            {
                // The game's default project receives that game's templates and is written as
                // Test\ATS.xml or Test\ETS2.xml.
                var project = game == "ATS" ? ScsProject.DefaultAts() : ScsProject.DefaultEts2();
                // DefaultTemplates is enumerated again here, so its factory methods run once more
                // for each game.
                project.ModTemplates.AddRange(DefaultTemplates().Where(t => t.game == game).Select(t => t.template));
                WriteXml<Project>(project, outputFolder, "Test", game + ".xml");
            }
        }

        private static IEnumerable<(string game, Template template)> DefaultTemplates()
        {
            // An iterator: nothing is built until it is enumerated, and every enumeration calls
            // the factories anew. The order here is the order in which files are written and
            // templates are added to the test projects.
            yield return ("ATS", AiTrafficSkin.DefaultAts());
            yield return ("ATS", Billboard.DefaultAts());
            yield return ("ATS", CargoContainer.DefaultAts());
            yield return ("ATS", StandaloneTrailer.DefaultAts());
            yield return ("ATS", TrailerMudflapsFront.DefaultAts());
            yield return ("ATS", TrailerMudflapsRear.DefaultAts());
            yield return ("ATS", TrailerSkin.DefaultAts());
            yield return ("ATS", TruckMudflaps.DefaultAts());
            yield return ("ATS", TruckWindscreenDecal.DefaultAts());
            yield return ("ATS", ModsStudio2Library.Models.ScsMod.Templates.ModUpdate.TrafficTrailerUpdate.DefaultAts());
            yield return ("ETS2", TruckDoorWindow.DefaultEts2());
            yield return ("ETS2", StandaloneRearTrailer.DefaultEts2());
        }

        private static void WriteVehicles(IEnumerable<ScsVehicleVariable> vehicles, string outputFolder, string type)
        {
            foreach (var vehicle in vehicles)
            {
                // The folder is the game value's name in upper case, followed by the type folder;
                // WriteXml<Variable> makes Variable the serializer's root type.
                WriteXml<Variable>(vehicle, outputFolder, "Data", "ModData", "SCS", "Vehicles", vehicle.Game.ToString().ToUpperInvariant(), type, vehicle.InternalName + ".xml");
            }
        }

        private static void WriteXml<T>(T value, string outputFolder, params string[] path)
        {
            // Path.Combine takes the folder and the segments as one array; e.g. "out", "Data",
            // "ModProjects", "ATS.xml" gives out\Data\ModProjects\ATS.xml on Windows.
            var file = Path.Combine(new[] { outputFolder }.Concat(path).ToArray());
            Directory.CreateDirectory(Path.GetDirectoryName(file));
            // A StreamWriter opened on a path replaces any existing file, and the using block
            // closes it before the path is logged.
            using (var writer = new StreamWriter(file))
            {
                new XmlSerializer(typeof(T)).Serialize(writer, value);
            }

            Output.Write("Written: " + file, "Write");
        }
    }
}
