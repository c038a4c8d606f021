/*
 * Builds the standalone trailer template in two variants. The variants differ in their trailer
 * model list, the region folder segment ("us" or "eu"), the source of the region spawn list and
 * the rear type given to the slave-trailer match variables. DefaultAts and DefaultEts2 both start
 * from Default, which sets the shared metadata and takes its variables from DefaultVariables. Each
 * then inserts its own TrailerModel list at the front, appends spawn-ratio and cargo variables,
 * and attaches DefaultActions followed by CargoActions. Most branching in DefaultActions compares
 * the chosen TrailerModel with fixed value lists, and those lists must stay in step with the
 * EnabledSource lists in DefaultVariables. UpdateTemplate removes axle suffixes from a stored
 * model value, and Duplicate builds a new instance that shares the action list and the info tab.
 */
using ModsStudio2Library.Files.ScsMod;
using ModsStudio2Library.Logic;
using ModsStudio2Library.Logic.Actions;
using ModsStudio2Library.Logic.ScsMod.Actions;
using ModsStudio2Library.Logic.ScsMod.Validators;
using ModsStudio2Library.Logic.Validators;
using ModsStudio2Library.Models.InfoBoxes;
using ModsStudio2Library.Models.ScsMod.Data;
using ModsStudio2Library.Models.ScsMod.Variables;
using ModsStudio2Library.Models.Variables;
using ModsStudio2Library.Models.Variables.ArrayVariables;
using ModsStudio2Library.Models.Variables.ProVariables;
using ModsStudio2Library.Utils;
using ModsStudio2Library.Utils.ScsMod;
using System.Collections.Generic;

namespace ModsStudio2Library.Models.ScsMod.Templates
{
    /// <summary>
    /// Stand Alone Trailer Model
    /// </summary>
    public class StandaloneTrailer : ScsTemplate
    {
        /// <summary>
        /// Builds the variant whose actions use the "us" folder segment and whose slave-trailer
        /// match variables get the rear type "std_28". The order of steps sets the variable order:
        /// Default fills Variables from DefaultVariables, the model list is then inserted at index
        /// 0 so it comes first, and the spawn-ratio and cargo variables are appended at the end.
        /// CargoActions is added after the list from DefaultActions, so the cargo actions sit last
        /// in BuildActions.
        /// </summary>
        public static StandaloneTrailer DefaultAts()
        {
            // The argument reaches only the two ScsTrailerMatchVariable entries in
            // DefaultVariables, as their TrailerType. Every other shared setting comes from
            // Default and stays unchanged until the assignments below.
            StandaloneTrailer template = Default("std_28");
            // Default paths
            template.TemplateBaseFolder = "\\Data\\ModProjects\\ATS\\Templates\\StandaloneTrailer\\";
            // Specific variables
            template.Variables.Insert(0, new ListItemVariable
            {
                Group = "trailer",
                Name = "TrailerModel",
                Text = "Trailer Model",
                PredefinedValues = new ListItemVariable[]{
                    new ListItem
                    {
                        // Each Value here is the token that the ComparisonValues lists in
                        // DefaultActions and the EnabledSource lists in DefaultVariables compare
                        // against. A new entry therefore gets axle-specific material edits,
                        // chassis options or slave support only if its Value is also added to
                        // those lists. Text is the label shown to the user and Group buckets the
                        // entries. This list holds 22 values.
                        Group = "SCS Curtain",
                        Text = "Flatbed 28\"",
                        Value = "flatbed_28f_curtain"
                    },
                    new ListItem
                    {
                        Group = "SCS Curtain",
                        Text = "Flatbed 45\"",
                        Value = "flatbed_45f_curtain"
                    },
                    new ListItem
                    {
                        Group = "SCS Curtain",
                        Text = "Flatbed 53\"",
                        Value = "flatbed_53f_curtain"
                    },
                    new ListItem
                    {
                        Group = "SCS Curtain",
                        Text = "Dropdeck 48\"",
                        Value = "dropdeck_48f_curtain"
                    },
                    new ListItem
                    {
                        Group = "SCS Curtain",
                        Text = "Dropdeck 53\"",
                        Value = "dropdeck_53f_curtain"
                    },
                    new ListItem
                    {
                        Group = "SCS Box",
                        Text = "Dryvan 28\"",
                        Value = "box_28f_dryvan"
                    },
                    new ListItem
                    {
                        Group = "SCS Box",
                        Text = "Dryvan 45\"",
                        Value = "box_45f_dryvan"
                    },
                    new ListItem
                    {
                        Group = "SCS Box",
                        Text = "Dryvan 53\"",
                        Value = "box_53f_dryvan"
                    },
                    new ListItem
                    {
                        Group = "SCS Box",
                        Text = "Insulated 28\"",
                        Value = "box_28f_insulated"
                    },
                    new ListItem
                    {
                        Group = "SCS Box",
                        Text = "Insulated 45\"",
                        Value = "box_45f_insulated"
                    },
                    new ListItem
                    {
                        Group = "SCS Box",
                        Text = "Insulated 53\"",
                        Value = "box_53f_insulated"
                    },
                    new ListItem
                    {
                        Group = "SCS Box",
                        Text = "Reefer 28\"",
                        Value = "box_28f_reefer"
                    },
                    new ListItem
                    {
                        Group = "SCS Box",
                        Text = "Reefer 45\"",
                        Value = "box_45f_reefer"
                    },
                    new ListItem
                    {
                        Group = "SCS Box",
                        Text = "Reefer 53\"",
                        Value = "box_53f_reefer"
                    },
                    new ListItem
                    {
                        Group = "SCS Box",
                        Text = "Chipvan",
                        Value = "chipvan"
                    },
                    new ListItem
                    {
                        Group = "SCS Tank",
                        Text = "Fueltank 43\"",
                        Value = "fueltank_43f"
                    },
                    new ListItem
                    {
                        Group = "SCS Tank",
                        Text = "Fueltank 53\"",
                        Value = "fueltank_53f"
                    },
                    new ListItem
                    {
                        Group = "SCS Tank",
                        Text = "Foodtank 43\"",
                        Value = "foodtank_43f"
                    },
                    new ListItem
                    {
                        Group = "SCS Tank",
                        Text = "Foodtank 48\"",
                        Value = "foodtank_48f"
                    },
                    new ListItem
                    {
                        Group = "SCS Dumper",
                        Text = "Grainhopper 40\"",
                        Value = "grainhopper_40f"
                    },
                    new ListItem
                    {
                        Group = "SCS Dumper",
                        Text = "Grainhopper 50\"",
                        Value = "grainhopper_50f"
                    },
                    new ListItem
                    {
                        Group = "Miscellaneous",
                        Text = "SCS Livestock Belly",
                        Value = "livestock_belly"
                    }
                },
                Validators = new List<Validator>()
                {
                    new NotEmptyValidator()
                    {
                        // Rejects a template with no model selected. Nearly every path in
                        // DefaultActions contains the TrailerModel token, so the whole build
                        // depends on this choice.
                        AdviceMessage = "Please select a value."
                    }
                }
            });
            // The boolean and the array work as a pair. The array's EnabledSource is the bracketed
            // name built from VARIABLE_NAME_ENABLE_REGION_SPAWN_RATIO, and the spawn-ratio block
            // in DefaultActions uses the same bracketed name as its ExecuteIf. InitialValuesSource
            // seeds the array with a list of states. ProcessArrayValues later finds the array by
            // its literal name "RegionSpawnRatio", so that name and the one in DefaultActions must
            // match.
            template.Variables.AddRange(new List<Variable>()
            {
                // Spawn ratio by state
                new ProBooleanVariable
                {
                    // The bracketed conditions elsewhere are built from the constant, not from
                    // this literal. This Name and the constant's value must refer to the same
                    // variable for the switch to gate anything.
                    Name = "EnableRegionSpawnRatio",
                    Text = "Spawn Ratio by State",
                    Group = ValidationHelper.VARIABLE_GROUP_NAME_SPAWN_RATIOS,
                    Value = false
                },
                new ScsSpawnRatioArrayVariable
                {
                    Name = "RegionSpawnRatio",
                    Text = "States",
                    Group = ValidationHelper.VARIABLE_GROUP_NAME_SPAWN_RATIOS,
                    InitialValuesSource = "IVS.ScsAtsStatesList",
                    EnabledSource = $"[{ValidationHelper.VARIABLE_NAME_ENABLE_REGION_SPAWN_RATIO}]"
                }
            });
            // The boolean turns on exclusive cargo. The check-list array takes its options from
            // the saved-cargo source and allows editing. The array's EnabledSource, CargoActions
            // and the trailer_defs step in DefaultActions all use the bracketed
            // VARIABLE_NAME_ENABLE_CARGO, so this one switch decides whether they take effect.
            template.Variables.AddRange(new List<Variable>()
            {
                new ProBooleanVariable
                {
                    // As with the spawn-ratio switch, the conditions read the constant, so this
                    // literal Name and the constant's value have to name the same variable.
                    Name = "EnablCargo",
                    Text = "Use exclusive cargo for this trailer",
                    Group = ValidationHelper.VARIABLE_GROUP_NAME_CARGO,
                    Value = false
                },
                 new ScsAtsCargoArrayVariable()
                 {
                     Name = "CargoList",
                     Text = "Select cargo",
                     Group = ValidationHelper.VARIABLE_GROUP_NAME_CARGO,
                     PredefinedValueSource = ValidationHelper.PREDEFINED_VALUES_SOURCE_SCS_ATS_SAVED_CARGO,
                     DisplayMode = ArrayVariableDisplayMode.CheckList,
                     AllowEditing = true,
                     EnabledSource = $"[{ValidationHelper.VARIABLE_NAME_ENABLE_CARGO}]"
                 },
            });
            template.BuildActions = DefaultActions("us");
            // Appended after the default list, so the exclusive-cargo actions follow the chassis,
            // trailer_defs and image steps.
            template.BuildActions.Add(CargoActions());
            return template;
        }

        /// <summary>
        /// Wraps the BuildActions of a freshly built SimpleCargo.Default() template in one
        /// ConditionalAction keyed on the cargo switch. The whole set therefore depends on that
        /// switch. Each call builds a new SimpleCargo template and keeps only its action list.
        /// </summary>
        public static ConditionalAction CargoActions()
        {
            // ExecuteIf has no Comparison or ComparisonValues, so the condition is the bracketed
            // variable alone, as with the other on/off switches in this file.
            return new ConditionalAction()
            {
                ExecuteIf = $"[{ValidationHelper.VARIABLE_NAME_ENABLE_CARGO}]",
                BuildActions = SimpleCargo.Default().BuildActions,
            };
        }

        /// <summary>
        /// Mirrors DefaultAts with four differences: the "eu" folder segment, the rear type "rear",
        /// an eleven-entry model list and a countries source for the spawn ratios. Its cargo array
        /// uses ScsEts2CargoArrayVariable and the matching saved-cargo source. The variable order
        /// and the action order are built exactly as in DefaultAts.
        /// </summary>
        public static StandaloneTrailer DefaultEts2()
        {
            StandaloneTrailer template = Default("rear");
            // Default paths
            template.TemplateBaseFolder = "\\Data\\ModProjects\\ETS2\\Templates\\StandaloneTrailer\\";
            // Specific variables
            template.Variables.Insert(0, new ListItemVariable
            {
                Group = "trailer",
                Name = "TrailerModel",
                Text = "Trailer Model",
                PredefinedValues = new ListItemVariable[]{
                    new ListItem
                    {
                        // These values reach the same DefaultActions branches as the other list.
                        // curtain, dry_van, reefer and moving_floor match the 3-axle and steerable
                        // 3-axle material steps, and the first three also match the 2-axle step.
                        // chemtank, foodtank, fueltank, livestock, glass_trailer, dumper and
                        // cement_mixer fall through to the single trailer.pmd edit. cement_mixer
                        // and livestock also trigger their own freight-market steps.
                        Group = "SCS Box",
                        Text = "Curtain",
                        Value = "curtain"
                    },
                    new ListItem
                    {
                        Group = "SCS Box",
                        Text = "Dry Van",
                        Value = "dry_van"
                    },
                    new ListItem
                    {
                        Group = "SCS Box",
                        Text = "Reefer",
                        Value = "reefer"
                    },
                    new ListItem
                    {
                        Group = "SCS Box",
                        Text = "Moving Floor",
                        Value = "moving_floor"
                    },
                    new ListItem
                    {
                        Group = "Tank",
                        Text = "Chem Tank",
                        Value = "chemtank"
                    },
                    new ListItem
                    {
                        Group = "Tank",
                        Text = "Food Tank",
                        Value = "foodtank"
                    },
                    new ListItem
                    {
                        Group = "Tank",
                        Text = "Fuel Tank",
                        Value = "fueltank"
                    },
                    new ListItem
                    {
                        Group = "Miscellaneous",
                        Text = "Livestock",
                        Value = "livestock"
                    },
                    new ListItem
                    {
                        Group = "Miscellaneous",
                        Text = "Glass Trailer",
                        Value = "glass_trailer"
                    },
                    new ListItem
                    {
                        Group = "Miscellaneous",
                        Text = "Dumper",
                        Value = "dumper"
                    },
                    new ListItem
                    {
                        Group = "Miscellaneous",
                        Text = "Cement mixer",
                        Value = "cement_mixer"
                    }
                },
                Validators = new List<Validator>()
                {
                    new NotEmptyValidator()
                    {
                        AdviceMessage = "Please select a value."
                    }
                }
            });
            // Same switch-and-array pair as in DefaultAts, but the array is seeded from a list of
            // countries. The spawn-ratio block in DefaultActions writes def\country\{{NAME}} files
            // for whichever list was used.
            template.Variables.AddRange(new List<Variable>()
            {
                // Spawn ratio by country
                new ProBooleanVariable
                {
                    Name = "EnableRegionSpawnRatio",
                    Text = "Spawn Ratio by Country",
                    Group = ValidationHelper.VARIABLE_GROUP_NAME_SPAWN_RATIOS,
                    Value = false
                },
                new ScsSpawnRatioArrayVariable
                {
                    Name = "RegionSpawnRatio",
                    Text = "Countries",
                    Group = ValidationHelper.VARIABLE_GROUP_NAME_SPAWN_RATIOS,
                    InitialValuesSource = "IVS.ScsEts2CountriesList",
                    EnabledSource = $"[{ValidationHelper.VARIABLE_NAME_ENABLE_REGION_SPAWN_RATIO}]"
                }
            });
            template.Variables.AddRange(new List<Variable>()
            {
                new ProBooleanVariable
                {
                    Name = "EnablCargo",
                    Text = "Use exclusive cargo for this trailer",
                    Group = ValidationHelper.VARIABLE_GROUP_NAME_CARGO,
                    Value = false
                },
                 new ScsEts2CargoArrayVariable()
                 {
                     Name = "CargoList",
                     Text = "Select cargo",
                     Group = ValidationHelper.VARIABLE_GROUP_NAME_CARGO,
                     PredefinedValueSource = ValidationHelper.PREDEFINED_VALUES_SOURCE_SCS_ETS2_SAVED_CARGO,
                     DisplayMode = ArrayVariableDisplayMode.CheckList,
                     AllowEditing = true,
                     EnabledSource = $"[{ValidationHelper.VARIABLE_NAME_ENABLE_CARGO}]"
                 },
            });
            // "eu" replaces "us" as the folder segment in every region-dependent path built by
            // DefaultActions.
            template.BuildActions = DefaultActions("eu");
            template.BuildActions.Add(CargoActions());
            return template;
        }
        /// <summary>
        /// Creates the base shared by both variants: name, description, group, display pattern, the
        /// variable list from DefaultVariables and one info box of tutorial links. BuildActions is
        /// not set here; DefaultAts and DefaultEts2 assign it after this returns. rear_type is
        /// passed straight to DefaultVariables.
        /// </summary>
        public static StandaloneTrailer Default(string rear_type)
        {
            // In the display pattern, five braces on each side of the constant produce two literal
            // braces around its value. The square brackets need no escaping. The pattern therefore
            // reads "[[Standalone Trailer |]] {{model-variable-name}}
            // {{internal-name-variable-name}}". The two parts are joined with +.
            return new StandaloneTrailer()
            {
                TemplateName = "Standalone trailer",
                TemplateDescription = "Create a standalone trailer for cargo market or traffic",
                TemplateGroup = "Trailer Skin",
                TemplateImage = null,
                TemplateDisplayPattern = $"[[Standalone Trailer |]] {{{{{ValidationHelper.VARIABLE_NAME_TRAILER_MODEL}}}}}" +
                                         $" {{{{{ValidationHelper.VARIABLE_NAME_INTERNAL_NAME}}}}}",

                Variables = DefaultVariables(rear_type),
                InfoTab = new List<InfoBox>()
                {
                    new LinkBox()
                    {
                        // The single LinkBox in the Info group holds the tutorial video links.
                        // Duplicate assigns this same InfoTab list to every copy.
                        Group = "Info",
                        Title = "Tutorial videos",
                        Links = new List<Link>()
                        {
                            new Link()
                            {
                                Text = "Video: How to Make Your Own Standalone Traffic Truck & Trailer - by Alex Carter",
                                Uri = "https://tutorials.example/watch?v=standalone-traffic-truck-trailer"
                            },
                            new Link()
                            {
                                Text = "Video: Double and triple standalone trailers for ATS using Mods Studio - by Alex Carter",
                                Uri = "https://tutorials.example/watch?v=double-triple-standalone-trailers"
                            }
                        }
                    }
                }
            };
        }

