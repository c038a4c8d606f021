/*
 * Builds a template for a standalone rear trailer skin used in traffic: the inputs a user fills
 * in, plus an ordered list of build actions that turn those inputs into mod files. DefaultEts2
 * starts from Default, which holds the descriptive fields and shared variables. It then puts a
 * trailer model choice first, sets the template folder and attaches the actions built for the "eu"
 * region. The actions copy model files from a per-model ms2 folder into a folder named after the
 * global internal name and the chosen model, and rewrite the material paths inside them. They then
 * write definition files that include one another and import the skin image. Duplicate returns a
 * new instance that keeps the same action list but takes Variables.Duplicate() for its variables.
 */
using System.Collections.Generic;
using ModsStudio2Library.Files.ScsMod;
using ModsStudio2Library.Logic;
using ModsStudio2Library.Logic.Actions;
using ModsStudio2Library.Logic.ScsMod.Actions;
using ModsStudio2Library.Logic.ScsMod.Validators;
using ModsStudio2Library.Logic.Validators;
using ModsStudio2Library.Models.ScsMod.Data;
using ModsStudio2Library.Models.ScsMod.Variables;
using ModsStudio2Library.Models.Variables;
using ModsStudio2Library.Utils;

namespace ModsStudio2Library.Models.ScsMod.Templates
{
    /// <summary>
    /// Holds no instance state of its own beyond what the base template defines; the static
    /// factories and Duplicate set every field.
    /// </summary>
    public class StandaloneRearTrailer : ScsTemplate
    {
        public static StandaloneRearTrailer DefaultEts2()
        {
            // Default leaves BuildActions and TemplateBaseFolder unset, so this method has to
            // supply both.
            var template = Default();
            template.TemplateBaseFolder = @"\Data\ModProjects\ETS2\Templates\StandaloneRearTrailer\";

            // Index 0 places TrailerModel ahead of InternalName and the other defaults. Its chosen
            // Value, for example rear_dryvan for Dry Van, is the {{TrailerModel}} segment in every
            // model path of DefaultActions.
            template.Variables.Insert(0, new ListItemVariable
            {
                Group = "trailer",
                Name = "TrailerModel",
                Text = "Trailer Model",
                PredefinedValues = new ListItemVariable[]
                {
                    new ListItem
                    {
                        // All three options share the "SCS Box" group; Text is the label shown and
                        // Value is the folder-style name.
                        Group = "SCS Box",
                        Text = "Curtain",
                        Value = "rear_curtain"
                    },
                    new ListItem
                    {
                        Group = "SCS Box",
                        Text = "Dry Van",
                        Value = "rear_dryvan"
                    },
                    new ListItem
                    {
                        Group = "SCS Box",
                        Text = "Reefer",
                        Value = "rear_reefer"
                    },
                },
                Validators = new List<Validator>
                {
                    new NotEmptyValidator
                    {
                        // Unlike the InternalName check, this NotEmptyValidator carries its own
                        // advice message for an unset choice.
                        AdviceMessage = "Please select a value."
                    }
                }
            });

            // The region string is spliced into each vehicle path, so "eu" yields paths like
            // vehicle\trailer\eu\{{Env.GlobalInternalName}}\{{TrailerModel}}\.
            template.BuildActions = DefaultActions("eu");

            return template;
        }

        public static StandaloneRearTrailer Default()
        {
            // Only descriptive fields and variables are set here; TemplateImage is explicitly
            // null.
            return new StandaloneRearTrailer
            {
                TemplateName = "Standalone rear trailer",
                TemplateDescription = "Create a standalone rear trailer for traffic",
                TemplateGroup = "Trailer Skin",
                TemplateImage = null,
                TemplateDisplayPattern = "[[Standalone Rear Trailer |]] {{TrailerModel}} {{InternalName}}",

                Variables = DefaultVariables()
            };
        }

