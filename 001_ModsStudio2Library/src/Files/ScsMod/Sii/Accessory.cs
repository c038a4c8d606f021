using System;
using System.Linq;
using System.IO;
using ModsStudio2Library.Utils.Extensions;

namespace ModsStudio2Library.Files.ScsMod.Sii
{
    /// <summary>
    /// Base class for all accessory types that can be found in a .sii file.
    /// </summary>
    public abstract class Accessory
    {
        /// <summary>
        /// The type of the accessory, e.g. "accessory_truck_data" or "accessory_chassis_data"
        /// </summary>
        public string Type { get; set; }

        /// <summary>
        /// The path of the accessory data file. This is the path to the .sii file that contains the data for the accessory.
        /// </summary>
        public string DataPath { get; set; }

        /// <summary>
        /// The internal name of the accessory as given in the dealer file
        /// </summary>
        public string InternalName { get; set; }

        /// <summary>
        /// The full internal name of an accessory; including the unit name
        /// </summary>
        public string FullInternalName { get; set; }

        /// <summary>
        /// Parses the accessory data from the provided input data and returns an instance of the appropriate accessory object.
        /// </summary>
        /// <param name="data">The inputdata to parse from</param>
        public abstract Accessory Parse(string data);

        /// <summary>
        /// Reads the accessory data from the specified path and parses it into an instance of the appropriate accessory object. 
        /// </summary>
        /// <param name="path">The path of the .sii file to read.</param>
        public Accessory Read(string path)
        {
            return Parse(File.ReadAllText(path));
        }

        public override string ToString()
        {
            return FullInternalName;
        }
    }

    /// <summary>
    /// Represents a vehicle accessory, e.g. an accessory that can be attached to a truck or trailer.
    /// </summary>
    public class VehicleAccessory : Accessory
    {
        /// <summary>
        /// Parses the vehicle accessory data from the provided input data and returns an instance of VehicleAccessory.
        /// </summary>
        /// <param name="data">The inputdata to parse from</param>
        /// <returns>An instance of VehicleAccessory representing the parsed data.</returns>
        public override VehicleAccessory Parse(string data)
        {
            // The first block's type picks the subclass; that subclass then parses the same text
            // again on its own.
            var block = SiiUtils.ExtractAllDataBlocks(data).First();

            VehicleAccessory accessory = block.dataType switch
            {
                "accessory_truck_data" => new AccessoryTruckData().Parse(data),
                "accessory_chassis_data" => new AccessoryChasisData().Parse(data),
                "accessory_cabin_data" => new AccessoryCabinData().Parse(data),
                "accessory_engine_data" => new AccessoryEngineData().Parse(data),
                "accessory_trailer_data" => new AccessortyTrailerData().Parse(data),
                "accessory_trailer_body_data" => new AccessoryTrailerBodyData().Parse(data),
                _ => null
            };

            // Type is null for unknown block types and set only when a subclass handled the data.
            if (accessory is not null)
                accessory.Type = block.dataType;

            // Returns null for unknown block types; callers must check before use.
            return accessory;
        }
    }

    public class AccessoryChasisData : VehicleAccessory
    {
        public string Name { get; set; }
        public string Configuration { get; set; }
        public string PmdPath { get; set; }

        public override AccessoryChasisData Parse(string data)
        {
            var dataBlock = SiiUtils.ExtractAllDataBlocks(data).First();

            var info = SiiUtils.ReadScsStringArray(dataBlock.data, "info");
            // When detail_model is blank, the model path is used instead.
            var pmdParent = SiiUtils.GetNamedValue(dataBlock.data, "model");
            // The detail model takes priority over the base model when both exist.
            var pmdAttachment = SiiUtils.GetNamedValue(dataBlock.data, "detail_model");

            FullInternalName = dataBlock.accName;
            Name = SiiUtils.GetNamedValue(dataBlock.data, "name");
            PmdPath = string.IsNullOrWhiteSpace(pmdAttachment) ? pmdParent : pmdAttachment;
            // Configuration is null when the info array is empty.
            Configuration = info.ElementAtOrDefault(0);

            return this;
        }
    }