        /// <summary>
        /// Returns the build actions for one region segment, in list order. In the comments below,
        /// {{global}}, {{model}} and {{internal}} are the tokens made from the global internal
        /// name, trailer model and internal name constants. The steps are: copy and patch the model
        /// folder once; create the paint-job folder; add tank or cargo looks; write per-region
        /// spawn files, the traffic include and freight-market definitions; write the preview
        /// .tobj; write chassis, traffic and cargo definitions; and finally import the skin image.
        /// Later steps edit files that earlier steps copy, so the order matters.
        /// </summary>
        private static List<Logic.Action> DefaultActions(string region)
        {
            List<Logic.Action>? actions = new List<Logic.Action>();
            // Checks for the folder vehicle\trailer\<region>\{{global}}\{{model}}\. All the nested
            // work sits in FalseBuildActions, so it runs only when that folder is missing. A later
            // skin with the same global name and model finds the folder and skips the copy, the
            // look cleanup and the "/ms2/" rewrites.
            actions.Add(new PathExistConditionalAction()
            {
                Paths =
                [
                    $"vehicle\\trailer\\{region}\\{{{{{ValidationHelper.VARIABLE_NAME_GLOBAL_INTERNAL_NAME}}}}}\\{{{{{ValidationHelper.VARIABLE_NAME_TRAILER_MODEL}}}}}\\"
                ],
                FalseBuildActions = new List<Logic.Action>()
                {
                    new  CreateDirectory()
                    {
                        Paths =
                        [
                            $"vehicle\\trailer\\{region}\\{{{{{ValidationHelper.VARIABLE_NAME_GLOBAL_INTERNAL_NAME}}}}}\\{{{{{ValidationHelper.VARIABLE_NAME_TRAILER_MODEL}}}}}\\"
                        ],
                    },
                    // Trailer Model Files
                    new CopyFile()
                    {
                        Paths =
                        [
                            new CopyPair()
                            {
                                // The source is the model's own region folder ending in ms2\, for
                                // example {{model}}\vehicle\trailer\eu\ms2\. Its files land under
                                // {{global}}\{{model}}\, which is why each material and tobj step
                                // below replaces the "/ms2/" segment with /{{global}}/{{model}}/.
                                From = $"{{{{{ValidationHelper.VARIABLE_NAME_TRAILER_MODEL}}}}}\\vehicle\\trailer\\{region}\\ms2\\",
                                To = $"\\vehicle\\trailer\\{region}\\{{{{{ValidationHelper.VARIABLE_NAME_GLOBAL_INTERNAL_NAME}}}}}\\{{{{{ValidationHelper.VARIABLE_NAME_TRAILER_MODEL}}}}}\\"
                            }
                        ]
                    },
                    // Tank models
                    new ConditionalAction()
                    {
                        ExecuteIf = $"[{ValidationHelper.VARIABLE_NAME_TRAILER_MODEL}]",
                        Comparison = ComparisonOperator.Equals,
                        ComparisonValues = [ "fueltank_43f", "fueltank_53f", "foodtank_43f", "foodtank_48f"],
                        BuildActions = new List<Logic.Action>()
                        {
                             new  CleanPmdLooks(){
                                // For the four tank models, CleanPmdLooks runs on trailer.pmd,
                                // lod_01.pmd and trailer.pmc right after the copy. It sits inside
                                // the first-copy branch. The matching NextPmdLook further down is
                                // outside that branch and runs whenever a tank model is built. The
                                // ModifyPmdMaterials that follows this conditional patches
                                // lod_01.pmd for every model, not only tanks.
                                PmdPaths = new List<string> {
                                    $"vehicle\\trailer\\{region}\\{{{{{ValidationHelper.VARIABLE_NAME_GLOBAL_INTERNAL_NAME}}}}}\\{{{{{ValidationHelper.VARIABLE_NAME_TRAILER_MODEL}}}}}\\trailer.pmd",
                                    $"vehicle\\trailer\\{region}\\{{{{{ValidationHelper.VARIABLE_NAME_GLOBAL_INTERNAL_NAME}}}}}\\{{{{{ValidationHelper.VARIABLE_NAME_TRAILER_MODEL}}}}}\\lod_01.pmd",
                                },
                                PmcPaths = new List<string> {
                                    $"vehicle\\trailer\\{region}\\{{{{{ValidationHelper.VARIABLE_NAME_GLOBAL_INTERNAL_NAME}}}}}\\{{{{{ValidationHelper.VARIABLE_NAME_TRAILER_MODEL}}}}}\\trailer.pmc",
                                },
                            },
                        },
                    },
                    new ModifyPmdMaterials
                    {
                        FilePaths =
                        [
                            $"vehicle\\trailer\\{region}\\{{{{{ValidationHelper.VARIABLE_NAME_GLOBAL_INTERNAL_NAME}}}}}\\{{{{{ValidationHelper.VARIABLE_NAME_TRAILER_MODEL}}}}}\\lod_01.pmd"
                        ],
                        MaterialsPath = $"{{{{{ValidationHelper.VARIABLE_NAME_TRAILER_MODEL}}}}}\\",
                        ReplaceData = new ReplacePair
                        {
                            SearchFor = "/ms2/",
                            ReplaceWith = $"/{{{{{ValidationHelper.VARIABLE_NAME_GLOBAL_INTERNAL_NAME}}}}}/{{{{{ValidationHelper.VARIABLE_NAME_TRAILER_MODEL}}}}}/"
                        }
                    },
                    // 3 axles - model
                    new ConditionalAction()
                    {
                        ExecuteIf = $"[{ValidationHelper.VARIABLE_NAME_TRAILER_MODEL}]",
                        Comparison = ComparisonOperator.Equals,
                        ComparisonValues = [
                            "curtain",
                            "dry_van",
                            "reefer",
                            "moving_floor",
                            "flatbed_53f_curtain",
                            "dropdeck_48f_curtain",
                            "dropdeck_53f_curtain",
                            "box_53f_reefer",
                            "box_53f_dryvan",
                            "box_53f_insulated"],
                        BuildActions = new List<Logic.Action>()
                        {
                            new ModifyPmdMaterials
                            {
                                // For the ten models in this conditional, trailer_3ax.pmd and
                                // ui_shadow_3ax.pmd have their material paths rewritten. The list
                                // equals the models for which DefaultVariables enables the ch_3ax
                                // chassis option. Any other model goes to FalseBuildActions, where
                                // a nested check decides whether the model has a single
                                // trailer.pmd.
                                FilePaths =
                                [
                                    $"vehicle\\trailer\\{region}\\{{{{{ValidationHelper.VARIABLE_NAME_GLOBAL_INTERNAL_NAME}}}}}\\{{{{{ValidationHelper.VARIABLE_NAME_TRAILER_MODEL}}}}}\\trailer_3ax.pmd",
                                    $"vehicle\\trailer\\{region}\\{{{{{ValidationHelper.VARIABLE_NAME_GLOBAL_INTERNAL_NAME}}}}}\\{{{{{ValidationHelper.VARIABLE_NAME_TRAILER_MODEL}}}}}\\ui_shadow_3ax.pmd"
                                ],
                                MaterialsPath = $"{{{{{ValidationHelper.VARIABLE_NAME_TRAILER_MODEL}}}}}\\",
                                ReplaceData = new ReplacePair
                                {
                                    SearchFor = "/ms2/",
                                    ReplaceWith = $"/{{{{{ValidationHelper.VARIABLE_NAME_GLOBAL_INTERNAL_NAME}}}}}/{{{{{ValidationHelper.VARIABLE_NAME_TRAILER_MODEL}}}}}/"
                                }
                            }
                        },
                        FalseBuildActions = new List<Logic.Action>()
                        {
                            // Single model file
                            new ConditionalAction()
                            {
                                // Reached only by models outside the 3-axle list. The four 45-foot
                                // models listed here have split front and rear 2-axle files that
                                // are handled below. This check therefore has no BuildActions, and
                                // only its FalseBuildActions does work. Trace: "chipvan" is in
                                // neither list and gets trailer.pmd and ui_shadow.pmd rewritten.
                                // "box_45f_reefer" fails the 3-axle test, matches here, and is
                                // left to the front and rear 2-axle steps.
                                ExecuteIf = $"[{ValidationHelper.VARIABLE_NAME_TRAILER_MODEL}]",
                                Comparison = ComparisonOperator.Equals,
                                ComparisonValues = [
                                    "flatbed_45f_curtain", "box_45f_dryvan", "box_45f_insulated", "box_45f_reefer"],
                                FalseBuildActions = new List<Logic.Action>()
                                {
                                    new ModifyPmdMaterials
                                    {
                                        // Uses the same replacement pair as the other material
                                        // steps: "/ms2/" becomes /{{global}}/{{model}}/.
                                        // MaterialsPath points at the model's source folder.
                                        FilePaths =
                                        [
                                            $"vehicle\\trailer\\{region}\\{{{{{ValidationHelper.VARIABLE_NAME_GLOBAL_INTERNAL_NAME}}}}}\\{{{{{ValidationHelper.VARIABLE_NAME_TRAILER_MODEL}}}}}\\trailer.pmd",
                                            $"vehicle\\trailer\\{region}\\{{{{{ValidationHelper.VARIABLE_NAME_GLOBAL_INTERNAL_NAME}}}}}\\{{{{{ValidationHelper.VARIABLE_NAME_TRAILER_MODEL}}}}}\\ui_shadow.pmd"
                                        ],
                                        MaterialsPath = $"{{{{{ValidationHelper.VARIABLE_NAME_TRAILER_MODEL}}}}}\\",
                                        ReplaceData = new ReplacePair
                                        {
                                            SearchFor = "/ms2/",
                                            ReplaceWith = $"/{{{{{ValidationHelper.VARIABLE_NAME_GLOBAL_INTERNAL_NAME}}}}}/{{{{{ValidationHelper.VARIABLE_NAME_TRAILER_MODEL}}}}}/"
                                        }
                                    }
                                }
                            }
                        }
                    },
                    // 2 axles - model
                    new ConditionalAction()
                    {
                        ExecuteIf = $"[{ValidationHelper.VARIABLE_NAME_TRAILER_MODEL}]",
                        Comparison = ComparisonOperator.Equals,
                        ComparisonValues = [
                            "curtain",
                            "dry_van",
                            "reefer",
                            "flatbed_45f_curtain",
                            "flatbed_53f_curtain",
                            "dropdeck_48f_curtain",
                            "dropdeck_53f_curtain"],
                        BuildActions = new List<Logic.Action>()
                        {
                            new ModifyPmdMaterials
                            {
                                // Seven models with a spread 2-axle file; the list matches the
                                // ch_2ax chassis option. A model can fall into several axle lists.
                                // For example, "flatbed_53f_curtain" is patched by the 3-axle,
                                // 2-axle, front 2-axle and 4-axle steps, one pair of files each.
                                FilePaths =
                                [
                                    $"vehicle\\trailer\\{region}\\{{{{{ValidationHelper.VARIABLE_NAME_GLOBAL_INTERNAL_NAME}}}}}\\{{{{{ValidationHelper.VARIABLE_NAME_TRAILER_MODEL}}}}}\\trailer_2ax.pmd",
                                    $"vehicle\\trailer\\{region}\\{{{{{ValidationHelper.VARIABLE_NAME_GLOBAL_INTERNAL_NAME}}}}}\\{{{{{ValidationHelper.VARIABLE_NAME_TRAILER_MODEL}}}}}\\ui_shadow_2ax.pmd"
                                ],
                                MaterialsPath = $"{{{{{ValidationHelper.VARIABLE_NAME_TRAILER_MODEL}}}}}\\",
                                ReplaceData = new ReplacePair
                                {
                                    SearchFor = "/ms2/",
                                    ReplaceWith = $"/{{{{{ValidationHelper.VARIABLE_NAME_GLOBAL_INTERNAL_NAME}}}}}/{{{{{ValidationHelper.VARIABLE_NAME_TRAILER_MODEL}}}}}/"
                                }
                            }
                        }
                    },
                    // 2 axles 'front' - model
                    new ConditionalAction()
                    {
                        ExecuteIf = $"[{ValidationHelper.VARIABLE_NAME_TRAILER_MODEL}]",
                        Comparison = ComparisonOperator.Equals,
                        ComparisonValues = [
                            "flatbed_45f_curtain", "flatbed_53f_curtain", "dropdeck_48f_curtain"
                            , "box_53f_dryvan", "box_53f_insulated", "box_53f_reefer"
                            , "box_45f_dryvan", "box_45f_insulated", "box_45f_reefer"                            ],
                        BuildActions = new List<Logic.Action>()
                        {
                            new ModifyPmdMaterials
                            {
                                // Nine models with a front 2-axle file, matching the ch_2ax_f
                                // option. dropdeck_53f_curtain is in the 2-axle list but not in
                                // this one.
                                FilePaths =
                                [
                                    $"vehicle\\trailer\\{region}\\{{{{{ValidationHelper.VARIABLE_NAME_GLOBAL_INTERNAL_NAME}}}}}\\{{{{{ValidationHelper.VARIABLE_NAME_TRAILER_MODEL}}}}}\\trailer_2ax_f.pmd",
                                    $"vehicle\\trailer\\{region}\\{{{{{ValidationHelper.VARIABLE_NAME_GLOBAL_INTERNAL_NAME}}}}}\\{{{{{ValidationHelper.VARIABLE_NAME_TRAILER_MODEL}}}}}\\ui_shadow_2ax_f.pmd"
                                ],
                                MaterialsPath = $"{{{{{ValidationHelper.VARIABLE_NAME_TRAILER_MODEL}}}}}\\",
                                ReplaceData = new ReplacePair
                                {
                                    SearchFor = "/ms2/",
                                    ReplaceWith = $"/{{{{{ValidationHelper.VARIABLE_NAME_GLOBAL_INTERNAL_NAME}}}}}/{{{{{ValidationHelper.VARIABLE_NAME_TRAILER_MODEL}}}}}/"
                                }
                            }
                        }
                    },
                    // 2 axles 'rear' - model
                    new ConditionalAction()
                    {
                        ExecuteIf = $"[{ValidationHelper.VARIABLE_NAME_TRAILER_MODEL}]",
                        Comparison = ComparisonOperator.Equals,
                        ComparisonValues = [
                            "flatbed_45f_curtain", "box_45f_dryvan", "box_45f_insulated", "box_45f_reefer"],
                        BuildActions = new List<Logic.Action>()
                        {
                            new ModifyPmdMaterials
                            {
                                // Only the four 45-foot models have a rear 2-axle file. They are
                                // the same four that the single-model check excludes, so they get
                                // no trailer.pmd edit.
                                FilePaths =
                                [
                                    $"vehicle\\trailer\\{region}\\{{{{{ValidationHelper.VARIABLE_NAME_GLOBAL_INTERNAL_NAME}}}}}\\{{{{{ValidationHelper.VARIABLE_NAME_TRAILER_MODEL}}}}}\\trailer_2ax_r.pmd",
                                    $"vehicle\\trailer\\{region}\\{{{{{ValidationHelper.VARIABLE_NAME_GLOBAL_INTERNAL_NAME}}}}}\\{{{{{ValidationHelper.VARIABLE_NAME_TRAILER_MODEL}}}}}\\ui_shadow_2ax_r.pmd"
                                ],
                                MaterialsPath = $"{{{{{ValidationHelper.VARIABLE_NAME_TRAILER_MODEL}}}}}\\",
                                ReplaceData = new ReplacePair
                                {
                                    SearchFor = "/ms2/",
                                    ReplaceWith = $"/{{{{{ValidationHelper.VARIABLE_NAME_GLOBAL_INTERNAL_NAME}}}}}/{{{{{ValidationHelper.VARIABLE_NAME_TRAILER_MODEL}}}}}/"
                                }
                            }
                        }
                    },

                    // 3 axles, steerable - model
                    new ConditionalAction()
                    {
                        ExecuteIf = $"[{ValidationHelper.VARIABLE_NAME_TRAILER_MODEL}]",
                        Comparison = ComparisonOperator.Equals,
                        ComparisonValues = [
                            "curtain",
                            "dry_van",
                            "reefer",
                            "moving_floor"],
                        BuildActions = new List<Logic.Action>()
                        {
                            new ModifyPmdMaterials
                            {
                                // Steerable 3-axle files for the four models that match ch_3ax_st.
                                // None of these values appears in the DefaultAts model list.
                                FilePaths =
                                [
                                    $"vehicle\\trailer\\{region}\\{{{{{ValidationHelper.VARIABLE_NAME_GLOBAL_INTERNAL_NAME}}}}}\\{{{{{ValidationHelper.VARIABLE_NAME_TRAILER_MODEL}}}}}\\trailer_3ax_st.pmd",
                                    $"vehicle\\trailer\\{region}\\{{{{{ValidationHelper.VARIABLE_NAME_GLOBAL_INTERNAL_NAME}}}}}\\{{{{{ValidationHelper.VARIABLE_NAME_TRAILER_MODEL}}}}}\\ui_shadow_3ax_st.pmd"
                                ],
                                MaterialsPath = $"{{{{{ValidationHelper.VARIABLE_NAME_TRAILER_MODEL}}}}}\\",
                                ReplaceData = new ReplacePair
                                {
                                    SearchFor = "/ms2/",
                                    ReplaceWith = $"/{{{{{ValidationHelper.VARIABLE_NAME_GLOBAL_INTERNAL_NAME}}}}}/{{{{{ValidationHelper.VARIABLE_NAME_TRAILER_MODEL}}}}}/"
                                }
                            }
                        }
                    },
                    // 4 axles - model
                    new ConditionalAction()
                    {
                        ExecuteIf = $"[{ValidationHelper.VARIABLE_NAME_TRAILER_MODEL}]",
                        Comparison = ComparisonOperator.Equals,
                        ComparisonValues = [
                            "flatbed_53f_curtain"],
                        BuildActions = new List<Logic.Action>()
                        {
                            new ModifyPmdMaterials
                            {
                                // Only flatbed_53f_curtain has a 4-axle file, matching the ch_4ax
                                // option.
                                FilePaths =
                                [
                                    $"vehicle\\trailer\\{region}\\{{{{{ValidationHelper.VARIABLE_NAME_GLOBAL_INTERNAL_NAME}}}}}\\{{{{{ValidationHelper.VARIABLE_NAME_TRAILER_MODEL}}}}}\\trailer_4ax.pmd",
                                    $"vehicle\\trailer\\{region}\\{{{{{ValidationHelper.VARIABLE_NAME_GLOBAL_INTERNAL_NAME}}}}}\\{{{{{ValidationHelper.VARIABLE_NAME_TRAILER_MODEL}}}}}\\ui_shadow_4ax.pmd"
                                ],
                                MaterialsPath = $"{{{{{ValidationHelper.VARIABLE_NAME_TRAILER_MODEL}}}}}\\",
                                ReplaceData = new ReplacePair
                                {
                                    SearchFor = "/ms2/",
                                    ReplaceWith = $"/{{{{{ValidationHelper.VARIABLE_NAME_GLOBAL_INTERNAL_NAME}}}}}/{{{{{ValidationHelper.VARIABLE_NAME_TRAILER_MODEL}}}}}/"
                                }
                            }
                        }
                    },
                    //Pma files
                    new PathExistConditionalAction()
                    {
                        Paths = [$"vehicle\\trailer\\{region}\\{{{{{ValidationHelper.VARIABLE_NAME_GLOBAL_INTERNAL_NAME}}}}}\\{{{{{ValidationHelper.VARIABLE_NAME_TRAILER_MODEL}}}}}\\anim.pma"],
                        TrueBuildActions = new List<Logic.Action>()
                        {
                            new  CleanPmdLooks(){
                                // If anim.pma is present, cargo.pmd and cargo_lod_01.pmd first
                                // have their looks cleaned and then their materials rewritten. The
                                // check looks at the destination folder, so it depends on the
                                // CopyFile above having run in this same branch. The later
                                // regular-cargo step repeats the same anim.pma test to add looks.
                                PmdPaths = new List<string> {
                                    $"vehicle\\trailer\\{region}\\{{{{{ValidationHelper.VARIABLE_NAME_GLOBAL_INTERNAL_NAME}}}}}\\{{{{{ValidationHelper.VARIABLE_NAME_TRAILER_MODEL}}}}}\\cargo.pmd",
                                    $"vehicle\\trailer\\{region}\\{{{{{ValidationHelper.VARIABLE_NAME_GLOBAL_INTERNAL_NAME}}}}}\\{{{{{ValidationHelper.VARIABLE_NAME_TRAILER_MODEL}}}}}\\cargo_lod_01.pmd",
                                }
                            },
                            new ModifyPmdMaterials
                            {
                                FilePaths =
                                [
                                    $"vehicle\\trailer\\{region}\\{{{{{ValidationHelper.VARIABLE_NAME_GLOBAL_INTERNAL_NAME}}}}}\\{{{{{ValidationHelper.VARIABLE_NAME_TRAILER_MODEL}}}}}\\cargo.pmd",
                                    $"vehicle\\trailer\\{region}\\{{{{{ValidationHelper.VARIABLE_NAME_GLOBAL_INTERNAL_NAME}}}}}\\{{{{{ValidationHelper.VARIABLE_NAME_TRAILER_MODEL}}}}}\\cargo_lod_01.pmd"
                                ],
                                MaterialsPath = $"{{{{{ValidationHelper.VARIABLE_NAME_TRAILER_MODEL}}}}}\\",
                                ReplaceData = new ReplacePair
                                {
                                    SearchFor = "/ms2/",
                                    ReplaceWith = $"/{{{{{ValidationHelper.VARIABLE_NAME_GLOBAL_INTERNAL_NAME}}}}}/{{{{{ValidationHelper.VARIABLE_NAME_TRAILER_MODEL}}}}}/"
                                }
                            }
                        }
                    },
                    // Trailer brace (if present)
                    new PathExistConditionalAction()
                    {
                        Paths = [$"vehicle\\trailer\\{region}\\{{{{{ValidationHelper.VARIABLE_NAME_GLOBAL_INTERNAL_NAME}}}}}\\{{{{{ValidationHelper.VARIABLE_NAME_TRAILER_MODEL}}}}}\\trailer_brace.pma"],
                        TrueBuildActions = new List<Logic.Action>()
                        {
                            new ModifyPmdMaterials
                            {
                                // The presence of trailer_brace.pma decides whether
                                // trailer_brace.pmd is patched. The test and the edit use two
                                // extensions of the same base name.
                                FilePaths =
                                [
                                    $"vehicle\\trailer\\{region}\\{{{{{ValidationHelper.VARIABLE_NAME_GLOBAL_INTERNAL_NAME}}}}}\\{{{{{ValidationHelper.VARIABLE_NAME_TRAILER_MODEL}}}}}\\trailer_brace.pmd"
                                ],
                                MaterialsPath = $"{{{{{ValidationHelper.VARIABLE_NAME_TRAILER_MODEL}}}}}\\",
                                ReplaceData = new ReplacePair
                                {
                                    SearchFor = "/ms2/",
                                    ReplaceWith = $"/{{{{{ValidationHelper.VARIABLE_NAME_GLOBAL_INTERNAL_NAME}}}}}/{{{{{ValidationHelper.VARIABLE_NAME_TRAILER_MODEL}}}}}/"
                                }
                            }
                        }
                    },
                    // Cables(if present)
                    new PathExistConditionalAction()
                    {
                        Paths = [$"vehicle\\trailer\\{region}\\{{{{{ValidationHelper.VARIABLE_NAME_GLOBAL_INTERNAL_NAME}}}}}\\{{{{{ValidationHelper.VARIABLE_NAME_TRAILER_MODEL}}}}}\\trlr_cables.pmd"],
                        TrueBuildActions = new List<Logic.Action>()
                        {
                            new ModifyPmdMaterials
                            {
                                // Here the test and the edit use the same file, trlr_cables.pmd,
                                // so models without it skip the step. The ModifyTobjFile that
                                // follows is the last step of the first-copy branch. It applies
                                // the same "/ms2/" rewrite to every file matching *.tobj in the
                                // model folder.
                                FilePaths =
                                [
                                    $"vehicle\\trailer\\{region}\\{{{{{ValidationHelper.VARIABLE_NAME_GLOBAL_INTERNAL_NAME}}}}}\\{{{{{ValidationHelper.VARIABLE_NAME_TRAILER_MODEL}}}}}\\trlr_cables.pmd"
                                ],
                                MaterialsPath = $"{{{{{ValidationHelper.VARIABLE_NAME_TRAILER_MODEL}}}}}\\",
                                ReplaceData = new ReplacePair
                                {
                                    SearchFor = "/ms2/",
                                    ReplaceWith = $"/{{{{{ValidationHelper.VARIABLE_NAME_GLOBAL_INTERNAL_NAME}}}}}/{{{{{ValidationHelper.VARIABLE_NAME_TRAILER_MODEL}}}}}/"
                                }
                            }
                        }
                    },
                    // Texture objects
                    new ModifyTobjFile
                    {
                        FilePaths =
                        [
                            $"\\vehicle\\trailer\\{region}\\{{{{{ValidationHelper.VARIABLE_NAME_GLOBAL_INTERNAL_NAME}}}}}\\{{{{{ValidationHelper.VARIABLE_NAME_TRAILER_MODEL}}}}}\\*.tobj"
                        ],
                        ReplaceData = new ReplacePair
                        {
                            SearchFor = "/ms2/",
                            ReplaceWith = $"/{{{{{ValidationHelper.VARIABLE_NAME_GLOBAL_INTERNAL_NAME}}}}}/{{{{{ValidationHelper.VARIABLE_NAME_TRAILER_MODEL}}}}}/"
                        }
                    },
                }
            });
            // Models with regular skin suggestion
            actions.Add(new CreateDirectory()
            {
                Paths =
                [
                    $"def\\vehicle\\trailer\\{{{{{ValidationHelper.VARIABLE_NAME_INTERNAL_NAME}}}}}\\company_paint_job\\"
                ],
            });
            // The CreateDirectory just above makes
            // def\vehicle\trailer\{{internal}}\company_paint_job\ for every model; the chassis
            // block later copies paint_job.sii into it. This conditional runs for the four tank
            // models outside the first-copy guard. NextPmdLook receives the same three files the
            // guard branch cleaned, and GenerateTobjFile then writes the skin texture object for
            // that look.
            actions.Add(new ConditionalAction()
            {
                ExecuteIf = $"[{ValidationHelper.VARIABLE_NAME_TRAILER_MODEL}]",
                Comparison = ComparisonOperator.Equals,
                ComparisonValues = [
                    "fueltank_43f",
                    "fueltank_53f",
                    "foodtank_43f",
                    "foodtank_48f"],
                BuildActions =
                [
                    new NextPmdLook
                    {
                        // SkinPath uses forward slashes and a leading slash, while the
                        // GenerateTobjFile FileName uses backslashes without one. Both name
                        // skin_{{LOOK:D2}}.tobj in vehicle/trailer/<region>/{{global}}/{{model}}/.
                        // The .tobj content points at {{internal}}.dds, which ImportImage writes
                        // at the end of DefaultActions.
                        PmdPaths = new List<string> {
                            $"vehicle\\trailer\\{region}\\{{{{{ValidationHelper.VARIABLE_NAME_GLOBAL_INTERNAL_NAME}}}}}\\{{{{{ValidationHelper.VARIABLE_NAME_TRAILER_MODEL}}}}}\\trailer.pmd",
                            $"vehicle\\trailer\\{region}\\{{{{{ValidationHelper.VARIABLE_NAME_GLOBAL_INTERNAL_NAME}}}}}\\{{{{{ValidationHelper.VARIABLE_NAME_TRAILER_MODEL}}}}}\\lod_01.pmd",
                        },
                        PmcPaths = new List<string> {
                            $"vehicle\\trailer\\{region}\\{{{{{ValidationHelper.VARIABLE_NAME_GLOBAL_INTERNAL_NAME}}}}}\\{{{{{ValidationHelper.VARIABLE_NAME_TRAILER_MODEL}}}}}\\trailer.pmc",
                        },
                        SkinPath = $"/vehicle/trailer/{region}/{{{{{ValidationHelper.VARIABLE_NAME_GLOBAL_INTERNAL_NAME}}}}}/{{{{{ValidationHelper.VARIABLE_NAME_TRAILER_MODEL}}}}}/skin_{{{{LOOK:D2}}}}.tobj"
                    },
                    new GenerateTobjFile
                    {
                        FileName = $"vehicle\\trailer\\{region}\\{{{{{ValidationHelper.VARIABLE_NAME_GLOBAL_INTERNAL_NAME}}}}}\\{{{{{ValidationHelper.VARIABLE_NAME_TRAILER_MODEL}}}}}\\skin_{{{{LOOK:D2}}}}.tobj",
                        Content = $"/vehicle/trailer/{region}/{{{{{ValidationHelper.VARIABLE_NAME_GLOBAL_INTERNAL_NAME}}}}}/{{{{{ValidationHelper.VARIABLE_NAME_TRAILER_MODEL}}}}}/{{{{{ValidationHelper.VARIABLE_NAME_INTERNAL_NAME}}}}}.dds",
                        TobjType = TOBJType.TrailerSkin
                    }
                ]
            });
            //Regular cargo
            actions.Add(new PathExistConditionalAction()
            {
                Paths = [$"vehicle\\trailer\\{region}\\{{{{{ValidationHelper.VARIABLE_NAME_GLOBAL_INTERNAL_NAME}}}}}\\{{{{{ValidationHelper.VARIABLE_NAME_TRAILER_MODEL}}}}}\\anim.pma"],
                TrueBuildActions = new List<Logic.Action>()
                {
                    new NextPmdLook
                    {
                        // Repeats the anim.pma test outside the first-copy guard, so the cargo
                        // meshes of models that have one get a look on each build, not only when
                        // the model folder is first created. After the look, the model's
                        // accessory_cargo_data.sii is copied to
                        // def\vehicle\trailer\{{internal}}\cargo.sii, its tokens are filled, and
                        // the same skin_{{LOOK:D2}}.tobj pattern as the tank branch is written.
                        PmdPaths = new List<string> {
                            $"vehicle\\trailer\\{region}\\{{{{{ValidationHelper.VARIABLE_NAME_GLOBAL_INTERNAL_NAME}}}}}\\{{{{{ValidationHelper.VARIABLE_NAME_TRAILER_MODEL}}}}}\\cargo.pmd",
                            $"vehicle\\trailer\\{region}\\{{{{{ValidationHelper.VARIABLE_NAME_GLOBAL_INTERNAL_NAME}}}}}\\{{{{{ValidationHelper.VARIABLE_NAME_TRAILER_MODEL}}}}}\\cargo_lod_01.pmd",
                        },
                        SkinPath = $"/vehicle/trailer/{region}/{{{{{ValidationHelper.VARIABLE_NAME_GLOBAL_INTERNAL_NAME}}}}}/{{{{{ValidationHelper.VARIABLE_NAME_TRAILER_MODEL}}}}}/skin_{{{{LOOK:D2}}}}.tobj"
                    },
                    new CopyFile
                    {
                        Paths =
                        [
                            new CopyPair
                            {
                                // UpdateTextVariables reads the file this copy writes, so the two
                                // have to stay in this order.
                                From = $"{{{{{ValidationHelper.VARIABLE_NAME_TRAILER_MODEL}}}}}\\accessory_cargo_data.sii",
                                To = $"def\\vehicle\\trailer\\{{{{{ValidationHelper.VARIABLE_NAME_INTERNAL_NAME}}}}}\\cargo.sii",
                            },
                        ]
                    },
                    new UpdateTextVariables
                    {
                        Paths =
                        [
                            $"def\\vehicle\\trailer\\{{{{{ValidationHelper.VARIABLE_NAME_INTERNAL_NAME}}}}}\\cargo.sii",
                        ],
                    },
                    new GenerateTobjFile
                    {
                        FileName = $"vehicle\\trailer\\{region}\\{{{{{ValidationHelper.VARIABLE_NAME_GLOBAL_INTERNAL_NAME}}}}}\\{{{{{ValidationHelper.VARIABLE_NAME_TRAILER_MODEL}}}}}\\skin_{{{{LOOK:D2}}}}.tobj",
                        Content = $"/vehicle/trailer/{region}/{{{{{ValidationHelper.VARIABLE_NAME_GLOBAL_INTERNAL_NAME}}}}}/{{{{{ValidationHelper.VARIABLE_NAME_TRAILER_MODEL}}}}}/{{{{{ValidationHelper.VARIABLE_NAME_INTERNAL_NAME}}}}}.dds",
                        TobjType = TOBJType.TrailerSkin
                    },

                }
            });
            // Spawn ratio by state
            actions.Add(new ConditionalAction()
            {
                ExecuteIf = $"[{ValidationHelper.VARIABLE_NAME_ENABLE_REGION_SPAWN_RATIO}]",
                BuildActions = new List<Logic.Action>()
                {
                    new ProcessArrayValues()
                    {
                        // Walks the array named "RegionSpawnRatio" with ArrayItemName "RATIO" and
                        // IndexOffset 1. The nested actions use {{NAME}} in their paths, and the
                        // cargo step below uses "RATIO" as its RatioVariableName, matching
                        // ArrayItemName here. The whole block runs only under the region spawn
                        // switch.
                        VariableName = "RegionSpawnRatio",
                        ArrayItemName = "RATIO",
                        IndexOffset = 1,
                        BuildActions = new List<Logic.Action>()
                        {
                            new PathExistConditionalAction()
                            {
                                // def\country\{{NAME}}\ is created only when missing, so a folder
                                // made by an earlier skin or entry is reused.
                                Paths = [$"def\\country\\{{{{NAME}}}}\\"],
                                FalseBuildActions = new List<Logic.Action>()
                                {
                                        new  CreateDirectory()
                                        {
                                            // This path is identical to the checked path. The two
                                            // must stay equal, or the directory would be recreated
                                            // on every run, or the traffic file below would point
                                            // into a folder that does not exist.
                                            Paths =
                                            [
                                                $"def\\country\\{{{{NAME}}}}\\"
                                            ],
                                        },
                                }
                            },
                            new PathExistConditionalAction()
                            {
                                Paths = [$"def\\country\\{{{{NAME}}}}\\traffic.{{{{{ValidationHelper.VARIABLE_NAME_GLOBAL_INTERNAL_NAME}}}}}_trailer.sii"],
                                FalseBuildActions = new List<Logic.Action>()
                                {
                                    new WriteTextFile()
                                    {
                                        // The traffic file is written only when absent. It starts
                                        // as an empty SiiNunit unit: "SiiNunit", "{", an empty
                                        // line and "}". Later skins with the same global internal
                                        // name find the file and skip this step, so their blocks
                                        // collect in one file per country.
                                        FileName = $"\\def\\country\\{{{{NAME}}}}\\traffic.{{{{{ValidationHelper.VARIABLE_NAME_GLOBAL_INTERNAL_NAME}}}}}_trailer.sii",
                                        TextLines = [
                                            "SiiNunit" ,
                                            "{" ,
                                            "" ,
                                            "}"]
                                    }
                                }
                            },
                            new ProcessCargoTypeValues()
                            {
                                VariableName = "CargoType",
                                ModelVariableName = ValidationHelper.VARIABLE_NAME_TRAILER_MODEL,
                                ModelVariableValidCargoValues = ["livestock", "livestock_belly"],
                                CargoTypePrefix = ".",
                                RatioVariableName = "RATIO",
                                ShareSpawnRatioVariableName = "ShareSpawnRatio",
                                BuildActions = new List<Logic.Action>()
                                {
                                    new ReplaceFileText()
                                    {
                                        FilePaths =
                                        [
                                            $"def\\country\\{{{{NAME}}}}\\traffic.{{{{{ValidationHelper.VARIABLE_NAME_GLOBAL_INTERNAL_NAME}}}}}_trailer.sii"
                                        ],
                                        ReplaceData = new ReplacePair()
                                        {
                                            SearchForRegex = "\\}[\\r\\n]*$",
                                            ReplaceWithLines = ["country_traffic_info : .country.info.traffic." + $"{{{{{ValidationHelper.VARIABLE_NAME_INTERNAL_NAME}}}}}"+" {",
                                                "    object: traffic.trailer."+$"{{{{{ValidationHelper.VARIABLE_NAME_INTERNAL_NAME}}}}}"+"{{CARGOTYPEWITHPREFIX}}.default",
                                                "    spawn_frequency : {{RATIO}}",
                                                "}",
                                                "",
                                                "}"]
                                        }
                                    }
                                }
                            }
                        }
                    },
                }
            });
            // Traffic
            actions.Add(new ConditionalAction()
            {
                ExecuteIf = $"[{ValidationHelper.VARIABLE_NAME_ENABLE_TRAFFIC}]",
                BuildActions = new List<Logic.Action>()
                {
                    new WriteTextFile()
                    {
                        // This file is written in three parts. This WriteTextFile opens the unit
                        // with "SiiNunit" and "{", the ProcessCargoTypeValues step appends
                        // @include lines through its nested action, and the final AppendTextFile
                        // adds "}". Moving the closing append earlier would leave the includes
                        // outside the unit. The file name starts with the {{TrailerInclude}}
                        // token, so its name follows the ScsTrailerIncludeVariable.
                        FileName = $"\\def\\vehicle\\{{{{TrailerInclude}}}}.{{{{{ValidationHelper.VARIABLE_NAME_INTERNAL_NAME}}}}}.sii",
                        TextLines = [
                            "SiiNunit" ,
                            "{"
                        ]
                    },
                    new ProcessCargoTypeValues()
                    {

                        VariableName = "CargoType",
                        ModelVariableName = ValidationHelper.VARIABLE_NAME_TRAILER_MODEL,
                        ModelVariableValidCargoValues = ["livestock", "livestock_belly"],
                        CargoTypePrefix = "_",
                        BuildActions = new List<Logic.Action>()
                        {
                            new AppendTextFile()
                            {
                                // Each include names
                                // trailer/{{internal}}{{CARGOTYPEWITHPREFIX}}_ms2traffic.sui,
                                // relative to def\vehicle. These are the files the chassis block
                                // writes as
                                // def\vehicle\trailer\{{internal}}{{CARGOTYPEWITHPREFIX}}_ms2traffic.sui.
                                // Both ProcessCargoTypeValues steps use "_" as CargoTypePrefix,
                                // and the two must stay equal for the names to line up.
                                FileName = $"\\def\\vehicle\\{{{{TrailerInclude}}}}.{{{{{ValidationHelper.VARIABLE_NAME_INTERNAL_NAME}}}}}.sii",
                                TextLines = [
                                    $"@include \"trailer/{{{{{ValidationHelper.VARIABLE_NAME_INTERNAL_NAME}}}}}"+"{{CARGOTYPEWITHPREFIX}}_ms2traffic.sui\""
                                ]
                            }
                        }
                    },
                    new AppendTextFile()
                    {
                        FileName = $"\\def\\vehicle\\{{{{TrailerInclude}}}}.{{{{{ValidationHelper.VARIABLE_NAME_INTERNAL_NAME}}}}}.sii",
                        TextLines = [
                            "}"
                        ]
                    }
                }
            });
            //Trailer Storage
            actions.Add(new ConditionalAction()
            {
                ExecuteIf = $"[{ValidationHelper.VARIABLE_NAME_ENABLE_MARKET}]",
                BuildActions = new List<Logic.Action>()
                {
                    new WriteTextFile()
                    {
                        // The content is fixed, so one write is enough: a unit that includes
                        // trailer/{{internal}}_ms2.sui. The chassis block later copies that file
                        // from trailer{{CHASSISFILESUFFIX}}.sui and may overwrite it with chrome,
                        // double or triple variants. The freight-market switch that gates this
                        // block defaults to true in DefaultVariables.
                        FileName = $"\\def\\vehicle\\trailer_storage.{{{{{ValidationHelper.VARIABLE_NAME_INTERNAL_NAME}}}}}.sii",
                        TextLines = [
                            "SiiNunit" ,
                            "{" ,
                            $"@include \"trailer/{{{{{ValidationHelper.VARIABLE_NAME_INTERNAL_NAME}}}}}_ms2.sui\"",
                            "}"
                        ]
                    },
                    new ConditionalAction()
                    {
                        ExecuteIf = $"[{ValidationHelper.VARIABLE_NAME_TRAILER_MODEL}]",
                        Comparison = ComparisonOperator.Equals,
                        ComparisonValue = "cement_mixer",
                        BuildActions = new List<Logic.Action>()
                        {
                            new PathExistConditionalAction()
                            {
                                // Runs only for cement_mixer, the single ComparisonValue. If
                                // def\cargo\concrete\ exists, a body_types[] line is appended to
                                // concrete.sui. Otherwise the folder is created and concrete.sui
                                // is copied from the model's source folder. The per-skin
                                // cement_mixer.sii copy below runs in both cases.
                                Paths = [ "def\\cargo\\concrete\\"  ],
                                TrueBuildActions = new List<Logic.Action>()
                                {
                                    new ReplaceFileText()
                                    {
                                        // Uses the same closing-brace pattern as the country
                                        // files. The last "}" and any trailing breaks are replaced
                                        // by "    body_types[]: _cememix{{LOOK:D2}}" and a new
                                        // "}", so each extra cement mixer adds one line inside the
                                        // unit.
                                        FilePaths =
                                        [
                                            "def\\cargo\\concrete.sui"
                                        ],
                                        ReplaceData = new ReplacePair()
                                        {
                                            SearchForRegex = "\\}[\\r\\n]*$",
                                            ReplaceWithLines = ["    body_types[]: _cememix{{LOOK:D2}}",
                                                "}"]
                                        }
                                    }
                                },
                                FalseBuildActions = new List<Logic.Action>()
                                {
                                    new  CreateDirectory()
                                    {
                                        // Created before the copy below so that concrete.sui has
                                        // somewhere to go. The per-skin .sii copy after this
                                        // conditional also writes into this folder.
                                        Paths =
                                        [
                                            "def\\cargo\\concrete\\"
                                        ],
                                    },
                                    new CopyFile()
                                    {
                                        Paths =
                                        [
                                            new CopyPair
                                            {
                                                // These From values spell the token literally as
                                                // {{TrailerModel}} instead of building it from the
                                                // constant, so they work only while that is the
                                                // model variable's name.
                                                From = "{{TrailerModel}}\\concrete.sui",
                                                To = "def\\cargo\\concrete.sui",
                                            },
                                        ]
                                    },
                                }
                            },
                            new CopyFile()
                            {
                                Paths =
                                [
                                    new CopyPair
                                    {
                                        // Copies to def\cargo\concrete\{{internal}}.sii and then
                                        // fills its tokens. Because the name is per skin, several
                                        // cement mixers can sit side by side in the folder.
                                        From = "{{TrailerModel}}\\cement_mixer.sii",
                                        To = $"def\\cargo\\concrete\\{{{{{ValidationHelper.VARIABLE_NAME_INTERNAL_NAME}}}}}.sii",
                                    },
                                ]
                            },
                            new UpdateTextVariables
                            {
                                Paths =
                                [
                                   $"def\\cargo\\concrete\\{{{{{ValidationHelper.VARIABLE_NAME_INTERNAL_NAME}}}}}.sii",
                                ],
                            }
                        }
                    },
                    new ConditionalAction()
                    {
                        ExecuteIf = $"[{ValidationHelper.VARIABLE_NAME_TRAILER_MODEL}]",
                        Comparison = ComparisonOperator.Equals,
                        ComparisonValues = [ "livestock", "livestock_belly"],
                        BuildActions = new List<Logic.Action>()
                        {
                            new ProcessCargoPredefinedValues()
                            {
                                // For the two livestock models, ProcessCargoPredefinedValues runs
                                // its nested actions with the CargoType variable and the model
                                // variable as inputs. The nested paths use {{CARGOMATCHFOLDER}}
                                // and {{CARGOMATCHFILE}}. If the folder exists, a
                                // compatible_body[] line is inserted into the match file. If it is
                                // missing, the folder is created and seeded from the model's
                                // cargo_model_match.sii, whose tokens are then filled.
                                VariableName = "CargoType",
                                TrailerVariableName = ValidationHelper.VARIABLE_NAME_TRAILER_MODEL,
                                BuildActions = new List<Logic.Action>()
                                {
                                    new PathExistConditionalAction()
                                    {
                                        // The existence test uses the folder while the edit and
                                        // the copy target the file. A folder created without that
                                        // file would take the edit branch against a missing file.
                                        Paths = [ "def\\cargo\\{{CARGOMATCHFOLDER}}\\"  ],
                                        TrueBuildActions = new List<Logic.Action>()
                                        {
                                            new ReplaceFileText()
                                            {
                                                // A plain-text replacement of "data_path[]" with two
                                                // lines: a compatible_body[] entry pointing at
                                                // /def/vehicle/trailer/{{InternalName}}/chassis.sii,
                                                // then the original "    data_path[]" key. The key
                                                // is kept and the new entry lands just before it.
                                                // Livestock models go through the chassis block's
                                                // FalseBuildActions, which writes exactly that
                                                // chassis.sii.
                                                FilePaths =
                                                [
                                                    "def\\cargo\\{{CARGOMATCHFILE}}"
                                                ],
                                                ReplaceData = new ReplacePair()
                                                {
                                                    SearchFor = "data_path[]",
                                                    ReplaceWithLines = ["compatible_body[]: \"/def/vehicle/trailer/{{InternalName}}/chassis.sii\"",
                                                        "    data_path[]"
                                                    ]
                                                }
                                            }
                                        },
                                        FalseBuildActions = new List<Logic.Action>()
                                        {
                                            new  CreateDirectory()
                                            {
                                            // The folder is created before the copy targets it.
                                            // The copy and the token fill below run only on this
                                            // first-time path.
                                            Paths =
                                            [
                                                "def\\cargo\\{{CARGOMATCHFOLDER}}\\"
                                            ],
                                            },
                                            new CopyFile()
                                            {
                                                Paths =
                                                [
                                                    new CopyPair
                                                    {
                                                        From = "{{TrailerModel}}\\cargo_model_match.sii",
                                                        To = "def\\cargo\\{{CARGOMATCHFILE}}",
                                                    },
                                                ]
                                            },
                                            new UpdateTextVariables
                                            {
                                                Paths =
                                                [
                                                "def\\cargo\\{{CARGOMATCHFILE}}",
                                                ],
                                            }
                                        }
                                    },
                                }
                            }
                        }
                    },
                }
            });
            // Preview Skin
            actions.Add(new GenerateTobjFile
            {
                FileName = $"vehicle\\trailer\\{region}\\{{{{{ValidationHelper.VARIABLE_NAME_GLOBAL_INTERNAL_NAME}}}}}\\{{{{{ValidationHelper.VARIABLE_NAME_TRAILER_MODEL}}}}}\\{{{{{ValidationHelper.VARIABLE_NAME_INTERNAL_NAME}}}}}.tobj",
                Content = $"/vehicle/trailer/{region}/{{{{{ValidationHelper.VARIABLE_NAME_GLOBAL_INTERNAL_NAME}}}}}/{{{{{ValidationHelper.VARIABLE_NAME_TRAILER_MODEL}}}}}/{{{{{ValidationHelper.VARIABLE_NAME_INTERNAL_NAME}}}}}.dds",
                TobjType = TOBJType.TrailerSkin
            });
            // Trailer Chassis
            actions.Add(new ExtractTrailerChassisConfiguration()
            {
                BuildActions = new List<Logic.Action>()
                {
                    new ConditionalAction()
                    {
                        // Inside ExtractTrailerChassisConfiguration, nested paths use
                        // {{CHASSISFILESUFFIX}} and {{HOOKSUFFIX}}. The four 28-foot models get
                        // six content and hook .sui files plus chassis files under
                        // ProcessTrailerHookVariantsValues. Every other model goes to
                        // FalseBuildActions and gets one chassis.sii chosen by the chassis suffix.
                        ExecuteIf = $"[{ValidationHelper.VARIABLE_NAME_TRAILER_MODEL}]",
                        Comparison = ComparisonOperator.Equals,
                        ComparisonValues = [ "flatbed_28f_curtain", "box_28f_dryvan", "box_28f_insulated", "box_28f_reefer"],
                        BuildActions = new List<Logic.Action>()
                        {
                            new CopyFile()
                            {
                                // Each source maps to a target with an ms2 prefix. For example,
                                // trailer_content.sui becomes ms2_content.sui and
                                // traffic_trailer_hook_data.sui becomes ms2traffic_hook_data.sui.
                                // The UpdateTextVariables right after lists the same six targets,
                                // so adding a pair means adding its target there too.
                                Paths =
                                [
                                    new CopyPair
                                    {
                                        From = "{{TrailerModel}}\\trailer_content.sui",
                                        To = $"def\\vehicle\\trailer\\{{{{{ValidationHelper.VARIABLE_NAME_INTERNAL_NAME}}}}}\\ms2_content.sui",
                                    },
                                    new CopyPair
                                    {
                                        From = "{{TrailerModel}}\\trailer_hook_content.sui",
                                        To = $"def\\vehicle\\trailer\\{{{{{ValidationHelper.VARIABLE_NAME_INTERNAL_NAME}}}}}\\ms2_hook_content.sui",
                                    },
                                    new CopyPair
                                    {
                                        From = "{{TrailerModel}}\\trailer_hook_data.sui",
                                        To = $"def\\vehicle\\trailer\\{{{{{ValidationHelper.VARIABLE_NAME_INTERNAL_NAME}}}}}\\ms2_hook_data.sui",
                                    },
                                    new CopyPair
                                    {
                                        From = "{{TrailerModel}}\\traffic_trailer_content.sui",
                                        To = $"def\\vehicle\\trailer\\{{{{{ValidationHelper.VARIABLE_NAME_INTERNAL_NAME}}}}}\\ms2traffic_content.sui",
                                    },
                                    new CopyPair
                                    {
                                        From = "{{TrailerModel}}\\traffic_trailer_hook_content.sui",
                                        To = $"def\\vehicle\\trailer\\{{{{{ValidationHelper.VARIABLE_NAME_INTERNAL_NAME}}}}}\\ms2traffic_hook_content.sui",
                                    },
                                    new CopyPair
                                    {
                                        From = "{{TrailerModel}}\\traffic_trailer_hook_data.sui",
                                        To = $"def\\vehicle\\trailer\\{{{{{ValidationHelper.VARIABLE_NAME_INTERNAL_NAME}}}}}\\ms2traffic_hook_data.sui",
                                    },
                                ]
                            },
                            new UpdateTextVariables
                            {
                                Paths =
                                [
                                    $"def\\vehicle\\trailer\\{{{{{ValidationHelper.VARIABLE_NAME_INTERNAL_NAME}}}}}\\ms2_content.sui",
                                    $"def\\vehicle\\trailer\\{{{{{ValidationHelper.VARIABLE_NAME_INTERNAL_NAME}}}}}\\ms2_hook_content.sui",
                                    $"def\\vehicle\\trailer\\{{{{{ValidationHelper.VARIABLE_NAME_INTERNAL_NAME}}}}}\\ms2_hook_data.sui",
                                    $"def\\vehicle\\trailer\\{{{{{ValidationHelper.VARIABLE_NAME_INTERNAL_NAME}}}}}\\ms2traffic_content.sui",
                                    $"def\\vehicle\\trailer\\{{{{{ValidationHelper.VARIABLE_NAME_INTERNAL_NAME}}}}}\\ms2traffic_hook_content.sui",
                                    $"def\\vehicle\\trailer\\{{{{{ValidationHelper.VARIABLE_NAME_INTERNAL_NAME}}}}}\\ms2traffic_hook_data.sui",
                                ],
                            },
                            new ProcessTrailerHookVariantsValues()
                            {
                                BuildActions = new List<Logic.Action>()
                                {
                                    new CopyFile()
                                    {
                                        // Runs under ProcessTrailerHookVariantsValues, so the
                                        // target name varies with {{HOOKSUFFIX}}. The source stays
                                        // accessory_chassis_data.sii. The UpdateTextVariables
                                        // below uses the identical templated path, so its tokens
                                        // are filled in whichever chassis file was just written.
                                        Paths =
                                        [
                                            new CopyPair
                                            {
                                                From = "{{TrailerModel}}\\accessory_chassis_data.sii",
                                                To = $"def\\vehicle\\trailer\\{{{{{ValidationHelper.VARIABLE_NAME_INTERNAL_NAME}}}}}\\chassis"+"{{HOOKSUFFIX}}.sii",
                                            },
                                        ]
                                    },
                                    new UpdateTextVariables
                                    {
                                        Paths =
                                        [
                                            $"def\\vehicle\\trailer\\{{{{{ValidationHelper.VARIABLE_NAME_INTERNAL_NAME}}}}}\\chassis"+"{{HOOKSUFFIX}}.sii",
                                        ],
                                    },
                                }
                            }
                        },
                        FalseBuildActions = new List<Logic.Action>()
                        {
                            new CopyFile()
                            {
                                // The source name carries the chassis suffix while the target is
                                // fixed. Whichever chassis is selected, the result is
                                // def\vehicle\trailer\{{internal}}\chassis.sii, which is the path
                                // the livestock compatible_body line points at.
                                Paths =
                                [
                                    new CopyPair
                                    {
                                        From = "{{TrailerModel}}\\accessory_chassis_data{{CHASSISFILESUFFIX}}.sii",
                                        To = $"def\\vehicle\\trailer\\{{{{{ValidationHelper.VARIABLE_NAME_INTERNAL_NAME}}}}}\\chassis.sii",
                                    },
                                ]
                            },
                            new UpdateTextVariables
                            {
                                Paths =
                                [
                                    $"def\\vehicle\\trailer\\{{{{{ValidationHelper.VARIABLE_NAME_INTERNAL_NAME}}}}}\\chassis.sii",
                                ],
                            },
                        }
                    },
                    new ProcessCargoTypeValues()
                    {

                        VariableName = "CargoType",
                        ModelVariableName = ValidationHelper.VARIABLE_NAME_TRAILER_MODEL,
                        ModelVariableValidCargoValues = ["livestock", "livestock_belly"],
                        CargoTypePrefix = "_",
                        DefaultTrafficFile = "traffic_trailer{{CHASSISFILESUFFIX}}.sui",
                        CargoTrafficFile = "traffic_trailer_cargo{{CHASSISFILESUFFIX}}.sui",
                        ShareSpawnRatioVariableName = "ShareSpawnRatio",
                        BuildActions = new List<Logic.Action>()
                        {
                            new CopyFile()
                            {
                                // {{TRAFFICFILE}} refers to the DefaultTrafficFile or
                                // CargoTrafficFile set on the enclosing ProcessCargoTypeValues,
                                // both of which carry the chassis suffix. The target matches the
                                // @include lines in the traffic step. The update path writes the
                                // token as an interpolated {{{{CARGOTYPEWITHPREFIX}}}}, which
                                // yields the same {{CARGOTYPEWITHPREFIX}} text as the plain
                                // concatenation in To.
                                Paths =
                                [
                                    new CopyPair
                                    {
                                        From = "{{TrailerModel}}\\{{TRAFFICFILE}}",
                                        To = $"def\\vehicle\\trailer\\{{{{{ValidationHelper.VARIABLE_NAME_INTERNAL_NAME}}}}}"+ "{{CARGOTYPEWITHPREFIX}}_ms2traffic.sui",
                                    },
                                ]
                            },
                            new UpdateTextVariables
                            {
                                Paths =
                                [
                                    $"def\\vehicle\\trailer\\{{{{{ValidationHelper.VARIABLE_NAME_INTERNAL_NAME}}}}}{{{{CARGOTYPEWITHPREFIX}}}}_ms2traffic.sui",
                                ],
                            },
                        }
                    },
                    new CopyFile()
                    {
                        Paths =
                        [
                            new CopyPair
                            {
                                // paint_job.sii has no model-folder prefix, unlike the other
                                // sources. It goes into the company_paint_job folder created early
                                // in DefaultActions. The second pair writes {{internal}}_ms2.sui,
                                // the file named by the trailer storage include. Later branches
                                // may overwrite it, and the UpdateTextVariables after the chrome
                                // check fills tokens in both targets.
                                From = "paint_job.sii",
                                To = $"def\\vehicle\\trailer\\{{{{{ValidationHelper.VARIABLE_NAME_INTERNAL_NAME}}}}}\\company_paint_job\\{{{{{ValidationHelper.VARIABLE_NAME_INTERNAL_NAME}}}}}.sii",
                            },
                            new CopyPair
                            {
                                From = "{{TrailerModel}}\\trailer{{CHASSISFILESUFFIX}}.sui",
                                To = $"def\\vehicle\\trailer\\{{{{{ValidationHelper.VARIABLE_NAME_INTERNAL_NAME}}}}}_ms2.sui",
                            },
                        ]
                    },
                    new ConditionalAction()
                    {
                        ExecuteIf = $"[{ValidationHelper.VARIABLE_NAME_TRAILER_MODEL}]",
                        Comparison = ComparisonOperator.Equals,
                        ComparisonValues = [ "fueltank_43f", "fueltank_53f", "foodtank_43f", "foodtank_48f"],
                        BuildActions = new List<Logic.Action>()
                        {
                            new ConditionalAction()
                            {
                                // For tank models with the chrome option set, both _ms2traffic.sui
                                // and _ms2.sui are overwritten with chrome variants. Only
                                // _ms2traffic.sui is updated inside this branch because the
                                // UpdateTextVariables after the tank conditional already covers
                                // _ms2.sui. The chrome copy therefore has to stay before that
                                // update. The condition is built by concatenation and yields the
                                // same "[name]" form as the interpolated conditions.
                                ExecuteIf = "["+ValidationHelper.VARIABLE_NAME_CHROME_TANK+"]",
                                BuildActions = new List<Logic.Action>()
                                {
                                    new CopyFile()
                                    {
                                        Paths =
                                        [
                                            new CopyPair
                                            {
                                                From = "{{TrailerModel}}\\traffic_trailer_chrome{{CHASSISFILESUFFIX}}.sui",
                                                To = $"def\\vehicle\\trailer\\{{{{{ValidationHelper.VARIABLE_NAME_INTERNAL_NAME}}}}}_ms2traffic.sui",
                                            },
                                            new CopyPair
                                            {
                                                From = "{{TrailerModel}}\\trailer_chrome{{CHASSISFILESUFFIX}}.sui",
                                                To = $"def\\vehicle\\trailer\\{{{{{ValidationHelper.VARIABLE_NAME_INTERNAL_NAME}}}}}_ms2.sui",
                                            },
                                        ]
                                    },
                                    new UpdateTextVariables
                                    {
                                        Paths =
                                        [
                                            $"def\\vehicle\\trailer\\{{{{{ValidationHelper.VARIABLE_NAME_INTERNAL_NAME}}}}}_ms2traffic.sui",
                                        ],
                                    },
                                }
                            },
                        }
                    },
                    new UpdateTextVariables
                    {
                        Paths =
                        [
                            $"def\\vehicle\\trailer\\{{{{{ValidationHelper.VARIABLE_NAME_INTERNAL_NAME}}}}}_ms2.sui",
                            $"def\\vehicle\\trailer\\{{{{{ValidationHelper.VARIABLE_NAME_INTERNAL_NAME}}}}}\\company_paint_job\\{{{{{ValidationHelper.VARIABLE_NAME_INTERNAL_NAME}}}}}.sii",
                        ],
                    },
                    // Slave Trailer
                    new ConditionalAction()
                    {
                        ExecuteIf = $"[{ValidationHelper.VARIABLE_NAME_TRAILER_MODEL}]",
                        Comparison = ComparisonOperator.Equals,
                        ComparisonValues = [
                            "curtain",
                            "dry_van",
                            "reefer"],
                        BuildActions = new List<Logic.Action>()
                        {
                            new ConditionalAction()
                            {
                                // Only curtain, dry_van and reefer on the ch_3ax or ch_2ax chassis
                                // reach the slave switch. All three nested conditions must pass.
                                // For example, "reefer" on ch_2ax with the switch on proceeds,
                                // while "reefer" on ch_aero stops at this chassis test.
                                ExecuteIf = $"[{ValidationHelper.VARIABLE_NAME_CHASSIS_TYPE}]",
                                Comparison = ComparisonOperator.Equals,
                                ComparisonValues = [ "ch_3ax", "ch_2ax" ],
                                BuildActions = new List<Logic.Action>()
                                {
                                    new ConditionalAction()
                                    {
                                        // This ProcessSlaveTrailerName sets no variable names of
                                        // its own. The second-slave call further down sets both
                                        // SlaveTrailerVariableName and
                                        // SlaveTrailerNameVariableName.
                                        ExecuteIf = $"[{ValidationHelper.VARIABLE_NAME_SLAVE_TRAILER}]",
                                        BuildActions = new List<Logic.Action>()
                                        {
                                            new ProcessSlaveTrailerName()
                                            {
                                                BuildActions = new List<Logic.Action>()
                                                {
                                                    new CreateDirectory()
                                                    {
                                                        // The accessory folder must exist before
                                                        // trlr_cables.sii is copied into it. The copy then
                                                        // replaces _ms2traffic.sui and _ms2.sui with the
                                                        // double-trailer variants, so it has to come after
                                                        // the single-trailer copies earlier in the chassis
                                                        // block.
                                                        Paths =
                                                        [
                                                            $"def\\vehicle\\trailer\\{{{{{ValidationHelper.VARIABLE_NAME_INTERNAL_NAME}}}}}\\accessory\\",
                                                        ],
                                                    },
                                                    new CopyFile()
                                                    {
                                                        Paths =
                                                        [
                                                            new CopyPair
                                                            {
                                                                // After the token fill, the RenameFile at the end of
                                                                // this list turns
                                                                // traffic_storage_trailer_semi.{{internal}}.sii into
                                                                // traffic_storage_trailer_long.{{internal}}.sii by
                                                                // replacing that part of the name.
                                                                // "traffic_storage_trailer_semi" is also the
                                                                // TrailerRepository of the ScsTrailerIncludeVariable
                                                                // in DefaultVariables.
                                                                From = "{{TrailerModel}}\\traffic_trailer_double{{CHASSISFILESUFFIX}}.sui",
                                                                To = $"def\\vehicle\\trailer\\{{{{{ValidationHelper.VARIABLE_NAME_INTERNAL_NAME}}}}}_ms2traffic.sui",
                                                            },
                                                            new CopyPair
                                                            {
                                                                From = "{{TrailerModel}}\\trailer_double{{CHASSISFILESUFFIX}}.sui",
                                                                To = $"def\\vehicle\\trailer\\{{{{{ValidationHelper.VARIABLE_NAME_INTERNAL_NAME}}}}}_ms2.sui",
                                                            },
                                                            new CopyPair
                                                            {
                                                                From = "{{TrailerModel}}\\cables.sii",
                                                                To = $"def\\vehicle\\trailer\\{{{{{ValidationHelper.VARIABLE_NAME_INTERNAL_NAME}}}}}\\accessory\\trlr_cables.sii",
                                                            },
                                                        ]
                                                    },
                                                    new UpdateTextVariables
                                                    {
                                                        Paths =
                                                        [
                                                            $"def\\vehicle\\trailer\\{{{{{ValidationHelper.VARIABLE_NAME_INTERNAL_NAME}}}}}_ms2.sui",
                                                            $"def\\vehicle\\trailer\\{{{{{ValidationHelper.VARIABLE_NAME_INTERNAL_NAME}}}}}_ms2traffic.sui",
                                                            $"def\\vehicle\\trailer\\{{{{{ValidationHelper.VARIABLE_NAME_INTERNAL_NAME}}}}}\\accessory\\trlr_cables.sii",
                                                        ],
                                                    },
                                                    // Long trailer traffic storage
                                                    new RenameFile()
                                                    {
                                                        Paths = [ $"\\def\\vehicle\\traffic_storage_trailer_semi.{{{{{ValidationHelper.VARIABLE_NAME_INTERNAL_NAME}}}}}.sii" ],
                                                        RenameData = new ReplacePair()
                                                        {
                                                            SearchFor = "traffic_storage_trailer_semi",
                                                            ReplaceWith = "traffic_storage_trailer_long",
                                                        }
                                                    },
                                                }
                                            }
                                        }
                                    },
                                }
                            },
                        }
                    },
                    new ConditionalAction()
                    {
                        ExecuteIf = $"[{ValidationHelper.VARIABLE_NAME_TRAILER_MODEL}]",
                        Comparison = ComparisonOperator.Equals,
                        ComparisonValues = [
                            "flatbed_28f_curtain",
                            "box_28f_dryvan",
                            "box_28f_insulated",
                            "box_28f_reefer",
                            "flatbed_45f_curtain",
                            "box_45f_dryvan",
                            "box_45f_insulated",
                            "box_45f_reefer"],
                        BuildActions = new List<Logic.Action>()
                        {
                            //Slave 1
                            new ConditionalAction()
                            {
                                // The eight 28- and 45-foot models use a separate slave path with
                                // no chassis test at this level. The Slave Trailer variable's
                                // EnabledSource in DefaultVariables lists ch_aero and ch_3ax_st as
                                // excluded chassis. Besides the double files, this path also
                                // copies cables_traffic.sii.
                                ExecuteIf = $"[{ValidationHelper.VARIABLE_NAME_SLAVE_TRAILER}]",
                                BuildActions = new List<Logic.Action>()
                                {
                                    new ProcessSlaveTrailerName()
                                    {
                                        BuildActions = new List<Logic.Action>()
                                        {
                                            new CreateDirectory()
                                            {
                                                // As in the long-trailer path, the accessory folder
                                                // is created before any cable file is copied into
                                                // it.
                                                Paths =
                                                [
                                                    $"def\\vehicle\\trailer\\{{{{{ValidationHelper.VARIABLE_NAME_INTERNAL_NAME}}}}}\\accessory\\",
                                                ],
                                            },
                                            new CopyFile()
                                            {
                                                Paths =
                                                [
                                                    new CopyPair
                                                    {
                                                        // Four pairs: the double traffic .sui, the double
                                                        // main .sui, and the two cable files for the
                                                        // accessory folder. The UpdateTextVariables that
                                                        // follows lists all four targets.
                                                        From = "{{TrailerModel}}\\traffic_trailer_double{{CHASSISFILESUFFIX}}.sui",
                                                        To = $"def\\vehicle\\trailer\\{{{{{ValidationHelper.VARIABLE_NAME_INTERNAL_NAME}}}}}_ms2traffic.sui",
                                                    },
                                                    new CopyPair
                                                    {
                                                        From = "{{TrailerModel}}\\trailer_double{{CHASSISFILESUFFIX}}.sui",
                                                        To = $"def\\vehicle\\trailer\\{{{{{ValidationHelper.VARIABLE_NAME_INTERNAL_NAME}}}}}_ms2.sui",
                                                    },
                                                    new CopyPair
                                                    {
                                                        From = "{{TrailerModel}}\\cables.sii",
                                                        To = $"def\\vehicle\\trailer\\{{{{{ValidationHelper.VARIABLE_NAME_INTERNAL_NAME}}}}}\\accessory\\trlr_cables.sii",
                                                    },
                                                    new CopyPair
                                                    {
                                                        From = "{{TrailerModel}}\\cables_traffic.sii",
                                                        To = $"def\\vehicle\\trailer\\{{{{{ValidationHelper.VARIABLE_NAME_INTERNAL_NAME}}}}}\\accessory\\trlr_cables_traffic.sii",
                                                    },
                                                ]
                                            },
                                            new UpdateTextVariables
                                            {
                                                Paths =
                                                [
                                                    $"def\\vehicle\\trailer\\{{{{{ValidationHelper.VARIABLE_NAME_INTERNAL_NAME}}}}}_ms2.sui",
                                                    $"def\\vehicle\\trailer\\{{{{{ValidationHelper.VARIABLE_NAME_INTERNAL_NAME}}}}}_ms2traffic.sui",
                                                    $"def\\vehicle\\trailer\\{{{{{ValidationHelper.VARIABLE_NAME_INTERNAL_NAME}}}}}\\accessory\\trlr_cables.sii",
                                                    $"def\\vehicle\\trailer\\{{{{{ValidationHelper.VARIABLE_NAME_INTERNAL_NAME}}}}}\\accessory\\trlr_cables_traffic.sii",
                                                ],
                                            },
                                            //Slave 2
                                            new ConditionalAction()
                                            {
                                                ExecuteIf = $"[{ValidationHelper.VARIABLE_NAME_TRAILER_MODEL}]",
                                                Comparison = ComparisonOperator.Equals,
                                                ComparisonValues = [
                                                    "flatbed_28f_curtain",
                                                    "box_28f_dryvan",
                                                    "box_28f_insulated",
                                                    "box_28f_reefer"],
                                                BuildActions = new List<Logic.Action>()
                                                {
                                                    new ConditionalAction()
                                                    {
                                                        // Nested inside the first slave path, so a second
                                                        // slave needs the first switch on and one of the
                                                        // four 28-foot models. The RenameFile to the long
                                                        // storage name comes after this conditional and runs
                                                        // in the first-slave path whether or not this branch
                                                        // ran.
                                                        ExecuteIf = $"[{ValidationHelper.VARIABLE_NAME_SECOND_SLAVE_TRAILER}]",
                                                        BuildActions = new List<Logic.Action>()
                                                        {
                                                            new ProcessSlaveTrailerName()
                                                            {
                                                                // Points ProcessSlaveTrailerName at the second match
                                                                // and name variables. The first slave's call leaves
                                                                // both properties unset.
                                                                SlaveTrailerVariableName = ValidationHelper.VARIABLE_NAME_SECOND_SLAVE_TRAILER_MATCH,
                                                                SlaveTrailerNameVariableName = ValidationHelper.VARIABLE_NAME_SECOND_SLAVE_TRAILER_NAME,
                                                                BuildActions = new List<Logic.Action>()
                                                                {
                                                                    new CopyFile()
                                                                    {
                                                                        Paths =
                                                                        [
                                                                            new CopyPair
                                                                            {
                                                                                // Overwrites the double-trailer .sui files just
                                                                                // written with triple variants. The cable files from
                                                                                // the first slave stay in place. The token fill that
                                                                                // follows covers only the two overwritten files.
                                                                                From = "{{TrailerModel}}\\traffic_trailer_triple{{CHASSISFILESUFFIX}}.sui",
                                                                                To = $"def\\vehicle\\trailer\\{{{{{ValidationHelper.VARIABLE_NAME_INTERNAL_NAME}}}}}_ms2traffic.sui",
                                                                            },
                                                                            new CopyPair
                                                                            {
                                                                                From = "{{TrailerModel}}\\trailer_triple{{CHASSISFILESUFFIX}}.sui",
                                                                                To = $"def\\vehicle\\trailer\\{{{{{ValidationHelper.VARIABLE_NAME_INTERNAL_NAME}}}}}_ms2.sui",
                                                                            },
                                                                        ]
                                                                    },
                                                                    new UpdateTextVariables
                                                                    {
                                                                        Paths =
                                                                        [
                                                                            $"def\\vehicle\\trailer\\{{{{{ValidationHelper.VARIABLE_NAME_INTERNAL_NAME}}}}}_ms2.sui",
                                                                            $"def\\vehicle\\trailer\\{{{{{ValidationHelper.VARIABLE_NAME_INTERNAL_NAME}}}}}_ms2traffic.sui",
                                                                        ],
                                                                    },
                                                                }
                                                            }
                                                        }
                                                    },
                                                }
                                            },
                                            // Long trailer traffic storage
                                            new RenameFile()
                                            {
                                                Paths = [ $"\\def\\vehicle\\traffic_storage_trailer_semi.{{{{{ValidationHelper.VARIABLE_NAME_INTERNAL_NAME}}}}}.sii" ],
                                                RenameData = new ReplacePair()
                                                {
                                                    SearchFor = "traffic_storage_trailer_semi",
                                                    ReplaceWith = "traffic_storage_trailer_long",
                                                }
                                            },
                                        }
                                    }
                                }
                            },
                        }
                    },
                    // Cargo
                    new ConditionalAction()
                    {
                        ExecuteIf = $"[{ValidationHelper.VARIABLE_NAME_ENABLE_CARGO}]",
                        BuildActions = new List<Logic.Action>()
                        {
                            new CreateDirectory()
                            {
                                // Gated by the cargo switch. It creates def\vehicle\trailer_defs\,
                                // copies trailer_def{{CHASSISFILESUFFIX}}.sii to {{internal}}.sii
                                // and fills its tokens. It then points the trailer_definition line
                                // of {{internal}}_ms2.sui at trailer_def.ms2.{{internal}}. This
                                // comes after every step that can overwrite _ms2.sui (base,
                                // chrome, double and triple), so the edit lands in the final file.
                                Paths =
                                [
                                    "def\\vehicle\\trailer_defs\\",
                                ],
                            },
                            // Default Cargo Builder
                            new CopyFile()
                            {
                                Paths =
                                [
                                    new CopyPair
                                    {
                                        // Written as an interpolated string, so four braces give
                                        // the same {{CHASSISFILESUFFIX}} token the plain strings
                                        // use. The later pattern trailer_definition:\s*[^\r\n]+
                                        // takes the key, any spaces and the rest of that line. For
                                        // example, "trailer_definition: old.def" becomes
                                        // "trailer_definition: trailer_def.ms2.{{internal}}".
                                        From = $"{{{{{ValidationHelper.VARIABLE_NAME_TRAILER_MODEL}}}}}\\trailer_def{{{{CHASSISFILESUFFIX}}}}.sii",
                                        To = $"def\\vehicle\\trailer_defs\\{{{{{ValidationHelper.VARIABLE_NAME_INTERNAL_NAME}}}}}.sii",
                                    },
                                ]
                            },
                            new UpdateTextVariables
                            {
                                Paths =
                                [
                                    $"def\\vehicle\\trailer_defs\\{{{{{ValidationHelper.VARIABLE_NAME_INTERNAL_NAME}}}}}.sii",
                                ],
                            },
                            new ReplaceFileText()
                            {
                                FilePaths =
                                [
                                    $"def\\vehicle\\trailer\\{{{{{ValidationHelper.VARIABLE_NAME_INTERNAL_NAME}}}}}_ms2.sui"
                                ],
                                ReplaceData = new ReplacePair()
                                {
                                    SearchForRegex = "trailer_definition:\\s*[^\\r\\n]+",
                                    ReplaceWith = "trailer_definition: trailer_def.ms2."+$"{{{{{ValidationHelper.VARIABLE_NAME_INTERNAL_NAME}}}}}"
                                }

                            },
                        }
                    },

                }

            });

            // Runs last. It writes the skin image as {{internal}}.dds in the model folder, in
            // ScsImageFormats.SkinFormat. This is the file the preview .tobj and the
            // skin_{{LOOK:D2}}.tobj files point to. The source is the paint-job mask variable's
            // value, which DefaultVariables checks with NotEmptyValidator and NPOTValidator.
            actions.Add(new ImportImage()
            {
                Source = $"{{{{{ValidationHelper.VARIABLE_NAME_PAINTJOB_MASK}}}}}",
                Destination = $"\\vehicle\\trailer\\{region}\\{{{{{ValidationHelper.VARIABLE_NAME_GLOBAL_INTERNAL_NAME}}}}}\\{{{{{ValidationHelper.VARIABLE_NAME_TRAILER_MODEL}}}}}\\{{{{{ValidationHelper.VARIABLE_NAME_INTERNAL_NAME}}}}}.dds",
                OutputFormat = ScsImageFormats.SkinFormat
            });
            return actions;
        }