        /// <summary>
        /// In these $@ strings each {{{{ and }}}} escapes to a literal {{ and }}. For example,
        /// {{{{TrailerModel}}}} comes out as {{TrailerModel}}, so the placeholder tokens survive
        /// while {region} is filled in at once. Plain @ strings need no escaping and already
        /// contain {{InternalName}} literally.
        /// </summary>
        private static List<Logic.Action> DefaultActions(string region)
        {
            // Order matters. Folders are created before files are copied into them, and copies
            // come before the edits of the copied files. The traffic .sii includes
            // {{InternalName}}_ms2traffic.sui, and that file in turn includes
            // ms2traffic_content.sui, which the later CopyFile creates. The generated tobj names
            // {{InternalName}}.dds, which the final ImportImage writes.
            return new List<Logic.Action>
            {
                new PathExistConditionalAction
                {
                    // The folder creation, model copy and material rewrites sit in
                    // FalseBuildActions, so they depend on the outcome of this check on the shared
                    // model folder. The per-skin actions after this block run outside the check.
                    Paths = new List<string>
                    {
                        $@"vehicle\trailer\{region}\{{{{Env.GlobalInternalName}}}}\{{{{TrailerModel}}}}\"
                    },
                    FalseBuildActions = new List<Logic.Action>
                    {
                        new CreateDirectory
                        {
                            // Created first so the CopyFile below has a target folder.
                            Paths =new List<string>
                            {
                                $@"vehicle\trailer\{region}\{{{{Env.GlobalInternalName}}}}\{{{{TrailerModel}}}}\"
                            }
                        },
                        new CopyFile
                        {
                            Paths = new List<CopyPair>
                            {
                                new CopyPair
                                {
                                    // Copies the model's ms2 files into the shared folder. The pmd
                                    // and tobj steps that follow then replace "/ms2/" in them, so
                                    // a reference like /vehicle/trailer/eu/ms2/x becomes
                                    // /vehicle/trailer/eu/{{Env.GlobalInternalName}}/{{TrailerModel}}/x.
                                    From =$@"{{{{TrailerModel}}}}\vehicle\trailer\{region}\ms2\",
                                    To = $@"\vehicle\trailer\{region}\{{{{Env.GlobalInternalName}}}}\{{{{TrailerModel}}}}\"
                                }
                            }
                        },
                        new ModifyPmdMaterials
                        {
                            FilePaths = new List<string>
                            {
                                $@"vehicle\trailer\{region}\{{{{Env.GlobalInternalName}}}}\{{{{TrailerModel}}}}\trailer.pmd",
                                $@"vehicle\trailer\{region}\{{{{Env.GlobalInternalName}}}}\{{{{TrailerModel}}}}\lod_01.pmd",
                                $@"vehicle\trailer\{region}\{{{{Env.GlobalInternalName}}}}\{{{{TrailerModel}}}}\ui_shadow.pmd",
                            },

                            MaterialsPath = "{{TrailerModel}}\\",
                            ReplaceData = new ReplacePair
                            {
                                SearchFor = "/ms2/",
                                ReplaceWith = "/{{Env.GlobalInternalName}}/{{TrailerModel}}/"
                            }
                        },
                        new ModifyTobjFile
                        {
                            FilePaths = new List<string>
                            {
                                $@"\vehicle\trailer\{region}\{{{{Env.GlobalInternalName}}}}\{{{{TrailerModel}}}}\*.tobj"
                            },
                            ReplaceData = new ReplacePair
                            {
                                SearchFor = "/ms2/",
                                ReplaceWith = "/{{Env.GlobalInternalName}}/{{TrailerModel}}/"
                            }
                        }
                    },
                },

                new CreateDirectory
                {
                    Paths =new List<string>
                    {
                        @"def\vehicle\trailer\{{InternalName}}\company_paint_job\"
                    }
                },

                new WriteTextFile
                {
                    FileName = @"\def\vehicle\traffic_storage_trailer_truck.{{InternalName}}.sii",
                    TextLines = new List<string>
                    {
                        "SiiNunit",
                        "{",
                        "@include \"trailer/{{InternalName}}_ms2traffic.sui\"",
                        "}",
                    }
                },

                new WriteTextFile
                {
                    FileName = @"\def\vehicle\trailer\{{InternalName}}_ms2traffic.sui",
                    TextLines = new List<string>
                    {
                        "traffic_trailer : traffic.trailer.{{InternalName}}.default",
                        "@include \"{{InternalName}}/ms2traffic_content.sui\""
                    }
                },

                new GenerateTobjFile
                {
                    FileName = $@"vehicle\trailer\{region}\{{{{Env.GlobalInternalName}}}}\{{{{TrailerModel}}}}\{{{{InternalName}}}}.tobj",
                    Content = $@"/vehicle/trailer/{region}/{{{{Env.GlobalInternalName}}}}/{{{{TrailerModel}}}}/{{{{InternalName}}}}.dds",
                    TobjType = TOBJType.TrailerSkin
                },

                new CopyFile
                {
                    Paths = new List<CopyPair>
                    {
                        new CopyPair
                        {
                            // The paint job is copied into the company_paint_job folder made
                            // earlier, and three model-specific files are renamed into the skin's
                            // def folder. All four destinations are the exact paths
                            // UpdateTextVariables processes next, so the copy must come first.
                            From = @"paint_job.sii",
                            To = @"def\vehicle\trailer\{{InternalName}}\company_paint_job\{{InternalName}}.sii"
                        },
                        new CopyPair
                        {
                            From = @"{{TrailerModel}}\trailer.sui",
                            To = @"def\vehicle\trailer\{{InternalName}}\ms2_content.sui"
                        },
                        new CopyPair
                        {
                            From = @"{{TrailerModel}}\traffic_trailer.sui",
                            To = @"def\vehicle\trailer\{{InternalName}}\ms2traffic_content.sui"
                        },
                        new CopyPair
                        {
                            From = @"{{TrailerModel}}\accessory_chassis_data.sii",
                            To = @"def\vehicle\trailer\{{InternalName}}\chassis.sii"
                        }
                    }
                },

                new UpdateTextVariables
                {
                    Paths = new List<string>
                    {

                        @"def\vehicle\trailer\{{InternalName}}\chassis.sii",
                        @"def\vehicle\trailer\{{InternalName}}\ms2_content.sui",
                        @"def\vehicle\trailer\{{InternalName}}\ms2traffic_content.sui",
                        @"def\vehicle\trailer\{{InternalName}}\company_paint_job\{{InternalName}}.sii",
                    }
                },

                new ImportImage
                {
                    Source = "{{PaintjobMask}}",
                    Destination = @$"\vehicle\trailer\{region}\{{{{Env.GlobalInternalName}}}}\{{{{TrailerModel}}}}\{{{{InternalName}}}}.dds",
                    OutputFormat = ScsImageFormats.SkinFormat
                }
            };
        }

