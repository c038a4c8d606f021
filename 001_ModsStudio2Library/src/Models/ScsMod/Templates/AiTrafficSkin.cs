/*
 * Defines a template for building a skin for AI traffic vehicles. Default() sets up the variables
 * both variants share, along with the full list of build actions. DefaultAts() and DefaultEts2()
 * each start from Default(), put a variant-specific VehicleModel choice at the front of Variables,
 * and add the region spawn-ratio variables at the end. The build actions first prepare the model
 * files for the chosen VehicleModel. They then open a storage file, and for each uploaded skin
 * image they add a look, include lines, per-cargo traffic and chassis files, and optional
 * per-region spawn entries. Last they close the storage file and, for police cars, rename it.
 * Duplicate() builds a new instance from an existing one.
 */
using ModsStudio2Library.Files.ScsMod;
using ModsStudio2Library.Logic;
using ModsStudio2Library.Logic.Actions;
using ModsStudio2Library.Logic.ScsMod.Actions;
using ModsStudio2Library.Logic.ScsMod.Validators;
using ModsStudio2Library.Logic.Validators;
using ModsStudio2Library.Models.ScsMod.Data;
using ModsStudio2Library.Models.ScsMod.Variables;
using ModsStudio2Library.Models.Variables;
using ModsStudio2Library.Models.Variables.ArrayVariables;
using ModsStudio2Library.Models.Variables.ProVariables;
using ModsStudio2Library.Utils;
using System;
using System.Collections.Generic;

namespace ModsStudio2Library.Models.ScsMod.Templates
{
    /// <summary>
    /// Instances come from the static factory methods below rather than a configuring constructor.
    /// The build actions refer to variables by name, such as VehicleModel, InternalName, CargoType,
    /// VehicleSkins and RegionSpawnRatio. A variable added or renamed in one factory must match the
    /// placeholders and ExecuteIf strings used in Default().
    /// </summary>
    public class AiTrafficSkin : ScsTemplate
    {
        // American ----------------------------------------------------------------------------------------------------
        public static AiTrafficSkin DefaultAts()
        {
            // The American variant starts from the shared template, so InternalName, PoliceCar,
            // SpawnRatio, AllowParked, CargoType, ShareSpawnRatio, VehicleSkins and every build
            // action are already present. This method only adds the model list and the state-based
            // spawn-ratio variables.
            var template = AiTrafficSkin.Default();

            // This is assigned before the model list is built because the preview Image path below
            // is made by concatenating TemplateBaseFolder. Moving this line after the Insert would
            // build that path from the value left by Default(), which sets no base folder.
            template.TemplateBaseFolder = "\\Data\\ModProjects\\ATS\\Templates\\AiTrafficSkin\\";

            // ************************************************************************************************
            // Variables
            // ************************************************************************************************
            template.Variables.Insert(0, new ListItemVariable()
            {
                Name = "VehicleModel",
                Text = "Vehicle Model",
                Group = "Vehicle",
                PredefinedValues = new[] {
                new ListItemVariable() {
                    // This is the only American entry with a preview Image. Each entry's Value is
                    // the text that replaces {{VehicleModel}} in the build paths, and its Storage
                    // child supplies {{VehicleModel.Storage}} for the storage file name. A new
                    // model therefore needs a Value that matches a source folder under the
                    // template base folder, plus one of the four storage values used in this list.
                    Group = "Busses", Text = "Neoplan Tourliner", Value = "bus_tourliner",
                    Image = template.TemplateBaseFolder + @"bus_tourliner\preview.png",
                    ChildVariables = new VariableList()
                    {
                        new StringVariable(){ Name = "Storage", Value = "traffic_storage_bus"},
                    },
                },
                new ListItemVariable() {
                    Group = "Busses", Text = "Temsa Opalin", Value = "temsa_opalin",
                    ChildVariables = new VariableList()
                    {
                        new StringVariable(){ Name = "Storage", Value = "traffic_storage_bus"},
                    },
                },
                new ListItemVariable() {
                    Group = "Busses", Text = "MCI J4500", Value = "mci_j4500",
                    ChildVariables = new VariableList()
                    {
                        new StringVariable(){ Name = "Storage", Value = "traffic_storage_bus"},
                    },
                },
                new ListItemVariable() {
                    Group = "Busses", Text = "MCI MC12", Value = "mci_mc12",
                    ChildVariables = new VariableList()
                    {
                        new StringVariable(){ Name = "Storage", Value = "traffic_storage_bus"},
                    },
                },
                new ListItemVariable() {
                    Group = "Vans", Text = "Ford Transit", Value = "ford_transit",
                    ChildVariables = new VariableList()
                    {
                        new StringVariable(){ Name = "Storage", Value = "traffic_storage_truck_light"},
                    },
                },
                new ListItemVariable() {
                    Group = "Vans", Text = "Ford Transit 2016", Value = "ford_transit_2016",
                    ChildVariables = new VariableList()
                    {
                        new StringVariable(){ Name = "Storage", Value = "traffic_storage_truck_light"},
                    },
                },
                new ListItemVariable() {
                    Group = "Vans", Text = "Chevrolet Express", Value = "chevy_express",
                    ChildVariables = new VariableList()
                    {
                        new StringVariable(){ Name = "Storage", Value = "traffic_storage_truck_light"},
                    },
                },
                new ListItemVariable() {
                    Group = "Vans", Text = "Chevrolet City Express", Value = "chevy_city_express",
                    ChildVariables = new VariableList()
                    {
                        new StringVariable(){ Name = "Storage", Value = "traffic_storage_truck_light"},
                    },
                },
                new ListItemVariable() {
                    Group = "Vans", Text = "Chevrolet Step-Van", Value = "chevy_stepvan",
                    ChildVariables = new VariableList()
                    {
                        new StringVariable(){ Name = "Storage", Value = "traffic_storage_truck_light"},
                    },
                },
                new ListItemVariable() {
                    Group = "Vans", Text = "Ram ProMaster", Value = "ram_promaster",
                    ChildVariables = new VariableList()
                    {
                        new StringVariable(){ Name = "Storage", Value = "traffic_storage_truck_light"},
                    },
                },
                new ListItemVariable() {
                    Group = "Trucks", Text = "Isuzu NPR Reefer", Value = "isuzu_npr_reefer",
                    ChildVariables = new VariableList()
                    {
                        new StringVariable(){ Name = "Storage", Value = "traffic_storage_truck_medium"},
                    },
                },
                new ListItemVariable() {
                    Group = "Cars", Text = "Chevrolet Impala (police)", Value = "chevy_impala",
                    ChildVariables = new VariableList()
                    {
                        new StringVariable(){ Name = "Storage", Value = "traffic_storage_car"},
                    },
                },
                new ListItemVariable() {
                    Group = "Cars", Text = "Dodge Charger (police)", Value = "dodge_charger",
                    ChildVariables = new VariableList()
                    {
                        new StringVariable(){ Name = "Storage", Value = "traffic_storage_car"},
                    },
                },
                new ListItemVariable() {
                    Group = "Cars", Text = "Dodge Ram 2500", Value = "dodge_ram_2500",
                    ChildVariables = new VariableList()
                    {
                        new StringVariable(){ Name = "Storage", Value = "traffic_storage_car"},
                    },
                },
                new ListItemVariable() {
                    Group = "Cars", Text = "Ford Explorer (police)", Value = "ford_explorer",
                    ChildVariables = new VariableList()
                    {
                        new StringVariable(){ Name = "Storage", Value = "traffic_storage_car"},
                    },
                },
                new ListItemVariable() {
                    Group = "Cars", Text = "Ford F 150", Value = "ford_f_150",
                    ChildVariables = new VariableList()
                    {
                        new StringVariable(){ Name = "Storage", Value = "traffic_storage_car"},
                    },
                },
            },
                Validators = new List<Validator>()
                    {
                        new NotEmptyValidator() {    AdviceMessage =  "Please select a value." }
                    }
            });

            // AddRange places these two variables after everything Default() created, so the
            // spawn-ratio group comes last. RegionSpawnRatio has EnabledSource pointing at
            // EnableRegionSpawnRatio, and the build step that writes per-region entries checks the
            // same flag. Default() itself adds neither variable, and its build actions refer to
            // both, so these two names must stay exactly as the build steps spell them.
            template.Variables.AddRange(new List<Variable>() {
                new ProBooleanVariable(){ Name = "EnableRegionSpawnRatio", Text = "Spawn Ratio by State", Group = "spawn ratios", Value = false },

                new ScsSpawnRatioArrayVariable() { Name = "RegionSpawnRatio", Text = "States", Group = "spawn ratios", InitialValuesSource = "IVS.ScsAtsStatesList", EnabledSource = "[EnableRegionSpawnRatio]" },
            });
            // ************************************************************************************************

            return template;
        }