        /// <summary>
        /// Builds the variable list shared by both variants, passing rear_type into the two slave
        /// match variables. In the EnabledSource strings, [X] names a variable, = or != compares it
        /// with a {a,b,...} set, and &amp; joins terms. An interpolated part such as "={{curtain,"
        /// yields "={curtain," and a plain continuation ends the set with "}". The model sets here
        /// mirror the ComparisonValues in DefaultActions.
        /// </summary>
        private static VariableList DefaultVariables(string rear_type)
        {
            VariableList variables = new VariableList()
                {
                    new StringVariable
                    {
                        // Validated three ways: not empty, internal-name format and duplicate
                        // check. Its value fills the {{internal}} token in the def paths, the skin
                        // file names and the include lines, so it is what keeps one skin's files
                        // apart from another's.
                        Name = ValidationHelper.VARIABLE_NAME_INTERNAL_NAME,
                        Text = "Skin Internal Name",
                        HelpSource = UIHelper.HelpPath.ScsReferences.INTERNAL_NAME_SCS,
                        Group = "basic",
                        Validators = new List<Validator>()
                        {
                            new NotEmptyValidator(),
                            new ScsInternalNameValidator(),
                            new ScsDuplicatedInternalNameValidator()
                        }
                    },
                    new BooleanVariable
                    {
                        Name = ValidationHelper.VARIABLE_NAME_ENABLE_MARKET,
                        Text = "Enable in Freight Market",
                        Group = "basic",
                        Value = true,
                        QuickHelp = "If checked, this trailer will also appear in the freight market options."
                    },
                    new ScsTrailerChassisVariable
                    {
                        Name = ValidationHelper.VARIABLE_NAME_CHASSIS_TYPE,
                        Text = "Chassis Type",
                        Group = "basic",
                        TrailerType = Models.ScsMod.Variables.TrailerType.Standalone,
                        EnabledSource = $"[{ValidationHelper.VARIABLE_NAME_TRAILER_MODEL}]={{curtain,dry_van,reefer,moving_floor,"+
                            "flatbed_45f_curtain,flatbed_53f_curtain,dropdeck_48f_curtain,dropdeck_53f_curtain,"+
                            "box_45f_dryvan,box_45f_insulated,box_45f_reefer,box_53f_dryvan,box_53f_insulated,box_53f_reefer}",
                        QuickHelp = "Select the chassis that this trailer will use.",
                        PredefinedValues = new ListItemVariable[]{
                        new ListItemVariable
                            {
                                // Each option has its own EnabledSource listing the models that
                                // have that axle file. For example, with "flatbed_53f_curtain",
                                // ch_3ax, ch_2ax, ch_2ax_f and ch_4ax are enabled, and ch_2ax_r,
                                // ch_3ax_st and ch_aero are not. The chassis variable itself is
                                // enabled for the fourteen models in its own EnabledSource, which
                                // leaves out the 28-foot, tank, dumper, livestock and other
                                // single-body models. It defaults to "ch_3ax".
                                Group = "Standard",
                                Text = "3 axles",
                                Value = "ch_3ax",
                                EnabledSource = $"[{ValidationHelper.VARIABLE_NAME_TRAILER_MODEL}]={{curtain,dry_van,reefer,moving_floor,"+
                                    "flatbed_53f_curtain,dropdeck_48f_curtain,dropdeck_53f_curtain,box_53f_dryvan,box_53f_insulated,"+
                                    "box_53f_reefer}"
                            },
                             new ListItemVariable
                            {
                                Group = "Standard",
                                Text = "2 axles, Spread",
                                Value = "ch_2ax",
                                EnabledSource = $"[{ValidationHelper.VARIABLE_NAME_TRAILER_MODEL}]={{curtain,dry_van,reefer,"+
                                    "flatbed_45f_curtain,flatbed_53f_curtain,dropdeck_48f_curtain,dropdeck_53f_curtain}"
                            },
                            new ListItemVariable
                            {
                                Group = "Standard",
                                Text = "2 axles, Front",
                                Value = "ch_2ax_f",
                                EnabledSource = $"[{ValidationHelper.VARIABLE_NAME_TRAILER_MODEL}]={{flatbed_45f_curtain,flatbed_53f_curtain,dropdeck_48f_curtain"+
                                    ",box_45f_dryvan,box_45f_insulated,box_45f_reefer"+
                                    ",box_53f_dryvan,box_53f_insulated,box_53f_reefer}"
                            },
                            new ListItemVariable
                            {
                                Group = "Standard",
                                Text = "2 axles, Rear",
                                Value = "ch_2ax_r",
                                EnabledSource = $"[{ValidationHelper.VARIABLE_NAME_TRAILER_MODEL}]={{flatbed_45f_curtain"+
                                    ",box_45f_dryvan,box_45f_insulated,box_45f_reefer}"
                            },
                             new ListItemVariable
                            {
                                Group = "Standard",
                                Text = "3 axles, Steerable, Spread, Rear",
                                Value = "ch_3ax_st",
                                EnabledSource = $"[{ValidationHelper.VARIABLE_NAME_TRAILER_MODEL}]={{curtain,dry_van,reefer,moving_floor}}"
                            },
                            new ListItemVariable
                            {
                                Group = "Standard",
                                Text = "4 axles",
                                Value = "ch_4ax",
                                EnabledSource = $"[{ValidationHelper.VARIABLE_NAME_TRAILER_MODEL}]={{flatbed_53f_curtain}}"
                            },
                            new ListItemVariable
                            {
                                Group = "Aero",
                                Text = "3 axles, Aero",
                                Value = "ch_aero",
                                EnabledSource = $"[{ValidationHelper.VARIABLE_NAME_TRAILER_MODEL}]={{curtain,dry_van,reefer}}"
                            }
                        },
                        Value = "ch_3ax",
                        Validators = new List<Validator>()
                        {
                            new NotEmptyValidator()
                            {
                                AdviceMessage = "Please select at least one value."
                            }
                        }
                    },
                    // Curtain cover, same DDS name
                    new TwoOptionsVariable
                    {
                        Name = ValidationHelper.VARIABLE_NAME_CURTAIN_COVER,
                        Text = "Curtain Cover",
                        Group = "basic",
                        EnabledSource = $"[{ValidationHelper.VARIABLE_NAME_TRAILER_MODEL}]={{dumper,grainhopper_50f,grainhopper_40f}}",
                        Value = true,
                        TrueValue = "close",
                        FalseValue = "open",
                        QuickHelp = "If checked, this trailer will have a closed curtain cover."
                    },
                    // Tank color, diferent DDS file.
                    new TwoOptionsVariable
                    {
                        Name = ValidationHelper.VARIABLE_NAME_CHROME_TANK,
                        Text = "Chrome Tank",
                        Group = "basic",
                        EnabledSource = $"[{ValidationHelper.VARIABLE_NAME_TRAILER_MODEL}]={{fueltank_43f,fueltank_53f,foodtank_43f,foodtank_48f}}",
                        Value = false,
                        TrueValue = "chrome",
                        FalseValue = "default",
                        QuickHelp = "If checked, this trailer will have a chrome tank."
                    },
                    new BooleanVariable
                    {
                        Name = ValidationHelper.VARIABLE_NAME_ENABLE_TRAFFIC,
                        Text = "Enable in AI traffic",
                        Group = "traffic",
                        Value = true,
                        QuickHelp = "If checked, this trailer will spawn in AI traffic."
                    },
                    new FloatVariable
                    {
                        Name = ValidationHelper.VARIABLE_NAME_SPAWN_RATIO,
                        Text = "Spawn Ratio",
                        HelpSource = UIHelper.HelpPath.ScsReferences.SPAWN_RATIO,
                        Group = "traffic",
                        EnabledSource = $"[{ValidationHelper.VARIABLE_NAME_ENABLE_TRAFFIC}]",
                        Value = 2.5f,
                        QuickHelp = "Spawn Ratio value must be a minimum of 0.01 and no higher than 9.99. We recommend no higher than 4.00.",
                        Validators = new List<Validator>()
                        {
                            new NumberRangeValidator()
                            {
                                // Spawn ratio defaults to 2.5, inside the 0.01 to 9.99 range that
                                // NumberRangeValidator checks. The quick help repeats this range.
                                // The variable is enabled only with traffic.
                                MinValue = 0.01f,
                                MaxValue = 9.99f
                            }
                        }
                    },
                    new FloatVariable
                    {
                        Name = ValidationHelper.VARIABLE_NAME_CARGO_MASS,
                        Group = "traffic",
                        EnabledSource = $"[{ValidationHelper.VARIABLE_NAME_ENABLE_TRAFFIC}]",
                        Value = 20000f,
                        Validators = new List<Validator>()
                        {
                            new NumberRangeValidator()
                            {
                               // Cargo mass defaults to 20000, and only a lower bound of 0 is set.
                               // No Text label is given.
                               MinValue = 0
                            }
                        }
                    },
                    new ScsTrailerIncludeVariable
                    {
                        Name = ValidationHelper.VARIABLE_NAME_TRAILER_INCLUDE,
                        Text = "Only spawn with matched traffic trucks",
                        Group = "traffic",
                        EnabledSource = $"[{ValidationHelper.VARIABLE_NAME_ENABLE_TRAFFIC}]",
                        TrailerRepository = "traffic_storage_trailer_semi",
                        TruckRepository = "traffic_storage_trailer_truck",
                        QuickHelp = "If checked, this trailer will only spawn with connected MS2 AI trucks."
                    },
                    // Specific livestock traffic cargo.
                    new ListItemArrayVariable()
                    {
                        Name = ValidationHelper.VARIABLE_NAME_CARGO_TYPE,
                        Text = "Cargo Types",
                        Group = "traffic",
                        EnabledSource = $"[{ValidationHelper.VARIABLE_NAME_ENABLE_TRAFFIC}]&[{ValidationHelper.VARIABLE_NAME_TRAILER_MODEL}]={{livestock,livestock_belly}}",
                        QuickHelp = "The cargo that will appear in/on this trailer",
                        AllowEditing = false,
                        PredefinedValues = [
                            new ListItemVariable
                            {
                                // The cargo types are enabled only when traffic is on and the
                                // model is livestock or livestock_belly. "None" has no model
                                // condition; cows and pigs need livestock, and cattle needs
                                // livestock_belly. Each typed option carries a child
                                // StringVariable named after the model value and holding a
                                // relative .sii path. The default selection is "None", and
                                // NotEmptyValidator keeps at least one item.
                                Group = "All",
                                Text = "None",
                                Value = "none",
                            },
                            new ListItemVariable
                            {
                                Group = "Livestock",
                                Text = "Cows",
                                Value = "cows",
                                EnabledSource = $"[{ValidationHelper.VARIABLE_NAME_TRAILER_MODEL}]={{livestock}}",
                                ChildVariables = new VariableList
                                {
                                    new StringVariable
                                    {
                                        Name = "livestock",
                                        Value = "live_cattle\\model_scs_lives.sii",
                                    }
                                }
                            },
                            new ListItemVariable
                            {
                                Group = "Livestock",
                                Text = "Pigs",
                                Value = "pigs",
                                EnabledSource = $"[{ValidationHelper.VARIABLE_NAME_TRAILER_MODEL}]={{livestock}}",
                                ChildVariables = new VariableList
                                {
                                    new StringVariable
                                    {
                                        Name = "livestock",
                                        Value = "live_pigs\\model_scs_lives.sii",
                                    }
                                }
                            },
                             new ListItemVariable
                            {
                                Group = "Livestock",
                                Text = "Cattle",
                                Value = "cattle",
                                EnabledSource = $"[{ValidationHelper.VARIABLE_NAME_TRAILER_MODEL}]={{livestock_belly}}",
                                ChildVariables = new VariableList
                                {
                                    new StringVariable
                                    {
                                        // The child name "livestock_belly" matches the model value
                                        // that enables this option, as "livestock" does for cows
                                        // and pigs.
                                        Name = "livestock_belly",
                                        Value = "cattle\\model_scs_liv_bel.sii",
                                    }
                                }
                            }
                        ],
                        Value =  [
                            new ListItemVariable
                            {
                                // The default is a separate ListItemVariable whose fields equal
                                // the predefined "None" entry; it is not the same object.
                                Group = "All",
                                Text = "None",
                                Value = "none",
                            }
                            ],
                        Validators = new List<Validator>()
                        {
                            new NotEmptyValidator()
                            {
                                AdviceMessage = "Please select at least one value."
                            }
                        }
                    },
                    // Flag to see if the traffic is shared or not, to leave proper spaces between the traffic variant prefix "key".
                    // Applicable to commodities with more than 1 variant
                    new BooleanVariable
                    {
                        Name = ValidationHelper.VARIABLE_NAME_SHARE_SPAWN_RAITO,
                        Text = "Share spawn ratio",
                        Group = "traffic",
                        EnabledSource = $"[{ValidationHelper.VARIABLE_NAME_ENABLE_TRAFFIC}]&[{ValidationHelper.VARIABLE_NAME_TRAILER_MODEL}]={{livestock,livestock_belly}}",
                        Value = false,
                        QuickHelp = "If checked, spawn ratio will be shared between cargo type selected."
                    },
                    new ScsImageSourceVariable()
                    {
                        Name = ValidationHelper.VARIABLE_NAME_PAINTJOB_MASK,
                        Text = "Skin Image",
                        Group = "images",
                        Validators = new List<Validator>()
                        {
                            new NotEmptyValidator(),
                            new NPOTValidator(),
                        }
                    },
                    // Slave trailers
                    new TwoOptionsVariable
                    {
                        Name = ValidationHelper.VARIABLE_NAME_SLAVE_TRAILER,
                        Text = "Slave Trailer",
                        Group = "Slave",
                        Value = false,
                        TrueValue = "_hook",
                        EnabledSource = $"[{ValidationHelper.VARIABLE_NAME_CHASSIS_TYPE}]!={{ch_aero,ch_3ax_st}}"+
                            $"&[{ValidationHelper.VARIABLE_NAME_TRAILER_MODEL}]={{curtain,dry_van,reefer,"+
                            "flatbed_28f_curtain,flatbed_45f_curtain,"+
                            "box_28f_dryvan,box_45f_dryvan,"+
                            "box_28f_insulated,box_45f_insulated,"+
                            "box_28f_reefer,box_45f_reefer}",  
                        FalseValue = "",
                        QuickHelp = "If checked, this truck will have a slave trailer."
                    },
                    new ScsTrailerMatchVariable
                    {
                        Name = ValidationHelper.VARIABLE_NAME_SLAVE_TRAILER_MATCH,
                        Text = "Slave Trailer Match",
                        Group = "Slave",
                        EnabledSource = $"[{ValidationHelper.VARIABLE_NAME_SLAVE_TRAILER}]"+
                            $"&[{ValidationHelper.VARIABLE_NAME_CHASSIS_TYPE}]!={{ch_aero,ch_3ax_st}}"+
                            $"&[{ValidationHelper.VARIABLE_NAME_TRAILER_MODEL}]={{curtain,dry_van,reefer,"+
                            "flatbed_28f_curtain,flatbed_45f_curtain,"+
                            "box_28f_dryvan,box_45f_dryvan,"+
                            "box_28f_insulated,box_45f_insulated,"+
                            "box_28f_reefer,box_45f_reefer}",
                        Value = new string[]{},
                        LineFormat = "{1}",
                        InternalName = "slave_trailer",
                        TrailerType = rear_type,
                        Validators = new List<Validator>()
                        {
                            new ItemCountValidator()
                            {
                                // Allows either no match or exactly one. LineFormat "{1}" and
                                // InternalName "slave_trailer" are set as given. TrailerType is
                                // the rear_type argument, "std_28" or "rear". Its EnabledSource
                                // repeats the Slave Trailer conditions with that switch added in
                                // front, so "reefer" on ch_3ax_st disables it. The slave switch
                                // maps true to "_hook" and false to an empty string.
                                MinCount = 0,
                                MaxCount = 1
                            }
                        }

                    },
                    new TwoOptionsVariable
                    {
                        Name = ValidationHelper.VARIABLE_NAME_SECOND_SLAVE_TRAILER,
                        Text = "Second Slave Trailer",
                        Group = "Slave",
                        Value = false,
                        TrueValue = "_hook",
                        EnabledSource = $"[{ValidationHelper.VARIABLE_NAME_SLAVE_TRAILER}]"+
                            $"&[{ValidationHelper.VARIABLE_NAME_TRAILER_MODEL}]="+
                            "{flatbed_28f_curtain,box_28f_dryvan,box_28f_insulated,box_28f_reefer}",
                        FalseValue = "",
                        QuickHelp = "If checked, this truck will have a slave trailer."
                    },
                    new ScsTrailerMatchVariable
                    {
                        Name = ValidationHelper.VARIABLE_NAME_SECOND_SLAVE_TRAILER_MATCH,
                        Text = "Second Slave Trailer Match",
                        Group = "Slave",
                        EnabledSource = $"[{ValidationHelper.VARIABLE_NAME_SECOND_SLAVE_TRAILER}]"+
                            $"&[{ValidationHelper.VARIABLE_NAME_TRAILER_MODEL}]="+
                            "{flatbed_28f_curtain,box_28f_dryvan,box_28f_insulated,box_28f_reefer}",
                        Value = new string[]{},
                        LineFormat = "{1}",
                        InternalName = "slave_trailer",
                        TrailerType = rear_type,
                        Validators = new List<Validator>()
                        {
                            new ItemCountValidator()
                            {
                                // Same bounds for the second match. Its conditions require the
                                // first slave switch and one of the four 28-foot models, the same
                                // gate DefaultActions uses for the triple-trailer files.
                                MinCount = 0,
                                MaxCount = 1
                            }
                        }

                    },

                };
            return variables;
        }