        /// <summary>
        /// These are the variables shared by every variant. DefaultEts2 adds TrailerModel in front
        /// of them.
        /// </summary>
        private static VariableList DefaultVariables()
        {
            return new VariableList
            {

                new StringVariable
                {
                    // Beyond being non-empty, the name must pass both the SCS name-format check
                    // and the duplicate-name check before a build can use it in file and folder
                    // names.
                    Name = "InternalName",
                    Text = "Skin Internal Name",
                    HelpSource = "/docs/references/internal-name-scs",
                    Group = "basic",
                    Validators = new List<Validator>
                    {
                        new NotEmptyValidator(),
                        new ScsInternalNameValidator(),
                        new ScsDuplicatedInternalNameValidator(),
                    }
                },
                new FloatVariable
                {
                    Name = "SpawnRatio",
                    Text = "Spawn Ratio",
                    HelpSource = "/docs/references/spawn-ratio",
                    Group = "basic",
                    Value = (float)2.5,
                    QuickHelp = "Spawn Ratio value must be a minimum of 0.01 and no higher than 9.99. We recommend no higher than 4.00.",
                    Validators = new List<Validator>
                    {
                        new NumberRangeValidator
                        {
                            // The bounds are inclusive of the QuickHelp limits 0.01 and 9.99, and
                            // the default of 2.5 falls inside them. PaintjobMask is checked with
                            // NPOTValidator alongside NotEmptyValidator, and CargoMass has no
                            // validators at all.
                            MinValue = (float) 0.01,
                            MaxValue = (float) 9.99,
                        }
                    }
                },

                 new ScsImageSourceVariable
                    {
                        Name = "PaintjobMask",
                        Text = "Skin Image",
                        Group = "images",
                        Validators = new List<Validator>
                        {
                            new NotEmptyValidator(),
                            new NPOTValidator()
                        }
                    },

                new FloatVariable
                {
                    Name = "CargoMass",
                    Group = "traffic",
                    Value = (float)7499.87
                },
            };
        }

        /// <summary>
        /// Returns a new instance rather than this one. The BuildActions list and InfoTab are
        /// assigned by reference, so the copy shares them with the original. Only Variables goes
        /// through its own Duplicate call.
        /// </summary>
        public override Template Duplicate()
        {
            // MS2LibraryVersion is not copied; it is reset to the library version reported at the
            // time of duplication.
            return new StandaloneRearTrailer
            {

                BuildActions = BuildActions,
                MS2LibraryVersion = VersionUtils.GetMs2LibVersion(),
                TemplateBaseFolder = TemplateBaseFolder,
                TemplateDisplayPattern = TemplateDisplayPattern,
                TemplateDescription = TemplateDescription,
                TemplateGroup = TemplateGroup,
                TemplateImage = TemplateImage,
                TemplateName = TemplateName,
                Variables = Variables.Duplicate(),
                InfoTab = InfoTab
            };
        }
    }
}
