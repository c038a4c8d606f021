/*
 * Reads a dealer .sii file and turns it into a vehicle with its accessories. The first data block
 * decides whether it is a truck or a trailer. Every other block is treated as an accessory
 * reference: its data_path is resolved against the dealer file's own location, and the referenced
 * file is parsed into the matching Accessory subclass.
 */
using System;
using System.IO;
using System.Linq;

namespace ModsStudio2Library.Files.ScsMod.Sii
{
    /// <summary>
    /// Provides methods to read and parse .sii files containing vehicle and accessory data.
    /// </summary>
    public static class Reader
    {
        public static Vehicle ReadDealerFile(string path)
        {
            var blocks = SiiUtils.ExtractAllDataBlocks(File.ReadAllText(path)).ToList();

            if (blocks.Count == 0)
                throw new Exception($"No data blocks found in file '{path}'.");

            var root = blocks[0];

            Vehicle vehicle = root.dataType switch
            {
                "vehicle" => new TruckVehicle(),
                "trailer" => new TrailerVehicle(),
                _ => throw new Exception($"Unknown root vehicle type '{root.dataType}' in '{path}'.")
            };

            // The internal name is the root block's name.
            vehicle.InternalName = root.accName;

            foreach (var block in blocks)
            {
                // The root block and any further vehicle or trailer block are skipped, so only
                // accessory entries can reach the list.
                if (block.dataType == "vehicle" || block.dataType == "trailer")
                    continue;

                var dataPath = SiiUtils.GetNamedValue(block.data, "data_path");
                // MergeDefPaths throws when the dealer path has no "def" directory segment, so the
                // whole read fails instead of skipping this block.
                var compiledDataPath = SiiUtils.MergeDefPaths(path, dataPath);

                // Accessory blocks whose resolved data file is not on disk are dropped without any
                // error.
                if (!File.Exists(compiledDataPath))
                    continue;

                // Unknown block types give null, and paint job and wheel accessories also return
                // null from their Parse, so none of these are added.
                Accessory accessory = block.dataType switch
                {
                    "vehicle_accessory" => new VehicleAccessory().Read(compiledDataPath),
                    "vehicle_paint_job_accessory" => new VehiclePaintJobAccessory().Read(compiledDataPath),
                    "vehicle_wheel_accessory" => new VehicleWheelAccessory().Read(compiledDataPath),
                    "vehicle_addon_accessory" => new VehicleAddonAccessory().Read(compiledDataPath),
                    _ => null
                };

                if (accessory is not null)
                {
                    accessory.InternalName = block.accName;
                    // DataPath keeps the raw data_path text from the block, not the merged file
                    // path used for reading.
                    accessory.DataPath = dataPath;

                    vehicle.Accessories.Add(accessory);
                }
            }

            return vehicle;
        }
    }
}
