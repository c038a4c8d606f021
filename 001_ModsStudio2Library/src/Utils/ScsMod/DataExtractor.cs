using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

using ModsStudio2Library.Files.ScsMod;
using ModsStudio2Library.Files.ScsMod.Sii;
using ModsStudio2Library.Models;
using ModsStudio2Library.Models.ScsMod.Variables;
using ModsStudio2Library.Models.Variables;
using ModsStudio2Library.Utils.Extensions;

namespace ModsStudio2Library.Utils.ScsMod
{
    /// <summary>
    /// Reads SCS definition files (.sii/.sui text) into vehicles, cargo and companies. Streams
    /// handed in are read to the end and closed.
    /// </summary>
    public static class DataExtractor
    {
        /// <summary>
        /// The author of a mod manifest (manifest.sii); empty when the manifest names none.
        /// </summary>
        public static string GetAuthor(Stream manifest)
        {
            return Value(ReadText(manifest), "author").Trim('"');
        }

        /// <summary>
        /// Sets internal name and "Make|Model" name (info[]) from a truck's data.sii
        /// (accessory_truck_data : brand.model.data).
        /// </summary>
        public static void UpdateTruckBaseData(ScsVehicleVariable truck, Stream data)
        {
            UpdateBaseData(truck, data, "accessory_truck_data");
        }

        /// <summary>
        /// Sets internal name and "Make|Model" name from a trailer's data.sii
        /// (accessory_trailer_data : brand.model.data).
        /// </summary>
        public static void UpdateTrailerBaseData(ScsVehicleVariable trailer, Stream data)
        {
            UpdateBaseData(trailer, data, "accessory_trailer_data");
        }

        /// <summary>
        /// Adds each cabin of a cabin file as a variant named by its full unit name, e.g.
        /// "duty.kenworth.t680.cabin".
        /// </summary>
        public static void AddCabinToTruck(ScsVehicleVariable truck, Stream data)
        {
            foreach (var block in ReadBlocks(data).Where(b => b.dataType == "accessory_cabin_data"))
            {
                truck.VehicleVariants.Add(new Variant { InternalName = block.accName, Name = ReadName(block.data) });
            }
        }

        /// <summary>
        /// Adds each body of a body file as a variant named "body.name", e.g. "body.horiz_28" for
        /// the unit horiz_28.scs.bottomdumper.body.
        /// </summary>
        public static void AddBodyToTrailer(ScsVehicleVariable trailer, Stream data)
        {
            foreach (var block in ReadBlocks(data).Where(b => b.dataType == "accessory_trailer_body_data"))
            {
                trailer.VehicleVariants.Add(new Variant { InternalName = ShortName(block.accName), Name = ReadName(block.data) });
            }
        }

        /// <summary>
        /// Adds each accessory unit of a file as an item "type.name", grouped by its type, e.g.
        /// "bumper.lux" in group "Bumper" for the unit lux.intnational.lt.bumper.
        /// </summary>
        public static void AddAccessoryToVehicle(ScsVehicleVariable vehicle, Stream data)
        {
            foreach (var block in ReadBlocks(data).Where(b => b.dataType.StartsWith("accessory_")))
            {
                vehicle.AccessoryItems.Add(new ListItem
                {
                    Group = block.accName.Split('.').Last().UppercaseFirst(),
                    Text = ReadName(block.data),
                    Value = ShortName(block.accName)
                });
            }
        }

        /// <summary>
        /// The cargo definitions (def\cargo\*.sui) of an extracted game or mod folder.
        /// </summary>
        public static string[] GetCargoFiles(string selectedPath)
        {
            var cargoFolder = Path.Combine(selectedPath, "def", "cargo");
            return Directory.Exists(cargoFolder) ? Directory.GetFiles(cargoFolder, "*.sui") : new string[0];
        }

