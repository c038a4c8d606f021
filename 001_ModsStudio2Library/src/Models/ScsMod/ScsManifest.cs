/*
 * Builds the default manifest template of an SCS mod: five text and category variables plus an
 * icon, and the build actions that write them out. The first WriteTextFile writes the opening of
 * manifest.sii with placeholders named after the variables. A ConditionalAction appends the icon
 * line only when an icon is set. A final AppendTextFile closes the two braces left open, so the
 * actions must keep this order for the manifest to be complete.
 */
using ModsStudio2Library.Logic.Actions;
using ModsStudio2Library.Logic.Validators;
using ModsStudio2Library.Models.ScsMod.Variables;
using ModsStudio2Library.Models.Variables;
using System.Collections.Generic;

namespace ModsStudio2Library.Models.ScsMod
{
    /// <summary>
    /// The mod manifest node of every SCS project. Its variables describe the mod and its build
    /// actions write manifest.sii, the description file and the icon to the root of the mod.
    /// </summary>
    public class ScsManifest : ScsTemplate
    {
        /// <summary>
        /// Returns a new instance on each call, so projects that take their manifest from here do
        /// not share variables or values.
        /// </summary>
        public static ScsManifest Default()
        {
            return new ScsManifest
            {
                TemplateName = "Mod manifest",
                TemplateDescription = "Name, author, categories and icon of the mod",
                TemplateGroup = "Manifest",
                TemplateImage = null,
                Variables =
                [
                    new StringVariable
                    {
                        // Only ModName carries a NotEmptyValidator; ModVersion is the only
                        // variable given a starting value, "1.0".
                        Name = "ModName",
                        Text = "Mod name",
                        Group = "basic",
                        Validators = [new NotEmptyValidator()]
                    },
                    new StringVariable
                    {
                        Name = "ModVersion",
                        Text = "Mod version",
                        Group = "basic",
                        Value = "1.0"
                    },
                    new StringVariable
                    {
                        Name = "ModAuthor",
                        Text = "Author",
                        Group = "basic"
                    },
                    new ScsStringArrayVariable
                    {
                        // Each category becomes a category[]: "name" line of the manifest.
                        Name = "ModCategories",
                        Text = "Categories",
                        Group = "basic",
                        InternalName = "category",
                        LineFormat = "\t{0}[]: \"{1}\"",
                        PredefinedValueSource = "PVS.ScsModCategoriesList",
                        DisplayMode = ArrayVariableDisplayMode.CheckList,
                        Value = []
                    },
                    new StringVariable
                    {
                        Name = "ModDescription",
                        Text = "Description",
                        Group = "basic"
                    },
                    new ImageSourceVariable
                    {
                        // The game shows the manifest icon at 276x162.
                        Name = "ModIcon",
                        Text = "Mod icon",
                        Group = "icon",
                        AllowedExtensions = ["jpg", "png"],
                        Validators = [new ImageSizeValidator { Width = 276, Height = 162 }]
                    }
                ],
                BuildActions =
                [
                    new WriteTextFile
                    {
                        // These lines end inside the mod_package block with both braces still
                        // open; the icon line is appended after them when an icon is set, and the
                        // last AppendTextFile adds the two closing braces.
                        FileName = "manifest.sii",
                        TextLines =
                        [
                            "SiiNunit",
                            "{",
                            "mod_package : .ms2_mod",
                            "{",
                            "	package_version: \"{{ModVersion}}\"",
                            "	display_name: \"{{ModName}}\"",
                            "	author: \"{{ModAuthor}}\"",
                            "	description_file: \"mod_description.txt\"",
                            "{{ModCategories}}"
                        ]
                    },
                    new WriteTextFile
                    {
                        FileName = "mod_description.txt",
                        TextContent = "{{ModDescription}}"
                    },
                    new ConditionalAction
                    {
                        // The icon line is written only with an icon, as the game rejects a
                        // manifest that names a missing file.
                        ExecuteIf = "[ModIcon]",
                        Comparison = ComparisonOperator.NotEmpty,
                        BuildActions =
                        [
                            new ImportImage
                            {
                                // The icon is written as JPEG under the fixed name that the
                                // appended icon line refers to, so the Destination and that line
                                // must keep the same file name.
                                Source = "{{ModIcon}}",
                                Destination = "mod_icon.jpg",
                                OutputFormat = new OutputImageFormat { Format = ImageFormats.Jpg }
                            },
                            new AppendTextFile
                            {
                                FileName = "manifest.sii",
                                TextLines = ["	icon: \"mod_icon.jpg\""]
                            }
                        ]
                    },
                    new AppendTextFile
                    {
                        FileName = "manifest.sii",
                        TextLines = ["}", "}"]
                    }
                ]
            };
        }
    }
}
