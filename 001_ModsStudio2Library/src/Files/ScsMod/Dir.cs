/*
 * Builds a list of vehicle descriptions from a game-data folder laid out as def\vehicle\truck and
 * def\vehicle\trailer_owned. Each data.sii found at any depth under either root becomes one
 * ScsVehicleVariable, filled by DataExtractor in a fixed order. The base data comes first, then
 * each .sii in the sibling cabin folder (trucks) or body folder (trailers), then each .sii in the
 * sibling accessory folder. All trucks are added before any trailer, and within each group the
 * order is the order in which Directory.GetFiles returns the files.
 */
using System.Collections.Generic;
using System.IO;
using ModsStudio2Library.Models;
using ModsStudio2Library.Models.ScsMod;
using ModsStudio2Library.Models.ScsMod.Variables;
using ModsStudio2Library.Utils.ScsMod;

namespace ModsStudio2Library.Files.ScsMod
{
    public class Dir
    {
        /// <summary>
        /// The subfolder paths are joined to selectedPath by plain string concatenation and begin
        /// with a backslash. If neither vehicle root exists, the result is an empty list rather
        /// than an exception.
        /// </summary>
        public static List<ScsVehicleVariable> ExtractVehiclesFromFolder(string selectedPath)
        {
            var vehicles = new List<ScsVehicleVariable>();
            var author = string.Empty;
            author = "SCS Software";

            const string dataFileName = "data.sii";

            // Starts empty, so a missing truck root skips the truck loop instead of failing.
            var truckFiles = new string[0];
            var dataDir = selectedPath + @"\def\vehicle\truck\";

            // Only files named exactly data.sii are matched here, so each folder that holds one
            // counts as one truck.
            if (Directory.Exists(dataDir))
                truckFiles = Directory.GetFiles(dataDir, dataFileName, SearchOption.AllDirectories);

            foreach (var f in truckFiles)
            {
                var newTruck = new ScsVehicleVariable
                {
                    AccessoryItems = new List<ListItem>(),
                    VehicleAuthor = author,
                    VehicleVariants = new List<Variant>(),
                    VehicleType = ScsVehicleType.AllTrucks
                };
                // The base data is read before any cabin or accessory is added to the same object.
                DataExtractor.UpdateTruckBaseData(newTruck, File.OpenRead(f));

                // Swaps the file name for the sibling folder name. For example,
                // ...\truck\t1\data.sii becomes ...\truck\t1\cabin/. Every occurrence of data.sii
                // in the full path is replaced.
                var cabinPath = f.Replace(dataFileName, "cabin/");
                if (Directory.Exists(cabinPath))
                {
                    // Every .sii below the cabin folder, at any depth, is passed to
                    // AddCabinToTruck in the order GetFiles returns.
                    var ctFiles = Directory.GetFiles(cabinPath, "*.sii", SearchOption.AllDirectories);
                    foreach (var c in ctFiles)
                    {
                        DataExtractor.AddCabinToTruck(newTruck, File.OpenRead(c));
                    }
                }

                // Accessories use the same sibling-folder pattern and are added after all cabins.
                var accessoryPath = f.Replace(dataFileName, "accessory/");
                if (Directory.Exists(accessoryPath))
                {
                    var accFiles = Directory.GetFiles(accessoryPath, "*.sii", SearchOption.AllDirectories);
                    foreach (var a in accFiles)
                    {
                        DataExtractor.AddAccessoryToVehicle(newTruck, File.OpenRead(a));
                    }
                }

                vehicles.Add(newTruck);
            }

            // Trailers follow the truck steps, using the trailer_owned root and a body folder in
            // place of cabin.
            var trailerFiles = new string[0];
            var trailerDataDir = selectedPath + @"\def\vehicle\trailer_owned\";
            if (Directory.Exists(trailerDataDir))
                trailerFiles = Directory.GetFiles(trailerDataDir, dataFileName, SearchOption.AllDirectories);

            foreach (var f in trailerFiles)
            {
                var newTrailer = new ScsVehicleVariable
                {
                    AccessoryItems = new List<ListItem>(),
                    VehicleAuthor = author,
                    VehicleVariants = new List<Variant>(),
                    VehicleType = ScsVehicleType.Trailers
                };
                DataExtractor.UpdateTrailerBaseData(newTrailer, File.OpenRead(f));

                var bodyPath = f.Replace(dataFileName, "body/");
                if (Directory.Exists(bodyPath))
                {
                    var tbFiles = Directory.GetFiles(bodyPath, "*.sii", SearchOption.AllDirectories);
                    foreach (var b in tbFiles)
                    {
                        DataExtractor.AddBodyToTrailer(newTrailer, File.OpenRead(b));
                    }
                }

                var accessoryPath = f.Replace(dataFileName, "accessory/");
                if (Directory.Exists(accessoryPath))
                {
                    var accFiles = Directory.GetFiles(accessoryPath, "*.sii", SearchOption.AllDirectories);
                    foreach (var a in accFiles)
                    {
                        DataExtractor.AddAccessoryToVehicle(newTrailer, File.OpenRead(a));
                    }
                }

                vehicles.Add(newTrailer);
            }

            return vehicles;
        }
    }
}