        // Euro --------------------------------------------------------------------------------------------------------
        public static AiTrafficSkin DefaultEts2()
        {
            // The Euro variant follows the same pattern as DefaultAts(): shared template first,
            // then a model list inserted at index 0, then region variables appended. Only the
            // folder, the model entries and the region source differ.
            var template = AiTrafficSkin.Default();

            // As in the American method, this base folder has to be set before anything that
            // concatenates it. In this method no model entry uses it for an Image, but the
            // template keeps it as its TemplateBaseFolder.
            template.TemplateBaseFolder = "\\Data\\ModProjects\\ETS2\\Templates\\AiTrafficSkin\\";

            // ************************************************************************************************
            // Variables
            // ************************************************************************************************
            template.Variables.Insert(0, new ListItemVariable()
            {
                Name = "VehicleModel",
                Text = "Vehicle Model",
                Group = "Vehicle",
                PredefinedValues = new[] {
                new ListItemVariable() {
                    // None of the 20 Euro entries has an Image. The Value strings include the
                    // vw_transporter, vw_crafter and iveco_daily_tow values that Default() tests
                    // in several EnabledSource strings and model lists. Renaming one of those
                    // values here without changing those strings would stop the related options
                    // from being enabled.
                    Group = "Busses", Text = "Neoplan Tourliner", Value = "bus_tourliner",
                    ChildVariables = new VariableList()
                    {
                        new StringVariable(){ Name = "Storage", Value = "traffic_storage_bus"},
                    },
                },
                new ListItemVariable() {
                    Group = "Busses", Text = "Temsa Opalin", Value = "temsa_opalin",
                    ChildVariables = new VariableList()
                    {
                        new StringVariable(){ Name = "Storage", Value = "traffic_storage_bus"},
                    },
                },
                new ListItemVariable() {
                    Group = "Vans", Text = "Fiat Ducato", Value = "fiat_ducato",
                    ChildVariables = new VariableList()
                    {
                        new StringVariable(){ Name = "Storage", Value = "traffic_storage_truck_light"},
                    },
                },
                new ListItemVariable() {
                    Group = "Vans", Text = "Ford Transit", Value = "ford_transit",
                    ChildVariables = new VariableList()
                    {
                        new StringVariable(){ Name = "Storage", Value = "traffic_storage_truck_light"},
                    },
                },
                new ListItemVariable() {
                    Group = "Vans", Text = "Ford Transit 2016", Value = "ford_transit_2016",
                    ChildVariables = new VariableList()
                    {
                        new StringVariable(){ Name = "Storage", Value = "traffic_storage_truck_light"},
                    },
                },
                new ListItemVariable() {
                    Group = "Vans", Text = "Volkswagen Transporter (police)", Value = "vw_transporter",
                    ChildVariables = new VariableList()
                    {
                        new StringVariable(){ Name = "Storage", Value = "traffic_storage_truck_light"},
                    },
                },
                new ListItemVariable() {
                    Group = "Vans", Text = "Volkswagen Crafter (police)", Value = "vw_crafter",
                    ChildVariables = new VariableList()
                    {
                        new StringVariable(){ Name = "Storage", Value = "traffic_storage_truck_light"},
                    },
                },
                new ListItemVariable() {
                    Group = "Vans", Text = "Fiat Ducato Box", Value = "fiat_ducato_box",
                    ChildVariables = new VariableList()
                    {
                        new StringVariable(){ Name = "Storage", Value = "traffic_storage_truck_light"},
                    },
                },
                new ListItemVariable() {
                    Group = "Vans", Text = "Iveco Daily Box", Value = "iveco_daily_box",
                    ChildVariables = new VariableList()
                    {
                        new StringVariable(){ Name = "Storage", Value = "traffic_storage_truck_light"},
                    },
                },
                new ListItemVariable() {
                    Group = "Vans", Text = "Iveco Daily Curtain", Value = "iveco_daily_curtain",
                    ChildVariables = new VariableList()
                    {
                        new StringVariable(){ Name = "Storage", Value = "traffic_storage_truck_light"},
                    },
                },
                new ListItemVariable() {
                    Group = "Vans", Text = "Iveco Daily Tow", Value = "iveco_daily_tow",
                    ChildVariables = new VariableList()
                    {
                        new StringVariable(){ Name = "Storage", Value = "traffic_storage_truck_light"},
                    },
                },
                new ListItemVariable() {
                    Group = "Vans", Text = "Peugeot Boxer Dumper", Value = "peugeot_boxer_dumper",
                    ChildVariables = new VariableList()
                    {
                        new StringVariable(){ Name = "Storage", Value = "traffic_storage_truck_light"},
                    },
                },
                new ListItemVariable() {
                    Group = "Trucks", Text = "Isuzu NPR Reefer", Value = "isuzu_npr_reefer",
                    ChildVariables = new VariableList()
                    {
                        new StringVariable(){ Name = "Storage", Value = "traffic_storage_truck_medium"},
                    },
                },
                new ListItemVariable() {
                    Group = "Trucks", Text = "Tam 130 cement mixer", Value = "tam_130_cement_mixer",
                    ChildVariables = new VariableList()
                    {
                        new StringVariable(){ Name = "Storage", Value = "traffic_storage_truck_medium"},
                    },
                },
                new ListItemVariable() {
                    Group = "Trucks", Text = "Tedom Fox cistern", Value = "tedom_fox_cistern",
                    ChildVariables = new VariableList()
                    {
                        new StringVariable(){ Name = "Storage", Value = "traffic_storage_truck_medium"},
                    },
                },
                new ListItemVariable() {
                    Group = "Cars", Text = "Audi A6 (police)", Value = "audi_a6",
                    ChildVariables = new VariableList()
                    {
                        new StringVariable(){ Name = "Storage", Value = "traffic_storage_car"},
                    },
                },
                new ListItemVariable() {
                    Group = "Cars", Text = "Citroën 2CV", Value = "citroen_2cv",
                    ChildVariables = new VariableList()
                    {
                        new StringVariable(){ Name = "Storage", Value = "traffic_storage_car"},
                    },
                },
                new ListItemVariable() {
                    Group = "Cars", Text = "Nissan Qashqai (police)", Value = "nissan_qashqai",
                    ChildVariables = new VariableList()
                    {
                        new StringVariable(){ Name = "Storage", Value = "traffic_storage_car"},
                    },
                },
                new ListItemVariable() {
                    Group = "Cars", Text = "Peugeot 208", Value = "peugeot_208",
                    ChildVariables = new VariableList()
                    {
                        new StringVariable(){ Name = "Storage", Value = "traffic_storage_car"},
                    },
                },
                new ListItemVariable() {
                    Group = "Cars", Text = "Renault Clio", Value = "renault_clio",
                    ChildVariables = new VariableList()
                    {
                        new StringVariable(){ Name = "Storage", Value = "traffic_storage_car"},
                    },
                },
            },
                Validators = new List<Validator>()
                    {
                        new NotEmptyValidator() {    AdviceMessage =  "Please select a value." }
                    }
            });

            // Here the spawn-ratio toggle and array are labelled by country, and their initial
            // rows come from the source named IVS.ScsEts2CountriesList instead of the states list.
            // The variable names match the American variant so that the shared build steps can use
            // either one.
            template.Variables.AddRange(new List<Variable>() {
                new ProBooleanVariable(){ Name = "EnableRegionSpawnRatio", Text = "Spawn Ratio by Country", Group = "spawn ratios", Value = false },

                new ScsSpawnRatioArrayVariable() { Name = "RegionSpawnRatio", Text = "Countries", Group = "spawn ratios", InitialValuesSource = "IVS.ScsEts2CountriesList", EnabledSource = "[EnableRegionSpawnRatio]" },
            });
            // ************************************************************************************************

            return template;
        }