        /// <summary>
        /// Fills the cargo's fields from a cargo_data unit (cargo.name); fields the file leaves out
        /// keep their template defaults.
        /// </summary>
        public static T ReadScsCargoFile<T>(string file, T cargo) where T : ScsCargoVariable
        {
            var block = SiiUtils.ExtractAllDataBlocks(File.ReadAllText(file)).FirstOrDefault(b => b.dataType == "cargo_data");
            cargo.ChildVariables = cargo.VariableTemplate.Duplicate();

            if (block.accName == null)
            {
                return cargo;
            }

            var values = cargo.ChildVariables;
            values.SetValue("CargoInternalName", block.accName.Substring(block.accName.IndexOf('.') + 1));
            values.SetValue("CargoName", ReadName(block.data));
            values.SetValue("CargoGroup", SiiUtils.ReadScsStringArray(block.data, "group").ToArray());
            values.SetValue("CargoBodyTypes", SiiUtils.ReadScsStringArray(block.data, "body_types").ToArray());

            foreach (var (name, key) in new[]
            {
                ("CargoFragility", "fragility"), ("CargoVolume", "volume"), ("CargoMass", "mass"),
                ("CargoUnitRewardPerKm", "unit_reward_per_km"), ("CargoLoadTime", "unit_load_time"),
                ("CargoProbabilityCoef", "prob_coef"), ("CargoMinDistance", "minimum_distance"),
                ("CargoMaxDistance", "maximum_distance")
            })
            {
                if (float.TryParse(Value(block.data, key), NumberStyles.Float, CultureInfo.InvariantCulture, out var number))
                {
                    values.SetValue(name, number);
                }
            }

            if (int.TryParse(Value(block.data, "adr_class"), out var adrClass))
            {
                values.SetValue("CargoAdrClass", adrClass);
            }

            if (bool.TryParse(Value(block.data, "valuable"), out var valuable))
            {
                values.SetValue("CargoValuable", valuable);
            }

            return cargo;
        }

        /// <summary>
        /// Sets the companies that take in and send out the cargo: those whose folder in
        /// def\company holds in\cargo.sii or out\cargo.sii. A company found in the given list is
        /// taken from it, any other is named by its folder.
        /// </summary>
        public static T AddCompaniesToCargo<T>(string file, T cargo, List<ListItemVariable> companies) where T : ScsCargoVariable
        {
            var cargoName = cargo.ChildVariables.GetString("CargoInternalName");
            var companyFolder = Path.Combine(Path.GetDirectoryName(Path.GetDirectoryName(file)), "company");
            var companyFolders = Directory.Exists(companyFolder) ? Directory.GetDirectories(companyFolder) : new string[0];

            ListItemVariable[] CompaniesWith(string direction) => companyFolders
                .Where(f => File.Exists(Path.Combine(f, direction, cargoName + ".sii")))
                .Select(Path.GetFileName)
                .Select(c => companies?.FirstOrDefault(x => x.Value == c) ?? new ListItemVariable { Value = c, Text = c })
                .ToArray();

            cargo.ChildVariables.SetValue("CargoCompaniesIn", CompaniesWith("in"));
            cargo.ChildVariables.SetValue("CargoCompaniesOut", CompaniesWith("out"));
            return cargo;
        }

        /// <summary>
        /// A company from its company_permanent unit (company.permanent.name): Value is the name,
        /// Text the display name.
        /// </summary>
        public static ListItemVariable ReadCompanyFile(FileInfo file)
        {
            var block = SiiUtils.ExtractAllDataBlocks(File.ReadAllText(file.FullName)).FirstOrDefault(b => b.dataType == "company_permanent");

            return new ListItemVariable
            {
                Value = block.accName?.Split('.').Last(),
                Text = block.data == null ? null : ReadName(block.data)
            };
        }

        private static void UpdateBaseData(ScsVehicleVariable vehicle, Stream data, string dataType)
        {
            var block = ReadBlocks(data).FirstOrDefault(b => b.dataType == dataType);

            if (block.accName == null)
            {
                return;
            }

            // The unit is the vehicle's name with "data" before or after it.
            var internalName = block.accName.EndsWith(".data") ? block.accName[..^5] : block.accName;
            vehicle.InternalName = internalName.StartsWith("data.") ? internalName[5..] : internalName;

            var info = SiiUtils.ReadScsStringArray(block.data, "info");
            vehicle.VehicleName = string.Join("|", info.Take(2).Select(Translation.Get));
        }

        /// <summary>
        /// "type.name" from a unit named name.vehicle.type.
        /// </summary>
        private static string ShortName(string unitName)
        {
            var parts = unitName.Split('.');
            return $"{parts.Last()}.{parts.First()}";
        }

        private static string ReadName(string data) => Translation.Full(Value(data, "name").Trim('"'));

        /// <summary>
        /// A property's value; the name must start a word, so "name" does not match "sort_name".
        /// </summary>
        private static string Value(string data, string name) => SiiUtils.GetNamedValue(data, @"\b" + name);

        private static IEnumerable<(string dataType, string accName, string data)> ReadBlocks(Stream stream) => SiiUtils.ExtractAllDataBlocks(ReadText(stream));

        private static string ReadText(Stream stream)
        {
            using var reader = new StreamReader(stream);
            return reader.ReadToEnd();
        }
    }
}
