/*
 * Builds, for the ATS and ETS2 games, a cargo-container mod template: the user inputs it asks for,
 * the checks on them, and an ordered list of build actions that turn those inputs into mod files.
 * Default assembles the shared inputs and actions, and DefaultAts and DefaultEts2 start from it,
 * then add a game-specific base folder, a container-model list and a cargo list. The build actions
 * run as a pipeline: they create folders, copy the chosen model's files, add a numbered definition
 * per skin, and write one cargo definition per selected cargo. The skin loop fills a temporary
 * file that the cargo loop reads back, so the actions must stay in this order.
 */
using ModsStudio2Library.Files.ScsMod;
using ModsStudio2Library.Logic;
using ModsStudio2Library.Logic.Actions;
using ModsStudio2Library.Logic.ScsMod.Actions;
using ModsStudio2Library.Files;
using ModsStudio2Library.Logic.ScsMod.Validators;
using ModsStudio2Library.Logic.Validators;
using ModsStudio2Library.Models.ScsMod.Data;
using ModsStudio2Library.Models.ScsMod.Variables;
using ModsStudio2Library.Models.Variables;

namespace ModsStudio2Library.Models.ScsMod.Templates
{
    /// <summary>
    /// The class has no state or logic of its own, so the three static factories are its whole
    /// definition; each one sets up an ScsTemplate through object initializers.
    /// </summary>
    [Obsolete("Kept for backwards compatibility. Use CargoContainer2 instead.")]
    public class CargoContainer : ScsTemplate
    {
        /// <summary>
        /// Returns the ATS variant, which offers six container models, including a 53ft container
        /// that the ETS2 list lacks.
        /// </summary>
        public static CargoContainer DefaultAts()
        {
            // Default must come first, because the Insert below relies on its two variables
            // already being in the list.
            var template = Default();
            // Only this folder and the two added variables differ between the games; every build
            // action comes from Default unchanged.
            template.TemplateBaseFolder = "\\Data\\ModProjects\\ATS\\Templates\\CargoContainer\\";

            // Index 1 puts the model choice between ContainerInternalName and ContainerSkins. The
            // final order is name, model, skins, then CargoList. Each Value here becomes the first
            // folder of the CopyFile sources, and the liquid-tank value is what the ADR-label
            // ConditionalAction compares against.
            template.Variables.Insert(1, new ListItemVariable()
            {
                Name = "ContainerModel",
                Text = "Container Model",
                Group = "basic",
                PredefinedValues =
                [
                    new ListItemVariable() { Group = "SCS Software", Text = "SCS 20ft container", Value = "scs_cont_20ft" },
                    new ListItemVariable() { Group = "SCS Software", Text = "SCS 20ft liquid tank", Value = "scs_cist_liq_20ft" },
                    new ListItemVariable() { Group = "SCS Software", Text = "SCS double 20ft container", Value = "scs_cont_2x20ft" },
                    new ListItemVariable() { Group = "SCS Software", Text = "SCS 40ft container", Value = "scs_cont_40ft" },
                    new ListItemVariable() { Group = "SCS Software", Text = "SCS 40ft reefer container", Value = "scs_cont_40ft_reef" },
                    new ListItemVariable() { Group = "SCS Software", Text = "SCS 53ft container", Value = "scs_cont_53ft" },
                ],
                Validators = new List<Validator>()
                {
                     new NotEmptyValidator()
                     {
                         // The build actions begin source paths with {{ContainerModel}}, so an
                         // empty choice would leave them without a model folder; the validator
                         // blocks that.
                         AdviceMessage = "Please select a value.",
                     }
                }
            });

            // Add puts the cargo list last. Each checked item is then processed as CARGO in
            // Default's cargo loop, which reads its CargoInternalName, CargoCompaniesIn,
            // CargoCompaniesOut and CargoIcon.
            template.Variables.Add(new ScsAtsCargoArrayVariable()
            {
                Name = "CargoList",
                Text = "Select cargo",
                Group = "cargo",
                PredefinedValueSource = "PVS.ScsAtsUserSavedCargo",
                DisplayMode = ArrayVariableDisplayMode.CheckList,
                AllowEditing = true
            });

            // Returns the configured template to the caller.
            return template;
        }

