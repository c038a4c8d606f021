/*
 * Defines the trailer paint-job template: a list of user-editable variables plus an ordered list
 * of build actions that turn those values into game definition files, textures and a UI icon.
 * Default assembles everything the two games share. DefaultAts and DefaultEts2 call it, set the
 * game's template folder and insert the Trailer picker, which most output paths and both image
 * lists depend on. Build actions refer to variables by Name: {{Name}} in paths and text, [Name] in
 * conditions and sources, and {{Name.Child}} for a child variable. Duplicate produces a new
 * instance with a duplicated variable list.
 */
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
    /// Holds no fields of its own; its static factories fill in the settings it inherits from
    /// ScsTemplate.
    /// </summary>
    public class TrailerSkin : ScsTemplate
    {
        /// <summary>
        /// Builds the ATS variant by taking the shared template from Default and adding the two
        /// settings that differ per game.
        /// </summary>
        public static TrailerSkin DefaultAts()
        {
            TrailerSkin template = Default();
            // The folder and the Game on the Trailer picker below are the only differences from
            // DefaultEts2.
            template.TemplateBaseFolder = "\\Data\\ModProjects\\ATS\\Templates\\TrailerSkin\\";
            // Inserted at index 0 so the Trailer picker comes first, ahead of InternalName. The
            // picker lists only ATS trailers, and NotEmptyValidator rejects an empty choice. The
            // check matters because every trailer_owned output path and the
            // [Trailer.VehicleVariants] and [Trailer.AccessoryItems] sources of the image lists
            // use this value.
            template.Variables.Insert(0,
                new ScsVehicleVariable
                {
                    Name = "Trailer",
                    Text = "Trailer",
                    Group = "trailer",
                    Game = ScsGame.ATS,
                    VehicleType = ScsVehicleType.Trailers,
                    Validators = [new NotEmptyValidator { AdviceMessage = "Please select a value." }]
                });
            return template;
        }
        
        /// <summary>
        /// ETS2 counterpart of DefaultAts. It matches that method except for the base folder and
        /// the Game set on the Trailer picker.
        /// </summary>
        public static TrailerSkin DefaultEts2()
        {
            TrailerSkin template = Default();
            template.TemplateBaseFolder = "\\Data\\ModProjects\\ETS2\\Templates\\TrailerSkin\\";
            // As in DefaultAts, the picker goes first and must not be left empty, because the
            // build paths are built from {{Trailer}}.
            template.Variables.Insert(0,
                new ScsVehicleVariable
                {
                    Name = "Trailer",
                    Text = "Trailer",
                    Group = "trailer",
                    Game = ScsGame.ETS2,
                    VehicleType = ScsVehicleType.Trailers,
                    Validators = [new NotEmptyValidator { AdviceMessage = "Please select a value." }]
                });
            return template;
        }

        /// <summary>
        /// Builds the game-neutral part of the template. It does not define the Trailer variable
        /// that the build paths and image-list sources reference, and it sets no base folder;
        /// DefaultAts and DefaultEts2 add both afterwards.
        /// </summary>
        public static TrailerSkin Default()
        {
            // Group values place each variable in a section: basic, icon, images, accessories,
            // Metallic Options or Mask Options. EnabledSource "[EnableMetallic]" or "[EnableMask]"
            // ties a field to the matching checkbox. Color defaults are given as fractions per
            // channel, for example 0.6 on R, G and B for a mid-grey BaseColor, 0.15 for FlipColor
            // and 1 for a white FlakeColor. The mask colors have no defaults, while their three
            // Locked flags start as true.
            return new TrailerSkin
            {
                TemplateName = "Trailer Skin",
                TemplateDescription = "Create a trailer skin",
                TemplateGroup = "Trailer Skin",
                TemplateImage = null,
                TemplateDisplayPattern = "[[Trailer Skin |]] {{Trailer}} {{SkinName}}",
                Variables =
                [
                    new StringVariable
                    {
                        // InternalName appears in nearly every output file and unit name, so it
                        // has three checks: it must be non-empty, fit the SCS internal-name
                        // format, and not duplicate another internal name. Of the other basic
                        // fields, SkinPrice must be at least 1, SkinUnlock and SkinName have no
                        // range check, and BaseColorLocked starts as true.
                        Name = "InternalName",
                        Text = "Skin Internal Name",
                        Group = "basic",
                        HelpSource = "/docs/references/internal-name-scs",
                        Validators = [new NotEmptyValidator(), new ScsInternalNameValidator(), new ScsDuplicatedInternalNameValidator()]
                    },
                    new StringVariable
                    {
                        Name = "SkinName",
                        Text = "Skin Name",
                        Group = "basic",
                        Validators = [new ScsValidStringValidator()]
                    },
                    new IntegerVariable
                    {
                        Name = "SkinPrice",
                        Text = "Skin Price",
                        Group = "basic",
                        HelpSource = "/docs/references/price-scs",
                        Validators = [new NumberRangeValidator { MinValue = 1 }]
                    },
                    new IntegerVariable
                    {
                        Name = "SkinUnlock",
                        Text = "Unlock At Level",
                        Group = "basic"
                    },
                    new ScsColorVariable
                    {
                        Name = "BaseColor",
                        Text = "Base Color",
                        Group = "basic",
                        R = 0.6f,
                        G = 0.6f,
                        B = 0.6f
                    },
                    new BooleanVariable
                    {
                        Name = "BaseColorLocked",
                        Text = "Base Color Locked",
                        Group = "basic",
                        Value = true
                    },
                    new BooleanVariable
                    {
                        Name = "AlternateUvSet",
                        Text = "Alternate UV",
                        Group = "basic",
                        HelpSource = "/docs/references/alternate-uv-set-scs"
                    },
                    new ScsIconVariable
                    {
                        Name = "SkinIcon",
                        Text = "Icon",
                        Group = "icon",
                        ChildVariables =
                        [
                            new StringVariable
                            {
                                // A child of SkinIcon with no validator of its own. The icon
                                // import step reads it as {{SkinIcon.OverlaySource}}, while
                                // SkinIcon itself must be non-empty and pass NPOTValidator with
                                // IsIcon set.
                                Name = "OverlaySource"
                            }
                        ],
                        Validators = [new NotEmptyValidator(), new NPOTValidator { IsIcon = true }]
                    },
                    new ScsSuitableImageArrayVariable
                    {
                        Name = "BodySkins",
                        Text = "Paintjob files",
                        Group = "images",
                        SuitableForInternalName = "acc_list",
                        PredefinedValueSource = "[Trailer.VehicleVariants]",
                        SuitableForText = "Suitable body and/or accessory"
                    },
                    new ScsSuitableImageArrayVariable
                    {
                        Name = "AccessorySkins",
                        Text = "Accessories skins",
                        Group = "accessories",
                        SuitableForInternalName = "acc_list",
                        PredefinedValueSource = "[Trailer.AccessoryItems]",
                        SuitableForText = "For accessories"
                    },
                    new BooleanVariable
                    {
                        Name = "EnableMetallic",
                        Text = "Enable Metallic Color",
                        Group = "Metallic Options"
                    },
                    new ScsColorVariable
                    {
                        Name = "FlipColor",
                        Text = "Flip Color",
                        Group = "Metallic Options",
                        EnabledSource = "[EnableMetallic]",
                        R = 0.15f,
                        G = 0.15f,
                        B = 0.15f
                    },
                    new ScsColorVariable
                    {
                        Name = "FlakeColor",
                        Text = "Flake Color",
                        Group = "Metallic Options",
                        EnabledSource = "[EnableMetallic]",
                        R = 1,
                        G = 1,
                        B = 1
                    },
                    new FloatVariable
                    {
                        Name = "FlipStrenght",
                        Text = "Flip Strenght",
                        Group = "Metallic Options",
                        EnabledSource = "[EnableMetallic]",
                        Value = 0.94f,
                    },
                    new FloatVariable
                    {
                        Name = "FlakeUVScale",
                        Text = "Flake UV Scale",
                        Group = "Metallic Options",
                        EnabledSource = "[EnableMetallic]",
                        Value = 20,
                    },
                    new FloatVariable
                    {
                        Name = "FlakeDensity",
                        Text = "Flake Density",
                        Group = "Metallic Options",
                        EnabledSource = "[EnableMetallic]",
                        Value = 1.5f,
                    },
                    new FloatVariable
                    {
                        Name = "FlakeShininess",
                        Text = "Flake Shininess",
                        Group = "Metallic Options",
                        EnabledSource = "[EnableMetallic]",
                        Value = 30,
                    },
                    new FloatVariable
                    {
                        Name = "FlakeClearcoat",
                        Text = "Flake Clearcoat",
                        Group = "Metallic Options",
                        EnabledSource = "[EnableMetallic]",
                        Value = 5,
                    },
                    new BooleanVariable
                    {
                        Name = "FlipColorLocked",
                        Text = "Flip Color Locked",
                        Group = "Metallic Options",
                        EnabledSource = "[EnableMetallic]"
                    },
                    new BooleanVariable
                    {
                        Name = "FlakeColorLocked",
                        Text = "Flake Color Locked",
                        Group = "Metallic Options",
                        EnabledSource = "[EnableMetallic]"
                    },
                    new BooleanVariable
                    {
                        Name = "EnableMask",
                        Text = "Enable Mask Color",
                        Group = "Mask Options"
                    },
                    new ScsColorVariable
                    {
                        Name = "RedColor",
                        Text = "Red Mask Color",
                        Group = "Mask Options",
                        EnabledSource = "[EnableMask]"
                    },
                    new ScsColorVariable
                    {
                        Name = "GreenColor",
                        Text = "Green Mask Color",
                        Group = "Mask Options",
                        EnabledSource = "[EnableMask]"
                    },
                    new ScsColorVariable
                    {
                        Name = "BlueColor",
                        Text = "Blue Mask Color",
                        Group = "Mask Options",
                        EnabledSource = "[EnableMask]"
                    },
                    new BooleanVariable
                    {
                        Name = "RedColorLocked",
                        Text = "Red Color Locked",
                        Group = "Mask Options",
                        EnabledSource = "[EnableMask]",
                        Value = true
                    },
                    new BooleanVariable
                    {
                        Name = "GreenColorLocked",
                        Text = "Green Color Locked",
                        Group = "Mask Options",
                        EnabledSource = "[EnableMask]",
                        Value = true
                    },
                    new BooleanVariable
                    {
                        Name = "BlueColorLocked",
                        Text = "Blue Color Locked",
                        Group = "Mask Options",
                        EnabledSource = "[EnableMask]",
                        Value = true
                    },
                     new ScsColorVariantsVariable
                    {
                        Name = "ColorVariants",
                        Text = "Color Variants",
                        Group = "Mask Options",
                        EnabledSource = "[EnableMask]"
                    }
                ],
                BuildActions =
                [

                    new CreateDirectory
                    {
                        // The steps run in this order: create directories, copy and seed the
                        // definition files, apply the optional metallic and mask files, substitute
                        // variables, generate the shared texture, assemble the accessory .sii,
                        // then build the icon. These three folders are created first because later
                        // steps write into the paint_job accessory folder, the per-skin
                        // accessories texture folder and the UI icon folder.
                        Paths =
                        [
                            "\\def\\vehicle\\trailer_owned\\{{Trailer}}\\paint_job\\accessory\\",
                            "\\vehicle\\trailer_owned\\upgrade\\paintjob\\{{Trailer}}\\{{InternalName}}\\accessories\\",
                            "\\material\\ui\\accessory\\"
                        ],
                    },
                    new CopyFile
                    {
                        Paths =
                        [
                            new()
                            {
                                // Suitable.sii and Shared.sui are copied into paint_job under the
                                // skin's internal name, for example InternalName "red_stripe"
                                // gives red_stripe.sii and red_stripe_shared.sui. The next two
                                // steps write _metallic.sui and _mask.sui as five blank lines
                                // each. Both files therefore exist at the paths listed for
                                // UpdateTextVariables even when the matching option is off.
                                From = "Suitable.sii",
                                To = "\\def\\vehicle\\trailer_owned\\{{Trailer}}\\paint_job\\{{InternalName}}.sii",
                            },
                            new()
                            {
                                From = "Shared.sui",
                                To = "\\def\\vehicle\\trailer_owned\\{{Trailer}}\\paint_job\\{{InternalName}}_shared.sui",
                            }
                        ],
                    },
                    new WriteTextFile {
                        FileName = "\\def\\vehicle\\trailer_owned\\{{Trailer}}\\paint_job\\{{InternalName}}_metallic.sui",
                        TextLines = [
                            "",
                            "",
                            "",
                            "",
                            ""
                        ]
                    },
                    new WriteTextFile {
                        FileName = "\\def\\vehicle\\trailer_owned\\{{Trailer}}\\paint_job\\{{InternalName}}_mask.sui",
                        TextLines = [
                            "",
                            "",
                            "",
                            "",
                            ""
                        ]
                    },
                    new ConditionalAction {
                        ExecuteIf = "[EnableMetallic]",
                        BuildActions = [
                            new CopyFile {
                                // Runs only when EnableMetallic is set. It targets the same
                                // _metallic.sui path as the blank file written just above, and
                                // because it comes after that write, the copied content is what is
                                // left when the option is on.
                                Paths = [
                                    new () {
                                        From = "metallic.sui",
                                        To = "\\def\\vehicle\\trailer_owned\\{{Trailer}}\\paint_job\\{{InternalName}}_metallic.sui"
                                    }
                                ]
                            }
                        ]
                    },
                    new ConditionalAction {
                        ExecuteIf = "[EnableMask]",
                        BuildActions = [
                            new CopyFile {
                                // Same pattern for EnableMask. It must stay after the blank
                                // _mask.sui write, for the same reason as the metallic copy.
                                Paths = [
                                    new () {
                                        From = "mask.sui",
                                        To = "\\def\\vehicle\\trailer_owned\\{{Trailer}}\\paint_job\\{{InternalName}}_mask.sui"
                                    }
                                ]
                            }
                        ]
                    },
                    new UpdateTextVariables
                    {
                        Paths =
                        [
                            "\\def\\vehicle\\trailer_owned\\{{Trailer}}\\paint_job\\{{InternalName}}.sii",
                            "\\def\\vehicle\\trailer_owned\\{{Trailer}}\\paint_job\\{{InternalName}}_shared.sui",
                            "\\def\\vehicle\\trailer_owned\\{{Trailer}}\\paint_job\\{{InternalName}}_metallic.sui",
                            "\\def\\vehicle\\trailer_owned\\{{Trailer}}\\paint_job\\{{InternalName}}_mask.sui"
                        ],
                    },
                    new GenerateImageFile
                    {
                        Destination = "\\vehicle\\trailer_owned\\upgrade\\paintjob\\{{Trailer}}\\{{InternalName}}\\{{InternalName}}_shared.dds",
                        Fill = "[BaseColor]",
                        Dimension = new System.Drawing.Size(4, 4),
                        OutputFormat = ScsImageFormats.SkinFormat
                    },
                    new GenerateTobjFile
                    {
                        FileName = "\\vehicle\\trailer_owned\\upgrade\\paintjob\\{{Trailer}}\\{{InternalName}}\\{{InternalName}}_shared.tobj",
                        Content = "/vehicle/trailer_owned/upgrade/paintjob/{{Trailer}}/{{InternalName}}/{{InternalName}}_shared.dds",
                        TobjType = Files.ScsMod.TOBJType.TruckSkin
                    },
                    new WriteTextFile {
                        FileName = "\\def\\vehicle\\trailer_owned\\{{Trailer}}\\paint_job\\accessory\\{{InternalName}}.sii",
                        TextLines = [
                            "SiiNunit",
                            "{",
                            ""
                        ]
                    },
                    new ProcessSuitableImages
                    {
                        VariableName = "BodySkins",
                        BuildActions = [
                            new ImportImage {
                                // Before this loop, a 4×4 texture filled with BaseColor becomes
                                // the shared .dds and gets a TruckSkin .tobj. The accessory .sii
                                // is then opened with "SiiNunit" and "{", so that the blocks
                                // appended here land inside it. For each BodySkins image, the loop
                                // imports the image as acc_{{INDEX}}.dds and writes a .tobj whose
                                // Content uses the forward-slash, leading-slash game path. It then
                                // appends a simple_paint_job_data unit named .ovr{{INDEX}}, with
                                // {{SUITABLE}} carrying that entry's suitable-for lines. For
                                // example, an image at index 1 yields acc_1.dds, acc_1.tobj and
                                // unit .ovr1.
                                Source = "{{IMAGE}}",
                                Destination = "\\vehicle\\trailer_owned\\upgrade\\paintjob\\{{Trailer}}\\{{InternalName}}\\accessories\\acc_{{INDEX}}.dds",
                                OutputFormat = ScsImageFormats.SkinFormat
                            },
                            new GenerateTobjFile
                            {
                                FileName = "\\vehicle\\trailer_owned\\upgrade\\paintjob\\{{Trailer}}\\{{InternalName}}\\accessories\\acc_{{INDEX}}.tobj",
                                Content = "/vehicle/trailer_owned/upgrade/paintjob/{{Trailer}}/{{InternalName}}/accessories/acc_{{INDEX}}.dds",
                                TobjType = Files.ScsMod.TOBJType.TruckSkin
                            },
                            new AppendTextFile {
                                FileName = "\\def\\vehicle\\trailer_owned\\{{Trailer}}\\paint_job\\accessory\\{{InternalName}}.sii",
                                TextLines = [
                                    "simple_paint_job_data : .ovr{{INDEX}}",
                                    "{",
                                    "paint_job_mask: \"/vehicle/trailer_owned/upgrade/paintjob/{{Trailer}}/{{InternalName}}/accessories/acc_{{INDEX}}.tobj\"",
                                    "{{SUITABLE}}",
                                    "}",
                                    ""
                                ]
                            }
                        ]
                    },
                    new ProcessSuitableImages
                    {
                        VariableName = "AccessorySkins",
                        IndexOffset = 50,
                        BuildActions = [
                            new ImportImage {
                                // Repeats the body-image steps for AccessorySkins. Both loops
                                // write acc_{{INDEX}} files and .ovr{{INDEX}} units into the same
                                // folder and the same .sii, so their indices must not collide.
                                // IndexOffset = 50 keeps this loop's numbering apart: if the
                                // offset is added to an index that starts at 0, the first
                                // accessory image becomes acc_50, which stays clear of fewer than
                                // 50 body images. After both loops, a final append writes the "}"
                                // that balances the "{" written before them. The icon is then
                                // imported from SkinIcon, with its overlay at transparency 0.4,
                                // given a UIIcon .tobj and referenced by a clamped .mat file that
                                // names that .tobj.
                                Source = "{{IMAGE}}",
                                Destination = "\\vehicle\\trailer_owned\\upgrade\\paintjob\\{{Trailer}}\\{{InternalName}}\\accessories\\acc_{{INDEX}}.dds",
                                OutputFormat = ScsImageFormats.SkinFormat
                            },
                            new GenerateTobjFile
                            {
                                FileName = "\\vehicle\\trailer_owned\\upgrade\\paintjob\\{{Trailer}}\\{{InternalName}}\\accessories\\acc_{{INDEX}}.tobj",
                                Content = "/vehicle/trailer_owned/upgrade/paintjob/{{Trailer}}/{{InternalName}}/accessories/acc_{{INDEX}}.dds",
                                TobjType = Files.ScsMod.TOBJType.TruckSkin
                            },
                            new AppendTextFile {
                                FileName = "\\def\\vehicle\\trailer_owned\\{{Trailer}}\\paint_job\\accessory\\{{InternalName}}.sii",
                                TextLines = [
                                    "simple_paint_job_data : .ovr{{INDEX}}",
                                    "{",
                                    "paint_job_mask: \"/vehicle/trailer_owned/upgrade/paintjob/{{Trailer}}/{{InternalName}}/accessories/acc_{{INDEX}}.tobj\"",
                                    "{{SUITABLE}}",
                                    "}",
                                    ""
                                ]
                            }
                        ]
                    },
                    new AppendTextFile {
                        FileName = "\\def\\vehicle\\trailer_owned\\{{Trailer}}\\paint_job\\accessory\\{{InternalName}}.sii",
                        TextLines = [
                            "",
                            "}"
                        ]
                    },
                    new ImportImage {
                        Source = "{{SkinIcon}}",
                        Destination = "\\material\\ui\\accessory\\{{InternalName}}.dds",
                        OverlayTransparency = "0.4",
                        OverlaySource = "{{SkinIcon.OverlaySource}}",
                        OutputFormat = ScsImageFormats.IconFormat,
                    },
                    new GenerateTobjFile
                    {
                        FileName = "\\material\\ui\\accessory\\{{InternalName}}.tobj",
                        Content = "/material/ui/accessory/{{InternalName}}.dds",
                        TobjType = Files.ScsMod.TOBJType.UIIcon
                    },
                    new WriteTextFile
                    {
                        FileName = "\\material\\ui\\accessory\\{{InternalName}}.mat",
                        TextLines = [
                            "effect : \"ui.rfx\" {",
                            "	texture : \"texture\" {",
                            "		source : \"{{InternalName}}.tobj\"",
                            "		u_address : clamp",
                            "		v_address : clamp",
                            "		mip_filter : none",
                            "	}",
                            "}"
                        ]
                    }
                ]
            };
        }

        /// <summary>
        /// Returns a new TrailerSkin stamped with the current library version from
        /// VersionUtils.GetMs2LibVersion. Variables goes through Variables.Duplicate, while
        /// BuildActions, InfoTab and the text settings are assigned from this instance as they are.
        /// </summary>
        public override Template Duplicate()
        {
            return new TrailerSkin
            {
                BuildActions = BuildActions,
                MS2LibraryVersion = VersionUtils.GetMs2LibVersion(),
                TemplateBaseFolder = TemplateBaseFolder,
                TemplateDescription = TemplateDescription,
                TemplateGroup = TemplateGroup,
                TemplateImage = TemplateImage,
                TemplateName = TemplateName,
                Variables = Variables.Duplicate(),
                TemplateDisplayPattern = TemplateDisplayPattern,
                InfoTab = InfoTab
            };
        }
    }
}
