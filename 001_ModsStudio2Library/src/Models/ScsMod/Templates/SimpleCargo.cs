/*
 * Builds the steps that turn each cargo in the calling template's CargoList into game files.
 * Default returns a SimpleCargo whose BuildActions write the header of
 * def\cargo.{{InternalName}}.sii, then run once per CargoList item under the name CARGO, then
 * append the closing brace. Each pass adds an include line to that file, fills a .sui copy of
 * cargo_template.sii, and runs two nested loops that write one cargo_def file per loading and per
 * unloading company. It then imports the cargo icon as DDS and writes the .tobj and .mat that
 * point at it.
 */
using ModsStudio2Library.Files.ScsMod;
using ModsStudio2Library.Logic.Actions;
using ModsStudio2Library.Logic.ScsMod.Actions;
using ModsStudio2Library.Models.ScsMod.Data;

namespace ModsStudio2Library.Models.ScsMod.Templates
{
    /// <summary>
    /// Cargo steps shared by the templates that bring their own cargo (see
    /// StandaloneTrailer.CargoActions). They run in the calling template, which holds the cargo
    /// array "CargoList" and "InternalName", and write one cargo definition per selected cargo,
    /// the companies that load and unload it, and its icon. The cargo definition is
    /// cargo_template.sii of the calling template's folder with its variables filled in.
    /// </summary>
    public class SimpleCargo : ScsTemplate
    {
        /// <summary>
        /// Each call returns a new instance with its own action objects.
        /// </summary>
        public static SimpleCargo Default()
        {
            // The order matters: the header is written first and the closing brace last, so the
            // include lines appended inside the loop fall inside the SiiNunit block.
            return new SimpleCargo
            {
                BuildActions =
                [
                    new WriteTextFile
                    {
                        // Tokens are replaced by variable value, e.g. InternalName "mycargo" gives
                        // def\cargo.mycargo.sii; the appends below must use the same pattern to
                        // reach this file.
                        FileName = "def\\cargo.{{InternalName}}.sii",
                        TextLines = ["SiiNunit", "{"]
                    },
                    new ProcessArrayValues
                    {
                        VariableName = "CargoList",
                        ArrayItemName = "CARGO",
                        BuildActions =
                        [
                            new AppendTextFile
                            {
                                // For CargoInternalName "apples" this adds @include
                                // "cargo/apples.sui", a path relative to def that names the file
                                // the CopyFile below writes to def\cargo\apples.sui.
                                FileName = "def\\cargo.{{InternalName}}.sii",
                                TextLines = ["@include \"cargo/{{CARGO.CargoInternalName}}.sui\""]
                            },
                            new CreateDirectory
                            {
                                Paths = ["def\\cargo\\"]
                            },
                            new CopyFile
                            {
                                Paths =
                                [
                                    new CopyPair
                                    {
                                        // The UpdateTextVariables step must run after this copy,
                                        // because it fills the tokens in the copied .sui and not
                                        // in the template.
                                        From = "cargo_template.sii",
                                        To = "def\\cargo\\{{CARGO.CargoInternalName}}.sui"
                                    }
                                ]
                            },
                            new UpdateTextVariables
                            {
                                Paths = ["def\\cargo\\{{CARGO.CargoInternalName}}.sui"]
                            },
                            new ProcessArrayValues
                            {
                                VariableName = "CARGO.CargoCompaniesIn",
                                ArrayItemName = "COMPANY_IN",
                                BuildActions =
                                [
                                    new CreateDirectory
                                    {
                                        // The folder is created before the write below, as each
                                        // company gets its own in\ folder; for company "port" and
                                        // cargo "apples" the file is
                                        // def\company\port\in\apples.sii, with unit .apples
                                        // linking to cargo.apples.
                                        Paths = ["def\\company\\{{COMPANY_IN}}\\in\\"]
                                    },
                                    new WriteTextFile
                                    {
                                        FileName = "def\\company\\{{COMPANY_IN}}\\in\\{{CARGO.CargoInternalName}}.sii",
                                        TextLines =
                                        [
                                            "SiiNunit",
                                            "{",
                                            "cargo_def : .{{CARGO.CargoInternalName}} {",
                                            "  cargo: \"cargo.{{CARGO.CargoInternalName}}\"",
                                            "}",
                                            "}"
                                        ]
                                    }
                                ]
                            },
                            new ProcessArrayValues
                            {
                                VariableName = "CARGO.CargoCompaniesOut",
                                ArrayItemName = "COMPANY_OUT",
                                BuildActions =
                                [
                                    new CreateDirectory
                                    {
                                        // Mirrors the loading loop for CargoCompaniesOut, writing
                                        // under out\ instead of in\; a company listed in both
                                        // arrays gets one file in each folder.
                                        Paths = ["def\\company\\{{COMPANY_OUT}}\\out\\"]
                                    },
                                    new WriteTextFile
                                    {
                                        FileName = "def\\company\\{{COMPANY_OUT}}\\out\\{{CARGO.CargoInternalName}}.sii",
                                        TextLines =
                                        [
                                            "SiiNunit",
                                            "{",
                                            "cargo_def : .{{CARGO.CargoInternalName}} {",
                                            "  cargo: \"cargo.{{CARGO.CargoInternalName}}\"",
                                            "}",
                                            "}"
                                        ]
                                    }
                                ]
                            },
                            new CreateDirectory
                            {
                                Paths = ["material\\ui\\cargo_icons\\"]
                            },
                            new ImportImage
                            {
                                Source = "{{CARGO.CargoIcon}}",
                                Destination = "material\\ui\\cargo_icons\\{{CARGO.CargoInternalName}}.dds",
                                OutputFormat = ScsImageFormats.IconFormat
                            },
                            new GenerateTobjFile
                            {
                                FileName = "material\\ui\\cargo_icons\\{{CARGO.CargoInternalName}}.tobj",
                                Content = "/material/ui/cargo_icons/{{CARGO.CargoInternalName}}.dds",
                                TobjType = TOBJType.UIIcon
                            },
                            new WriteTextFile
                            {
                                FileName = "material\\ui\\cargo_icons\\{{CARGO.CargoInternalName}}.mat",
                                TextLines =
                                [
                                    "effect : \"ui.rfx\" {",
                                    "	texture : \"texture\" {",
                                    "		source : \"{{CARGO.CargoInternalName}}.tobj\"",
                                    "		u_address : clamp",
                                    "		v_address : clamp",
                                    "		mip_filter : none",
                                    "	}",
                                    "}"
                                ]
                            }
                        ]
                    },
                    new AppendTextFile
                    {
                        FileName = "def\\cargo.{{InternalName}}.sii",
                        TextLines = ["}"]
                    }
                ]
            };
        }
    }
}