        /// <summary>
        /// Returns the ETS2 variant. It follows the same steps as DefaultAts, but with five models
        /// and ETS2 cargo sources.
        /// </summary>
        public static CargoContainer DefaultEts2()
        {
            // Called first for the same reason as in DefaultAts: the Insert at index 1 needs the
            // base variables in place.
            var template = Default();
            // This ETS2 base folder stands in for the ATS one; the rest of the build is shared.
            template.TemplateBaseFolder = "\\Data\\ModProjects\\ETS2\\Templates\\CargoContainer\\";

            // The same model values as ATS minus the 53ft container, so the ETS2 base folder needs
            // a subfolder only for these five.
            template.Variables.Insert(1, new ListItemVariable()
            {
                Name = "ContainerModel",
                Text = "Container Model",
                Group = "basic",
                PredefinedValues =
                [
                    new ListItemVariable() { Group = "SCS Software", Text = "SCS 20ft container", Value = "scs_cont_20ft" },
                    new ListItemVariable() { Group = "SCS Software", Text = "SCS 20ft liquid tank", Value = "scs_cist_liq_20ft" },
                    new ListItemVariable() { Group = "SCS Software", Text = "SCS double 20ft container", Value = "scs_cont_2x20ft" },
                    new ListItemVariable() { Group = "SCS Software", Text = "SCS 40ft container", Value = "scs_cont_40ft" },
                    new ListItemVariable() { Group = "SCS Software", Text = "SCS 40ft reefer container", Value = "scs_cont_40ft_reef" },
                ],
                Validators = new List<Validator>()
                {
                     new NotEmptyValidator()
                     {
                         // Same empty-choice check as the ATS list, with the same advice text.
                         AdviceMessage = "Please select a value.",
                     }
                }
            });

            // A separate ETS2 cargo variable type and saved-cargo source. The loop still reads it
            // through the name CargoList, so that name must match the VariableName in Default.
            template.Variables.Add(new ScsEts2CargoArrayVariable()
            {
                Name = "CargoList",
                Text = "Select cargo",
                Group = "cargo",
                PredefinedValueSource = "PVS.ScsEts2UserSavedCargo",
                DisplayMode = ArrayVariableDisplayMode.CheckList,
                AllowEditing = true
            });

            // The ETS2 template is complete at this point and goes back to the caller.
            return template;
        }