        /// <summary>
        /// Builds the variant-neutral template that both region factories extend. It holds the
        /// shared variables, and its BuildActions form an ordered pipeline in which later steps
        /// depend on files and folders created by earlier ones. Calling it alone gives a template
        /// with no VehicleModel or RegionSpawnRatio variables, even though its build actions refer
        /// to them.
        /// </summary>
        public static AiTrafficSkin Default()
        {
            // General info and variables are set in the object initializer. BuildActions is
            // assigned afterwards as a separate statement, so the whole action list is in one
            // place after the variables it refers to.
            var template = new AiTrafficSkin
            {
                // ************************************************************************************************
                // General info
                // ************************************************************************************************
                TemplateName = "AI traffic vehicle skin",
                TemplateDescription = "Create skin for AI traffic vehicles",
                TemplateGroup = "Other",
                TemplateImage = null,
                TemplateDisplayPattern = "[[AI Traffic |]] {{VehicleModel}} {{InternalName}}",

                // ************************************************************************************************
                // Variables
                // ************************************************************************************************
                Variables = new VariableList()
                {
                    new StringVariable()
                    {
                        // InternalName becomes part of almost every output name: the storage file,
                        // the ms2_ look files, the def\vehicle\ai\ms2 subfolder and the country
                        // traffic unit names. Its three validators require a value, check its
                        // format, and check it is not a duplicate, because two skins with the same
                        // name would write to the same paths.
                        Name = "InternalName",
                        Text = "Skin Internal Name",
                        HelpSource = "/docs/references/internal-name-scs",
                        Group = "Basic",
                        Validators = new List<Validator>()
                            {
                                new NotEmptyValidator(),
                                new ScsInternalNameValidator(),
                                new ScsDuplicatedInternalNameValidator()
                            }
                    },
                    new TwoOptionsVariable()
                    {
                        Name = "PoliceCar",
                        Text = "Police Car",
                        Group = "Basic",
                        EnabledSource = "[VehicleModel]={audi_a6,nissan_qashqai,vw_transporter,vw_crafter,ford_explorer,dodge_charger,chevy_impala}",
                        Value = false,
                        TrueValue = "_police",
                        FalseValue = "",
                        QuickHelp = "If checked, your traffic vehicle will be a police car.",

                    },
                    new FloatVariable(){
                        Name = "SpawnRatio", Text = "Spawn Ratio", HelpSource = "/docs/references/spawn-ratio", Group = "Basic", Value = 2.50f,
                        Validators = new List<Validator>()
                        {
                            new NumberRangeValidator() {   MinValue = 0.01f, MaxValue = 9.99f}
                        },
                        QuickHelp = "Spawn Ratio value must be a minimum of 0.01 and no higher than 9.99. We recommend no higher than 4.00."
                    },
                    new BooleanVariable(){ Name = "AllowParked", Text = "Allow Parked", Group = "Basic", Value = true, QuickHelp = "If checked, your traffic vehicle will spawn in parking spots, including in modded maps." },
                    new ListItemArrayVariable()
                    {
                        Name = "CargoType",
                        Text = "Cargo Types",
                        Group = "Basic",
                        EnabledSource = "[VehicleModel]={ford_transit_2016,iveco_daily_tow,vw_transporter,dodge_charger}",
                        QuickHelp = "The cargo that will appear in/on this vehicle",
                        AllowEditing = false,
                        PredefinedValues = new []{
                            new ListItemVariable() {
                                // None is the only item in group All, and its EnabledSource
                                // depends on both the model and PoliceCar. The flashing-light
                                // items below instead require PoliceCar together with the
                                // vw_transporter model. The accessory items carry MaxSpeed and
                                // VehicleMass as child values alongside the cargo choice, and each
                                // one is enabled only for ford_transit_2016.
                                Group = "All", Text="None",Value="none", EnabledSource = "[VehicleModel]!={vw_transporter}|[PoliceCar]!"
                            },
                            new ListItemVariable() {
                                Group = "Accessories", Text="Pipes on roof",Value="pipes",
                                ChildVariables = new VariableList()
                                {
                                    new StringVariable(){ Name = "MaxSpeed", Value = "110"},
                                    new StringVariable(){ Name = "VehicleMass", Value="3000"},
                                },
                                EnabledSource = "[VehicleModel]={ford_transit_2016}"
                            },
                            new ListItemVariable() {
                                Group = "Accessories", Text="Freezer on roof",Value="freezer",
                                ChildVariables = new VariableList()
                                {
                                    new StringVariable(){ Name = "MaxSpeed", Value = "120"},
                                    new StringVariable(){ Name = "VehicleMass", Value="2800"},
                                },
                                EnabledSource = "[VehicleModel]={ford_transit_2016}"
                            },
                            new ListItemVariable() {
                                Group = "Accessories", Text="Glass on side",Value="glass",
                                ChildVariables = new VariableList()
                                {
                                    new StringVariable(){ Name = "MaxSpeed", Value = "70"},
                                    new StringVariable(){ Name = "VehicleMass", Value="3000"},
                                },
                                EnabledSource = "[VehicleModel]={ford_transit_2016}"
                            },
                            new ListItemVariable() {
                                Group = "Accessories", Text="Ladder on roof",Value="lad_roof",
                                ChildVariables = new VariableList()
                                {
                                    new StringVariable(){ Name = "MaxSpeed", Value = "80"},
                                    new StringVariable(){ Name = "VehicleMass", Value="3000"},
                                },
                                EnabledSource = "[VehicleModel]={ford_transit_2016}"
                            },
                            new ListItemVariable() {
                                Group = "Accessories", Text="Ladder on side",Value="lad_side",
                                ChildVariables = new VariableList()
                                {
                                    new StringVariable(){ Name = "MaxSpeed", Value = "80"},
                                    new StringVariable(){ Name = "VehicleMass", Value="3000"},
                                },
                                EnabledSource = "[VehicleModel]={ford_transit_2016}"
                            },
                            new ListItemVariable() {
                                Group = "Accessories", Text="TV antenna on roof",Value="tv",
                                ChildVariables = new VariableList()
                                {
                                    new StringVariable(){ Name = "MaxSpeed", Value = "120"},
                                    new StringVariable(){ Name = "VehicleMass", Value="3500"},
                                },
                                EnabledSource = "[VehicleModel]={ford_transit_2016}"
                            },
                            new ListItemVariable() {
                                Group = "Accessories", Text="Wide bullbar",Value="b",
                                EnabledSource = "[VehicleModel]={dodge_charger}&[PoliceCar]"
                            },
                            new ListItemVariable() {
                                Group = "Police flashing lights", Text="Flashing lights type 1",Value="l1",
                                EnabledSource = "[VehicleModel]={vw_transporter}&[PoliceCar]"
                            },
                            new ListItemVariable() {
                                Group = "Police flashing lights", Text="Flashing lights type 2",Value="l2",
                                EnabledSource = "[VehicleModel]={vw_transporter}&[PoliceCar]"
                            },
                            new ListItemVariable() {
                                Group = "Police flashing lights", Text="Flashing lights type 3",Value="l3",
                                EnabledSource = "[VehicleModel]={vw_transporter}&[PoliceCar]"
                            },

                            new ListItemVariable() {
                                Group = "Cars", Text="Lamborghini Huracan",Value="car1",
                                EnabledSource = "[VehicleModel]={iveco_daily_tow}"
                            },
                            new ListItemVariable() {
                                Group = "Cars", Text="Dirty car",Value="car2",
                                EnabledSource = "[VehicleModel]={iveco_daily_tow}"
                            },
                            new ListItemVariable() {
                                Group = "Cars", Text="Berline",Value="car3",
                                EnabledSource = "[VehicleModel]={iveco_daily_tow}"
                            },
                            new ListItemVariable() {
                                Group = "Cars", Text="Mini Cooper",Value="car4",
                                EnabledSource = "[VehicleModel]={iveco_daily_tow}"
                            },

                        },
                        Value = new []{
                            new ListItemVariable() {
                                // The initial selection is the None item, so the NotEmptyValidator
                                // is satisfied before the user makes any choice. The cargo loops
                                // in the build actions then run once for this single value unless
                                // the user selects other cargo types.
                                Group = "All", Text="None",Value="none"
                            },
                        },
                        Validators = new List<Validator>()
                            {
                                new NotEmptyValidator(){ AdviceMessage = "Please select at least one value."}
                            }
                    },
                    new BooleanVariable(){ Name = "ShareSpawnRatio", Text = "Share spawn ratio", Group = "Basic", EnabledSource = "[VehicleModel]={ford_transit_2016,iveco_daily_tow}", Value = false, QuickHelp = "If checked, spawn ratio will be shared between cargo type selected." },

                    new ScsImageSourceArrayVariable() {
                        Name="VehicleSkins", Text = "Vehicle Skin Images", Group = "images",
                        Validators = new List<Validator>()
                        {
                            new ItemCountValidator(){ MinCount = 1 }
                        }
                    },
                }
            };
            // ************************************************************************************************
            // BuildActions
            // ************************************************************************************************
            template.BuildActions = new List<Logic.Action>()
            {
                ///////////////////////////////////////////////////////////////////////////////////////////
                // Create deffinition and data folder structure
                new PathExistConditionalAction()
                {
                    // This is the first build step, and it is guarded on the per-model output
                    // folder. Its FalseBuildActions set up the model folder: create, copy, strip
                    // looks, and rewrite material and texture paths. That setup is tied to this
                    // folder not existing yet, so several skins for the same model and global name
                    // share one prepared copy.
                    Paths = new List<string>() {
                        @"vehicle\ai\{{Env.GlobalInternalName}}\{{VehicleModel}}\",
                     },
                    FalseBuildActions = new List<Logic.Action>() {
                        new CreateDirectory() {
                            // The target folder is created before CopyFile, because the copy pair
                            // below writes a whole source folder into this exact path.
                            Paths = new List<string>() {
                                @"vehicle\ai\{{Env.GlobalInternalName}}\{{VehicleModel}}\",
                            }
                        },
                        new CopyFile()
                        {
                            Paths = new List<CopyPair>()
                            {
                                new CopyPair()
                                {
                                    // The source is relative to the template's model folder, for
                                    // example bus_tourliner\vehicle\ai\truck\ms2\. The destination
                                    // moves the files under the project's global internal name and
                                    // the model value. That move is why the two following replace
                                    // steps rewrite /truck/ms2/ inside the copied files.
                                    From = @"{{VehicleModel}}\vehicle\ai\truck\ms2\",
                                    To = @"vehicle\ai\{{Env.GlobalInternalName}}\{{VehicleModel}}\",
                                }
                            }
                        },
                        new CleanPmdLooks()
                        {
                            PmdPaths = new List<string>() {
                                @"vehicle\ai\{{Env.GlobalInternalName}}\{{VehicleModel}}\truck.pmd",
                                @"vehicle\ai\{{Env.GlobalInternalName}}\{{VehicleModel}}\lod_01.pmd",
                            },
                            PmcPaths = new List<string>()
                            {
                                 @"vehicle\ai\{{Env.GlobalInternalName}}\{{VehicleModel}}\truck.pmc",
                            }
                        },
                        new ModifyPmdMaterials()
                        {
                            FilePaths = new List<string>() {
                                @"vehicle\ai\{{Env.GlobalInternalName}}\{{VehicleModel}}\truck.pmd",
                                @"vehicle\ai\{{Env.GlobalInternalName}}\{{VehicleModel}}\lod_01.pmd",
                            },
                            MaterialsPath = @"{{VehicleModel}}\",
                            ReplaceData = new ReplacePair()
                            {
                                SearchFor = "/truck/ms2/",
                                ReplaceWith = "/{{Env.GlobalInternalName}}/{{VehicleModel}}/",
                            }
                        },
                        new ModifyTobjFile()
                        {
                            FilePaths = new List<string>() {
                                @"vehicle\ai\{{Env.GlobalInternalName}}\{{VehicleModel}}\*.tobj",
                            },
                            ReplaceData = new ReplacePair()
                            {
                                SearchFor = "/truck/ms2/",
                                ReplaceWith = "/{{Env.GlobalInternalName}}/{{VehicleModel}}/",
                            }
                        },
                    }
                },

                ///////////////////////////////////////////////////////////////////////////////////////////
                // ram_promaster (each look has to have a different look per image uploaded and that is
                // why we need to process it before skins)
                ///////////////////////////////////////////////////////////////////////////////////////////
                new ConditionalAction()
                {
                    ExecuteIf = "[VehicleModel]",
                    Comparison = ComparisonOperator.Equals,
                    ComparisonValue = "ram_promaster",
                    BuildActions = new List<Logic.Action>()
                    {
                        new PathExistConditionalAction()
                        {
                            // The ram_promaster model also needs wheel definitions, wheel files
                            // and a material file outside its model folder. These copies are tied
                            // to the front wheel .sii not existing yet, so a second ram_promaster
                            // skin in the same project reuses the files already written.
                            Paths = new List<string>() {
                                @"def\vehicle\ai_wheel\27_steel_fiat_front.sii",
                            },
                            FalseBuildActions = new List<Logic.Action>() {
                                new CreateDirectory() {
                                    // All three target folders are created first. Two copy pairs
                                    // name single files inside def\vehicle\ai_wheel and
                                    // automat\42, and those destinations have to exist before the
                                    // files are written there.
                                    Paths = new List<string>() {
                                        @"def\vehicle\ai_wheel\",
                                        @"vehicle\wheel\car\27_steel_fiat\",
                                        @"automat\42\",
                                    }
                                },
                                new CopyFile()
                                {
                                    Paths = new List<CopyPair>()
                                    {
                                        new CopyPair()
                                        {
                                            // Each pair keeps the same relative path on both
                                            // sides, so the copied files land at the paths the
                                            // template's own files already use. The automat file
                                            // name is copied verbatim and must match the name used
                                            // in the template's model files.
                                            From= @"{{VehicleModel}}\def\vehicle\ai_wheel\27_steel_fiat_front.sii",
                                            To = @"def\vehicle\ai_wheel\27_steel_fiat_front.sii",
                                        },
                                        new CopyPair()
                                        {
                                            From= @"{{VehicleModel}}\def\vehicle\ai_wheel\27_steel_fiat_rear.sii",
                                            To = @"def\vehicle\ai_wheel\27_steel_fiat_rear.sii",
                                        },
                                        new CopyPair()
                                        {
                                            From= @"{{VehicleModel}}\vehicle\wheel\car\27_steel_fiat\",
                                            To = @"vehicle\wheel\car\27_steel_fiat\",
                                        },
                                        new CopyPair()
                                        {
                                            From= @"{{VehicleModel}}\automat\42\429ae831eea842bc.mat",
                                            To = @"automat\42\429ae831eea842bc.mat",
                                        },
                                    }
                                },
                            }
                        },
                    }
                },

                ///////////////////////////////////////////////////////////////////////////////////////////
                // Create vehicle definition (traffic storage file) CreateDirectory
                new CreateDirectory() {
                    Paths = new List<string>() {
                        @"def\vehicle\ai\ms2\{{InternalName}}\",
                    }
                },
                new WriteTextFile()
                {
                    FileName = @"\def\vehicle\" + "{{VehicleModel.Storage}}.{{InternalName}}.sii",
                    TextLines = new List<string>()
                    {
                        "SiiNunit",
                        "{",
                    }
                },
                new ProcessArrayValues()
                {
                    VariableName = "VehicleSkins", ArrayItemName = "IMAGE", IndexOffset = 1,
                    BuildActions = new List<Logic.Action>()
                    {

                        new NextPmdLook()
                        {
                            // NextPmdLook runs once per uploaded image, after CleanPmdLooks has
                            // cleared the copied models. Each image therefore adds one look.
                            // SkinPath uses {{LOOK:D2}}, which pads the look number to two digits
                            // (look 3 gives skin_03.tobj). ImportImage and GenerateTobjFile below
                            // build the same skin_{{LOOK:D2}} names, so the .tobj named here is
                            // the one they create.
                            PmdPaths = new List<string>()
                            {
                                @"vehicle\ai\{{Env.GlobalInternalName}}\{{VehicleModel}}\truck.pmd",
                                @"vehicle\ai\{{Env.GlobalInternalName}}\{{VehicleModel}}\lod_01.pmd",
                            },
                            PmcPaths = new List<string>()
                            {
                                 @"vehicle\ai\{{Env.GlobalInternalName}}\{{VehicleModel}}\truck.pmc",
                            },
                            SkinPath = "/vehicle/ai/{{Env.GlobalInternalName}}/{{VehicleModel}}/skin_{{LOOK:D2}}.tobj",
                        },
                        #region Write Cargo type files (if any)
                        new ProcessCargoTypeValues()
                        {
                            VariableName = "CargoType", ModelVariableName = "VehicleModel",
                            ModelVariableValidCargoValues = new List<string>(){
                                "ford_transit_2016",
                                "iveco_daily_tow",
                                "vw_transporter",
                                "dodge_charger",
                            },
                            CargoTypePrefix = "_",
                            BuildActions = new List<Logic.Action>()
                            {
                                new AppendTextFile()
                                {
                                    // The storage file was opened with "SiiNunit" and "{" before
                                    // the image loop, and it is closed with "}" after it. Each
                                    // image and cargo pair appends one include line between those
                                    // braces. With prefix "_", InternalName myskin, cargo value
                                    // pipes and index 1, the line includes
                                    // ai/ms2_myskin_pipes_look1.sii, which is the same name the
                                    // third cargo loop gives to its copied traffic file.
                                    FileName = @"\def\vehicle\" + "{{VehicleModel.Storage}}.{{InternalName}}.sii",
                                    TextLines = new List<string>() {
                                        @"@include ""ai/ms2_{{InternalName}}{{CARGOTYPEWITHPREFIX}}_look{{INDEX}}.sii""",
                                    }
                                },
                            }
                        },
                        new ProcessCargoTypeValues()
                        {
                            VariableName = "CargoType", ModelVariableName = "VehicleModel",
                            ModelVariableValidCargoValues = new List<string>(){
                                "ford_transit_2016",
                                "iveco_daily_tow",
                                "vw_transporter",
                                "dodge_charger",
                            },
                            CargoTypePrefix = ".",
                            RatioVariableName = "RATIO", ShareSpawnRatioVariableName = "ShareSpawnRatio",
                            BuildActions = new List<Logic.Action>()
                            {
                                // Check if create ScsSpawnRatio
                                new ConditionalAction()
                                {
                                    // Per-region spawn entries are written only when the
                                    // EnableRegionSpawnRatio toggle from the region factories is
                                    // set. This cargo loop uses "." as its prefix, so the unit
                                    // names it writes use dots (traffic.myskin.pipes.look1) where
                                    // the file names use underscores.
                                    ExecuteIf = "[EnableRegionSpawnRatio]",
                                    BuildActions = new List<Logic.Action>()
                                    {
                                        new ProcessArrayValues()
                                        {
                                            // Each RegionSpawnRatio row supplies {{RATIO}} and
                                            // {{NAME}}. The loop names its own index IDX while the
                                            // lines below use {{INDEX}}, so the look number in
                                            // each entry follows the outer skin loop and not the
                                            // position of the region row.
                                            VariableName = "RegionSpawnRatio", ArrayItemName = "RATIO", ArrayIndexName = "IDX", IndexOffset = 1,
                                            BuildActions = new List<Logic.Action>()
                                            {
                                                new PathExistConditionalAction()
                                                {
                                                    // This guarded CreateDirectory makes the region
                                                    // folder only when it is missing. The traffic file
                                                    // check below relies on this folder existing before
                                                    // it writes a file inside it.
                                                    Paths = new List<string>() {
                                                        @"def\country\{{NAME}}\",
                                                    },
                                                    FalseBuildActions = new List<Logic.Action>()
                                                    {
                                                        new CreateDirectory()
                                                        {
                                                            // The folder is the region name from the current
                                                            // row, for example def\country\<NAME>\. One folder
                                                            // serves every skin, cargo type and look that writes
                                                            // to that region.
                                                            Paths = new List<string>() {
                                                                @"def\country\{{NAME}}\",
                                                            },
                                                        },
                                                    },
                                                },

                                                new PathExistConditionalAction()
                                                {
                                                    Paths = new List<string>() {
                                                        @"def\country\{{NAME}}\traffic.{{Env.GlobalInternalName}}_ai.sii",
                                                    },
                                                    FalseBuildActions = new List<Logic.Action>()
                                                    {
                                                        new WriteTextFile()
                                                        {
                                                            // A new file gets an empty SiiNunit body that ends
                                                            // in a closing brace. The ReplaceFileText below
                                                            // needs that brace, because its regex matches the
                                                            // last } plus any trailing line breaks at the end of
                                                            // the file. Each replacement writes the new
                                                            // country_traffic_info block and then a new closing
                                                            // brace, so entries pile up inside the body: the
                                                            // first entry turns the four-line skeleton into
                                                            // SiiNunit, {, a blank line, the block, a blank
                                                            // line, and }.
                                                            FileName = @"\def\country\{{NAME}}\traffic.{{Env.GlobalInternalName}}_ai.sii",
                                                            TextLines = new List<string>(){ "SiiNunit", "{", "", "}" },
                                                        }
                                                    }
                                                },
                                                new ReplaceFileText()
                                                {
                                                    FilePaths = new List<string>() {
                                                        @"def\country\{{NAME}}\traffic.{{Env.GlobalInternalName}}_ai.sii",
                                                    },
                                                    ReplaceData = new ReplacePair()
                                                    {
                                                        SearchForRegex =@"\}[\r\n]*$",
                                                        ReplaceWithLines = new List<string>()
                                                        {
                                                            "country_traffic_info : .country.info.traffic.{{InternalName}}{{CARGOTYPEWITHPREFIX}}.look{{INDEX}} {",
                                                            @"    object: traffic.{{InternalName}}{{CARGOTYPEWITHPREFIX}}.look{{INDEX}}",
                                                            @"    spawn_ratio : {{RATIO}}",
                                                            "}",
                                                            "",
                                                            "}",
                                                        },
                                                    },
                                                },
                                            },
                                        },
                                    },
                                },
                            }
                        },
                        new ImportImage()
                        { Source = "{{IMAGE}}", Destination = @"vehicle\ai\{{Env.GlobalInternalName}}\{{VehicleModel}}\skin_{{LOOK:D2}}.dds", OutputFormat = ScsImageFormats.SkinFormat },
                        new GenerateTobjFile() { Content = "/vehicle/ai/{{Env.GlobalInternalName}}/{{VehicleModel}}/skin_{{LOOK:D2}}.dds",
                            FileName = @"vehicle\ai\{{Env.GlobalInternalName}}\{{VehicleModel}}\skin_{{LOOK:D2}}.tobj", TobjType = TOBJType.TruckSkin},
                        new ProcessCargoTypeValues()
                        {
                            VariableName = "CargoType", ModelVariableName = "VehicleModel",
                            ModelVariableValidCargoValues = new List<string>(){
                                "ford_transit_2016",
                                "iveco_daily_tow",
                                "vw_transporter",
                                "dodge_charger",
                            },
                            ModelVariableValidPoliceValues = new List<string>(){
                                "audi_a6",
                                "nissan_qashqai",
                                "vw_transporter",
                                "vw_crafter",
                                "ford_explorer",
                                "dodge_charger",
                                "chevy_impala",
                            },
                            CargoTypePrefix = "_",
                            DefaultTrafficFile = "traffic_vehicle.sii",
                            CargoTrafficFile = "traffic_vehicle_cargo.sii",
                            PoliceTrafficFile = "traffic_vehicle_police.sii",
                            PoliceTrafficCargoFile = "traffic_vehicle_police_cargo.sii",
                            ShareSpawnRatioVariableName = "ShareSpawnRatio",
                            BuildActions = new List<Logic.Action>()
                            {
                                new CopyFile()
                                {
                                    // The third cargo loop receives both model lists, the four
                                    // traffic file names and ShareSpawnRatio. These are the inputs
                                    // from which {{TRAFFICFILE}} is filled for each cargo value.
                                    // Both copies use prefix "_", so the look file name matches
                                    // the include line the first cargo loop wrote.
                                    Paths = new List<CopyPair>()
                                    {
                                        new CopyPair()
                                        {
                                            // The traffic file is taken from the model's template
                                            // folder and written to def\vehicle\ai. Its name,
                                            // ms2_<InternalName><cargo>_look<INDEX>.sii, must stay
                                            // identical to the include line in the storage file.
                                            // The chassis copy goes into
                                            // def\vehicle\ai\ms2\<InternalName>\, the folder
                                            // created just before the storage file was opened.
                                            From= @"{{VehicleModel}}\{{TRAFFICFILE}}",
                                            To = @"def\vehicle\ai\ms2_{{InternalName}}{{CARGOTYPEWITHPREFIX}}_look{{INDEX}}.sii",
                                        },
                                        new CopyPair()
                                        {
                                            From= @"{{VehicleModel}}\accessory_chassis_data.sii",
                                            To = @"def\vehicle\ai\ms2\{{InternalName}}\chassis{{CARGOTYPEWITHPREFIX}}_look{{INDEX}}.sii",
                                        },
                                    }
                                },
                                new UpdateTextVariables()
                                {
                                    Paths = new List<string>()
                                    {
                                        @"def\vehicle\ai\ms2_{{InternalName}}{{CARGOTYPEWITHPREFIX}}_look{{INDEX}}.sii",
                                        @"def\vehicle\ai\ms2\{{InternalName}}\chassis{{CARGOTYPEWITHPREFIX}}_look{{INDEX}}.sii",
                                    }
                                }
                            }
                        }
                        #endregion
                    }
                },
                new AppendTextFile()
                {
                    FileName = @"\def\vehicle\" + "{{VehicleModel.Storage}}.{{InternalName}}.sii",
                    TextLines = new List<string>(){ "}" }
                },
                new ConditionalAction()
                {
                    ExecuteIf = "[VehicleModel]",
                    Comparison = ComparisonOperator.Equals,
                    ComparisonValues = new List<string>()
                    {
                        "audi_a6",
                        "nissan_qashqai",
                        "vw_transporter",
                        "vw_crafter",
                        "ford_explorer",
                        "dodge_charger",
                        "chevy_impala",
                    },
                    BuildActions = new List<Logic.Action>()
                    {
                        new ConditionalAction()
                        {
                            // The outer condition lists the same seven models as PoliceCar's
                            // EnabledSource and ModelVariableValidPoliceValues, and this inner
                            // check also requires the PoliceCar toggle. The rename runs after the
                            // closing brace has been appended. For example,
                            // traffic_storage_car.myskin.sii becomes
                            // traffic_storage_police.myskin.sii. The three seven-model lists have
                            // to be changed together.
                            ExecuteIf = "[PoliceCar]",
                            BuildActions = new List<Logic.Action>()
                            {
                                new RenameFile() { Paths =new List<string> { @"\def\vehicle\" + "{{VehicleModel.Storage}}.{{InternalName}}.sii" },
                                NewName = "traffic_storage_police.{{InternalName}}.sii" },
                            }
                        }
                    }
                },
            };
            // The returned template has general info, shared variables and the full action list.
            // It still has no TemplateBaseFolder, VehicleModel variable or region variables, and
            // those come from the callers DefaultAts() and DefaultEts2().
            return template;
        }

        /// <summary>
        /// Builds a new AiTrafficSkin from this one's properties rather than calling a factory
        /// method. That way a template changed after creation keeps its own variables, base folder
        /// and display settings.
        /// </summary>
        public override Template Duplicate()
        {
            // MS2LibraryVersion is set to the version reported by VersionUtils at duplication time
            // rather than copied from the source. Variables goes through VariableList.Duplicate(),
            // while BuildActions, InfoTab and the text fields are assigned from this instance as
            // they are. A property added to AiTrafficSkin or its base has to be added here too, or
            // the copy will not carry it.
            var template = new AiTrafficSkin
            {
                BuildActions = this.BuildActions,
                MS2LibraryVersion = VersionUtils.GetMs2LibVersion(),
                TemplateBaseFolder = this.TemplateBaseFolder,
                TemplateDescription = this.TemplateDescription,
                TemplateGroup = this.TemplateGroup,
                TemplateImage = this.TemplateImage,
                TemplateName = this.TemplateName,
                Variables = this.Variables.Duplicate(),

                TemplateDisplayPattern = this.TemplateDisplayPattern,
                InfoTab = this.InfoTab
            };

            // Returns the new instance typed as Template, as the override signature requires.
            // Callers that need AiTrafficSkin members have to cast it.
            return template;
        }
    }
}
