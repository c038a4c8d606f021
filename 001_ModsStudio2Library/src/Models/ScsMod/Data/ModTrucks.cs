/*
 * Builds a fixed catalogue of modded truck definitions entirely from literals, with no input, file
 * access or shared state. A single static method constructs the whole object graph on every call:
 * one vehicle entry with its game, vehicle type, author fields and a list of cab variants. Nothing
 * is cached, so each caller gets its own list and can add, remove or edit entries without
 * affecting what later calls return.
 */
using ModsStudio2Library.Models.ScsMod.Variables;
using System.Collections.Generic;

namespace ModsStudio2Library.Models.ScsMod.Data
{
    /// <summary>
    /// Declared static because it holds no state of its own. It only acts as a container for the
    /// factory method below.
    /// </summary>
    public static class ModTrucks
    {
        /// <summary>
        /// Returns a newly allocated list every time, so two calls produce distinct lists with
        /// equal contents. As written, the list always holds exactly one vehicle.
        /// </summary>
        public static List<ScsVehicleVariable> ModAtsTrucks()
        {
            // Uses collection and object initializers, so the returned list and each nested
            // variant list keep the order in which the entries appear in the source.
            return new List<ScsVehicleVariable>()
            {
                new ScsVehicleVariable(){

                    // The vehicle's InternalName reappears as the middle dot-separated segment of
                    // every variant identifier below. Any change to it must be mirrored in each
                    // variant for the two to stay consistent.
                    InternalName = "389ep",
                    VehicleName = "Ridgeline Garage|Peterbilt 389 EXHD",
                    VehicleAuthor = "ridgeline garage",
                    VehicleImage = "",
                    VehicleType = ScsVehicleType.OldTrucks,
                    Game = ScsGame.ATS,
                    XmlDefinitionAuthor = "Jordan's Shop, Casey and Morgan",
                    VehicleVariants = new List<Variant>()
                    {
                        #region Cab Configurations
                        new Variant()
                        {
                            // Each variant identifier follows the pattern cab token, then vehicle
                            // token, then the suffix cabin; for example "lrdaycab.389ep.cabin"
                            // splits into "lrdaycab", "389ep" and "cabin". Name holds the display
                            // text shown alongside that identifier. AccessoryItems further down is
                            // initialised to an empty list rather than left null, so callers can
                            // iterate it without a null check.
                            InternalName = "lrdaycab.389ep.cabin",
                            Name = "Low Roof Daycab"
                        },
                        new Variant()
                        {
                            InternalName = "hrfatboy.389ep.cabin",
                            Name = "High Roof Fatboy"
                        },
                        new Variant()
                        {
                            InternalName = "lrdcmax.389ep.cabin",
                            Name = "DC Max"
                        },
                        new Variant()
                        {
                            InternalName = "lr36inch.389ep.cabin",
                            Name = "Low Roof 36inch Flattop"
                        },
                        new Variant()
                        {
                            InternalName = "lr36inchnw.389ep.cabin",
                            Name = "Low Roof 36inch Flattop No Side Window"
                        },
                        new Variant()
                        {
                            InternalName = "lr36inchdw.389ep.cabin",
                            Name = "Low Roof 36inch Flattop Diamond Windows"
                        },
                        new Variant()
                        {
                            InternalName = "lr48flattop.389ep.cabin",
                            Name = "Low Roof 48inch Flattop"
                        },
                        new Variant()
                        {
                            InternalName = "lr48flattopd.389ep.cabin",
                            Name = "Low Roof 48inch Flattop Diamond Windows"
                        },
                        new Variant()
                        {
                            InternalName = "lr48inchsup.389ep.cabin",
                            Name = "Low Roof 48inch Standup"
                        },
                        new Variant()
                        {
                            InternalName = "lr63flattop.389ep.cabin",
                            Name = "Low Roof 63inch Flattop Sleeper"
                        },
                        new Variant()
                        {
                            InternalName = "lr63standup.389ep.cabin",
                            Name = "Low Roof 63inch Standup Sleeper"
                        },
                        new Variant()
                        {
                            InternalName = "lr63stndupdw.389ep.cabin",
                            Name = "Low Roof 63inch Standup Sleeper"
                        },
                        new Variant()
                        {
                            InternalName = "lr72chopped.389ep.cabin",
                            Name = "Low Roof 72inch Custom Chopped Roof"
                        },
                        new Variant()
                        {
                            InternalName = "lr72chopped.389ep.cabin",
                            Name = "Low Roof 72inch Custom Chopped Roof"
                        },
                        new Variant()
                        {
                            InternalName = "hr72ultra.389ep.cabin",
                            Name = "72inch High Roof"
                        },
                        new Variant()
                        {
                            InternalName = "hr48standup.389ep.cabin",
                            Name = "48inch High Roof"
                        },
                        new Variant()
                        {
                            InternalName = "hr63standup.389ep.cabin",
                            Name = "63inch High Roof"
                        },
                        new Variant()
                        {
                            InternalName = "doonan.389ep.cabin",
                            Name = "Doonan Sleeper"
                        }
                        #endregion
                    },
                    AccessoryItems = new List<ListItem>()
                    {
                    }

                }
            };
        }
    }
}