        /// <summary>
        /// Builds the game-neutral base. Its build actions already use {{ContainerModel}} and
        /// CargoList, which only DefaultAts and DefaultEts2 add.
        /// </summary>
        public static CargoContainer Default()
        {
            // Declares only the internal name and skins variables; the game factories insert the
            // model and append the cargo list.
            return new CargoContainer()
            {
                TemplateName = "Cargo container",
                TemplateDescription = "Create a standalone cargo container",
                TemplateGroup = "Cargo",
                TemplateImage = null,
                TemplateDisplayPattern = "[[Cargo Container |]] {{ContainerModel}} {{ContainerInternalName}}",

                Variables =
                [
                    new StringVariable()
                    {
                         // The internal name is part of nearly every output path and definition
                         // name below, so it must be present, well formed and not used twice.
                         Name = "ContainerInternalName",
                         Text = "Container Internal Name",
                         Group = "basic",
                         HelpSource = "/docs/references/internal-name-scs",
                         Validators = new List<Validator>()
                         {
                             new NotEmptyValidator(),
                             new ScsInternalNameValidator(),
                             new ScsDuplicatedInternalNameValidator(),
                         }
                    },

                    new ScsImageSourceArrayVariable()
                    {
                        Name = "ContainerSkins",
                        Text = "Container Skin Images",
                        Group = "images",
                        Validators = new List<Validator>()
                        {
                             new ItemCountValidator()
                             {
                                 // Caps the skins at 20 and requires at least one. That guarantees
                                 // the skin loop writes at least one data_path line into
                                 // model_ms2_cont.tmp before the cargo loop reads it.
                                 MinCount = 1,
                                 MaxCount = 20,
                             }
                        }
                    },
                ],

                BuildActions =
                [
                    //
                    // Creation of template skeleton
                    //
                    new CreateDirectory()
                    {
                        // Creates the fixed output folders up front so the copies and writes that
                        // follow have targets; the per-cargo and per-company folders are created
                        // later, inside their loops.
                        Paths =
                        [
                            "def\\vehicle\\trailer_cargo\\{{ContainerInternalName}}\\",
                            "vehicle\\trailer_eu\\scs_gooseneck\\ms2cargo\\{{ContainerInternalName}}\\",
                            "vehicle\\trailer_eu\\scs_gooseneck\\cargo\\",
                            "vehicle\\trailer_eu\\share\\adr_labels\\",
                            "material\\ui\\cargo_icons\\",
                        ]
                    },

                    new CopyFile()
                    {
                        Paths =
                        [
                            new CopyPair()
                            {
                                // Copies the model's ms2 folder into ms2cargo under the internal
                                // name, so each container's model files get their own folder. The
                                // cargo folder goes to a path without the internal name, so
                                // containers share it.
                                From = "{{ContainerModel}}\\vehicle\\trailer_eu\\scs_gooseneck\\ms2\\",
                                To = "vehicle\\trailer_eu\\scs_gooseneck\\ms2cargo\\{{ContainerInternalName}}\\",
                            },

                            new CopyPair()
                            {
                                From = "{{ContainerModel}}\\vehicle\\trailer_eu\\scs_gooseneck\\cargo\\",
                                To = "vehicle\\trailer_eu\\scs_gooseneck\\cargo\\"
                            }
                        ],
                    },

                    //
                    // Copy ADR plate (only for the liquid tank model)
                    //
                    new ConditionalAction()
                    {
                        ExecuteIf = "[ContainerModel]",
                        Comparison = ComparisonOperator.Equals,
                        ComparisonValue = "scs_cist_liq_20ft",
                        BuildActions = [
                            new CopyFile()
                            {
                                // The adr_labels folder is created for every model, but labels are
                                // copied into it only when ContainerModel equals the liquid-tank
                                // value.
                                Paths = [
                                    new CopyPair()
                                    {
                                        // The labels come from the model's own folder, like the
                                        // other model-specific sources.
                                        From = "{{ContainerModel}}\\vehicle\\trailer_eu\\share\\adr_labels\\",
                                        To = "vehicle\\trailer_eu\\share\\adr_labels\\"
                                    }
                                ]
                            },
                        ]
                    },

                    //
                    // Copy skins
                    //
                    new ProcessArrayValues()
                    {
                        VariableName = "ContainerSkins",
                        ArrayItemName = "IMAGE",
                        IndexOffset = 1,
                        BuildActions =
                        [
                            new ImportImage()
                            {
                                // Runs once per skin image. Under the .NET D2 format an index
                                // renders with two digits, so with IndexOffset 1 the first skin
                                // would be named skin_01; the dds, tobj and container definition
                                // for a skin share that number. The tobj Content is a game path
                                // with forward slashes, while FileName is a local path.
                                Source = "{{IMAGE}}",
                                Destination = "vehicle\\trailer_eu\\scs_gooseneck\\ms2cargo\\{{ContainerInternalName}}\\skin_{{INDEX:D2}}.dds",
                                OutputFormat = ScsImageFormats.SkinFormat,
                            },

                            new GenerateTobjFile()
                            {
                                Content = "/vehicle/trailer_eu/scs_gooseneck/ms2cargo/{{ContainerInternalName}}/skin_{{INDEX:D2}}.dds",
                                FileName = "vehicle\\trailer_eu\\scs_gooseneck\\ms2cargo\\{{ContainerInternalName}}\\skin_{{INDEX:D2}}.tobj",
                                TobjType = TOBJType.TrailerSkin,
                            },

                            new CopyFile()
                            {
                                Paths =
                                [
                                    new CopyPair()
                                    {
                                        // Copies the model's container.sii once per skin and then
                                        // runs UpdateTextVariables on the copy, so any
                                        // placeholders it contains are filled in per skin. The
                                        // following append adds one data_path line per skin to
                                        // model_ms2_cont.tmp, which the cargo loop reads back.
                                        From = "{{ContainerModel}}\\container.sii",
                                        To = "def\\vehicle\\trailer_cargo\\{{ContainerInternalName}}\\container_{{INDEX:D2}}.sii",
                                    }
                                ]
                            },

                            new UpdateTextVariables()
                            {
                                Paths =
                                [
                                    "def\\vehicle\\trailer_cargo\\{{ContainerInternalName}}\\container_{{INDEX:D2}}.sii"
                                ]
                            },

                            new AppendTextFile()
                            {
                                FileName = "model_ms2_cont.tmp",

                                TextLines =
                                [
                                    "    data_path[]: \"/def/vehicle/trailer_cargo/{{ContainerInternalName}}/container_{{INDEX:D2}}.sii\"",
                                ]
                            },
                        ],
                    },

                    //
                    // CARGO CREATION
                    //
                    new WriteTextFile()
                    {
                        FileName = "def\\cargo.{{ContainerInternalName}}.sii",
                        TextLines =
                        [
                            "SiiNunit",
                            "{",
                        ]
                    },

                    new ProcessArrayValues
                    {
                        VariableName = "CargoList",
                        ArrayItemName = "CARGO",
                        BuildActions =
                        [
                            new AppendTextFile()
                            {
                                // The cargo definition file was opened with the SiiNunit header
                                // before this loop and is closed with a brace after it. Each cargo
                                // adds one @include line in between; with no cargo selected, only
                                // the header and closing brace remain.
                                FileName = "def\\cargo.{{ContainerInternalName}}.sii",
                                TextLines =
                                [
                                    "@include \"cargo/{{CARGO.CargoInternalName}}.sui\"",
                                ]
                            },

                            new CreateDirectory()
                            {
                                Paths =
                                [
                                    "def\\cargo\\{{CARGO.CargoInternalName}}\\",
                                ]
                            },

                            new CopyFile()
                            {
                                Paths =
                                [
                                    new CopyPair()
                                    {
                                        // model_ms2_cont.sii is taken from the chosen model's
                                        // folder, and cargo_template.sii comes without a model
                                        // prefix, so every model shares it. The next actions
                                        // append the collected data_path lines from
                                        // model_ms2_cont.tmp, then two closing braces, so those
                                        // braces close whatever blocks the copied file leaves
                                        // open. After that, placeholders in both copies are filled
                                        // in.
                                        From = "{{ContainerModel}}\\model_ms2_cont.sii",
                                        To = "def\\cargo\\{{CARGO.CargoInternalName}}\\model_ms2_cont.sii",
                                    },

                                    new CopyPair()
                                    {
                                        From = "cargo_template.sii",
                                        To = "def\\cargo\\{{CARGO.CargoInternalName}}.sui"
                                    },
                                ]
                            },

                            new AppendTextFile()
                            {
                                FileName = "def\\cargo\\{{CARGO.CargoInternalName}}\\model_ms2_cont.sii",
                                TextSourceFile = "model_ms2_cont.tmp",
                            },

                            new AppendTextFile()
                            {
                                FileName = "def\\cargo\\{{CARGO.CargoInternalName}}\\model_ms2_cont.sii",
                                TextLines =
                                [
                                    "}",
                                    "}",
                                ]
                            },

                             new UpdateTextVariables()
                             {
                                 Paths =
                                 [
                                     "def\\cargo\\{{CARGO.CargoInternalName}}\\model_ms2_cont.sii",
                                     "def\\cargo\\{{CARGO.CargoInternalName}}.sui"
                                 ]
                             },

                            new ProcessArrayValues()
                            {
                                VariableName = "CARGO.CargoCompaniesIn",
                                ArrayItemName = "COMPANY_IN",
                                BuildActions =
                                [
                                    new CreateDirectory()
                                    {
                                        // Inner loop over the cargo's CargoCompaniesIn values; it
                                        // still runs inside the cargo loop, so {{CARGO...}}
                                        // placeholders keep working. Each company gets a cargo_def
                                        // file in its in folder that points at
                                        // cargo.{{CARGO.CargoInternalName}}, and an empty list
                                        // writes nothing. After both company loops, the cargo icon
                                        // is imported as a dds with a tobj and mat beside it; the
                                        // mat names the tobj without a folder.
                                        Paths =
                                        [
                                            "def\\company\\{{COMPANY_IN}}\\in\\",
                                        ]
                                    },

                                    new WriteTextFile()
                                    {
                                        FileName = "def\\company\\{{COMPANY_IN}}\\in\\{{CARGO.CargoInternalName}}.sii",
                                        TextLines =
                                        [
                                            "SiiNunit",
                                            "{",
                                            "cargo_def : .{{CARGO.CargoInternalName}} {",
                                            "  cargo: \"cargo.{{CARGO.CargoInternalName}}\"",
                                            "}",
                                            "}",
                                        ]
                                    },
                                ],
                            },

                            new ProcessArrayValues()
                            {
                                VariableName = "CARGO.CargoCompaniesOut",
                                ArrayItemName = "COMPANY_OUT",
                                BuildActions =
                                [
                                    new CreateDirectory()
                                    {
                                        // Mirrors the in loop above for CargoCompaniesOut, writing
                                        // an identical cargo_def into each company's out folder.
                                        // After the cargo loop closes the cargo definition file,
                                        // model_ms2_cont.tmp is deleted. Last, the copied pmd and
                                        // color_ao.tobj have /ms2/ replaced with the ms2cargo
                                        // path, because those files now sit in the ms2cargo folder
                                        // rather than ms2.
                                        Paths =
                                        [
                                            "def\\company\\{{COMPANY_OUT}}\\out\\",
                                        ]
                                    },

                                    new WriteTextFile()
                                    {
                                        FileName = "def\\company\\{{COMPANY_OUT}}\\out\\{{CARGO.CargoInternalName}}.sii",
                                        TextLines =
                                        [
                                            "SiiNunit",
                                            "{",
                                            "cargo_def : .{{CARGO.CargoInternalName}} {",
                                            "  cargo: \"cargo.{{CARGO.CargoInternalName}}\"",
                                            "}",
                                            "}",
                                        ]
                                    },
                                ],
                            },

                            new ImportImage()
                            {
                                Source = "{{CARGO.CargoIcon}}",
                                Destination = "material\\ui\\cargo_icons\\{{CARGO.CargoInternalName}}.dds",
                                OutputFormat = ScsImageFormats.IconFormat,
                            },

                            new GenerateTobjFile()
                            {
                                FileName = "/material\\ui\\cargo_icons\\{{CARGO.CargoInternalName}}.tobj",
                                Content = "/material/ui/cargo_icons/{{CARGO.CargoInternalName}}.dds",
                                TobjType = TOBJType.UIIcon,
                            },

                            new WriteTextFile()
                            {
                                FileName = "\\material\\ui\\cargo_icons\\{{CARGO.CargoInternalName}}.mat",
                                TextLines =
                                [
                                    "effect : \"ui.rfx\" {",
                                    "	texture : \"texture\" {",
                                    "		source : \"{{CARGO.CargoInternalName}}.tobj\"",
                                    "		u_address : clamp",
                                    "		v_address : clamp",
                                    "		mip_filter : none",
                                    "	}",
                                    "}",
                                ]
                            },
                        ]
                    },

                    new AppendTextFile()
                    {
                        FileName = "def\\cargo.{{ContainerInternalName}}.sii",
                        TextLines =
                        [
                            "}",
                        ]
                    },

                    new DeleteFile()
                    {
                        Paths = ["model_ms2_cont.tmp"],
                    },


                    //
                    // MATERIAL FIX for * .pmd
                    //
                    new ModifyPmdMaterials()
                    {
                        FilePath = "vehicle\\trailer_eu\\scs_gooseneck\\ms2cargo\\{{ContainerInternalName}}\\container.pmd",
                        MaterialsPath = "{{ContainerModel}}\\",
                        ReplaceData = new ReplacePair()
                        {
                            SearchFor = "/ms2/",
                            ReplaceWith = "/ms2cargo/{{ContainerInternalName}}/",
                        }
                    },

                    //
                    // MATERIAL FIX for * .tobj
                    //
                    new ModifyTobjFile()
                    {
                        FilePaths = ["vehicle\\trailer_eu\\scs_gooseneck\\ms2cargo\\{{ContainerInternalName}}\\color_ao.tobj"],
                        ReplaceData = new ReplacePair()
                        {
                            SearchFor = "/ms2/",
                            ReplaceWith = "/ms2cargo/{{ContainerInternalName}}/",
                        }
                    },
                ],
            };
        }

    }
}