    public class AccessoryEngineData : VehicleAccessory
    {
        public string Name { get; set; }

        public override AccessoryEngineData Parse(string data)
        {
            var dataBlock = SiiUtils.ExtractAllDataBlocks(data).First();

            FullInternalName = dataBlock.accName;
            Name = SiiUtils.GetNamedValue(dataBlock.data, "name");

            return this;
        }
    }

    public class AccessoryCabinData : VehicleAccessory
    {
        public string Name { get; set; }
        public string PmdPath { get; private set; }

        public override AccessoryCabinData Parse(string data)
        {
            var dataBlock = SiiUtils.ExtractAllDataBlocks(data).First();

            var pmdParent = SiiUtils.GetNamedValue(dataBlock.data, "model");
            var pmdAttachment = SiiUtils.GetNamedValue(dataBlock.data, "detail_model");

            FullInternalName = dataBlock.accName;
            Name = SiiUtils.GetNamedValue(dataBlock.data, "name");
            PmdPath = string.IsNullOrWhiteSpace(pmdAttachment) ? pmdParent : pmdAttachment;

            return this;
        }
    }

    public class AccessoryTruckData : VehicleAccessory
    {
        public string Make { get; set; }
        public string Model { get; set; }

        public override AccessoryTruckData Parse(string data)
        {
            var dataBlock = SiiUtils.ExtractAllDataBlocks(data).First();
            FullInternalName = dataBlock.accName;

            var info = SiiUtils.ReadScsStringArray(dataBlock.data, "info");
            // A missing entry in the info array leaves the matching value null.
            Make = info.ElementAtOrDefault(0)?.Trim('"');
            Model = info.ElementAtOrDefault(1)?.Trim('"');

            return this;
        }
    }

    public class AccessortyTrailerData : VehicleAccessory
    {
        public string Make { get; set; }
        public string Model { get; set; }

        public override AccessortyTrailerData Parse(string data)
        {
            var dataBlock = SiiUtils.ExtractAllDataBlocks(data).First();
            FullInternalName = dataBlock.accName;

            var info = SiiUtils.ReadScsStringArray(dataBlock.data, "info");
            Make = info.ElementAtOrDefault(0)?.Trim('"');
            Model = info.ElementAtOrDefault(1)?.Trim('"');

            return this;
        }
    }

    public class AccessoryTrailerBodyData : VehicleAccessory
    {
        public string Name { get; set; }
        public string PmdPath { get; set; }

        public override AccessoryTrailerBodyData Parse(string data)
        {
            var dataBlock = SiiUtils.ExtractAllDataBlocks(data).First();
            FullInternalName = dataBlock.accName;

            Name = SiiUtils.GetNamedValue(dataBlock.data, "name");
            PmdPath = SiiUtils.GetNamedValue(dataBlock.data, "model");

            return this;
        }
    }

    public class VehiclePaintJobAccessory : Accessory
    {
        public override Accessory Parse(string data)
        {
            // Always returns null, so Reader drops this kind of accessory.
            return null;
        }
    }

    public class VehicleWheelAccessory : Accessory
    {
        public override VehicleWheelAccessory Parse(string data)
        {
            return null;
        }
    }

    public class VehicleAddonAccessory : Accessory
    {
        public string Name { get; private set; }
        public string ExteriorModel { get; private set; }

        public override VehicleAddonAccessory Parse(string data)
        {
            var dataBlock = SiiUtils.ExtractAllDataBlocks(data).First();

            FullInternalName = dataBlock.accName;
            Name = SiiUtils.GetNamedValue(dataBlock.data, "name");
            ExteriorModel = SiiUtils.GetNamedValue(dataBlock.data, "exterior_model");

            if (!string.IsNullOrWhiteSpace(FullInternalName))
            {
                // The type comes from the last dot segment of the internal name with its first
                // letter in upper case.
                Type = FullInternalName.Split('.').LastOrDefault()?.UppercaseFirst();
            }

            return this;
        }
    }
}