        /// <summary>
        /// Runs the base update first, then changes the model value on this instance's own
        /// Variables; the template argument is only passed to the base call. If no TrailerModel
        /// variable is found, or it is not a StringVariable, the pattern match fails and nothing
        /// changes.
        /// </summary>
        public override void UpdateTemplate(ScsTemplate template)
        {
            base.UpdateTemplate(template);
            // Since the MS2 Atlanta release, the chassis name convention has changed. 
            // In order to make the new Standalone trailer template be compatible with old ETS2 trailers and new ATS ones, we need to strip the 3ax(short name only) suffix.
            // With this approach users can create skins for either game while the new ETS2 and ATS "engine" trailers still use the same internal name as the "3ax[_01]" version.
            if (Variables.FindVariable(ValidationHelper.VARIABLE_NAME_TRAILER_MODEL) is StringVariable trailer_model)
            {
                // Trace: "box_3axles_01" loses "_3axles_01" and becomes "box", and "curtain_3ax"
                // loses "_3ax" and becomes "curtain". The longer suffix has to be removed first:
                // in the other order, "reefer_3axles_01" would become "reeferles_01". Replace
                // removes every occurrence, not only a trailing one.
                trailer_model.SetValue(trailer_model.Value.Replace("_3axles_01", "").Replace("_3ax", ""));
            }
        }

        /// <summary>
        /// Builds a new StandaloneTrailer field by field. BuildActions and InfoTab are assigned as
        /// the same references, so changes made through the copy to those lists or their items also
        /// show in the original. Variables goes through Variables.Duplicate(). MS2LibraryVersion is
        /// set from VersionUtils to the current library version instead of being taken from this
        /// instance.
        /// </summary>
        public override Template Duplicate()
        {
            return new StandaloneTrailer()
            {
                BuildActions = this.BuildActions,
                MS2LibraryVersion = VersionUtils.GetMs2LibVersion(),
                TemplateBaseFolder = this.TemplateBaseFolder,
                TemplateDisplayPattern = this.TemplateDisplayPattern,
                TemplateDescription = this.TemplateDescription,
                TemplateGroup = this.TemplateGroup,
                TemplateImage = this.TemplateImage,
                TemplateName = this.TemplateName,
                Variables = this.Variables.Duplicate(),
                InfoTab = this.InfoTab
            };
        }
    }
}
