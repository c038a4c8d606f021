/*
 * Builds the default rear-mudflap template. It pairs a trailer picker and the mudflap's own fields
 * with an ordered list of build actions whose paths carry {{...}} placeholders matching those
 * variable names. DefaultAts gathers the parts from two private builders, DefaultBuildActions and
 * DefaultVariables, each of which returns new objects on every call. The actions create three
 * folders, turn the chosen icon into a dds with its tobj and mat, and copy the trailer's model,
 * skin tobj and sii out of scs_trailer. They then rewrite the internal paths in those copies so
 * they point at the new per-mudflap folder. Duplicate builds a new template of the same kind from
 * an existing one.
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
using ModsStudio2Library.Utils;
using System.Collections.Generic;

namespace ModsStudio2Library.Models.ScsMod.Templates;

/// <summary>
/// Rear-mudflap template; it declares no fields of its own and sets only members it gets from
/// ScsTemplate.
/// </summary>
public class TrailerMudflapsRear : ScsTemplate
{
    /// <summary>
    /// Each call gives a template with its own variable list and action list, since both builders
    /// construct new lists.
    /// </summary>
    public static TrailerMudflapsRear DefaultAts()
    {
        // {{Trailer}} in TemplateDisplayPattern and in the build paths refers to the first
        // variable DefaultVariables adds.
        return new TrailerMudflapsRear
        {
            TemplateName = "Trailer mudflaps (rear)",
            TemplateDescription = "Create mudflaps for trailers",
            TemplateGroup = "Trailer Skin",
            TemplateDisplayPattern = "[[Mudflaps Rear |]] {{Trailer}} {{Name}}",
            TemplateImage = null,
            TemplateBaseFolder = "\\Data\\ModProjects\\ATS\\Templates\\RearTrailerMudflaps\\",
            Variables = DefaultVariables(),
            BuildActions = DefaultBuildActions(),
        };
    }

    /// <summary>
    /// All paths here use r_mudflap. Each action relies on folders or files made by earlier
    /// entries, so the list order has to be kept when adding or moving steps.
    /// </summary>
    private static List<Logic.Action> DefaultBuildActions()
    {
        return new List<Logic.Action>
            {
                new CreateDirectory
                {
                    // The first folder takes the copied mudflap.pmd, mudflap.pmg, skin.tobj and
                    // the imported skin.dds; the second takes the icon's dds, tobj and mat; the
                    // third is the def folder for the sii, keyed by the chosen trailer's
                    // InternalName. They come first so every later destination already has a
                    // folder.
                    Paths = new List<string>
                    {
                        "vehicle\\trailer_owned\\upgrade\\r_mudflap\\ms2\\{{InternalName}}\\",
                        "material\\ui\\accessory\\r_mudflap\\ms2\\",
                        "def\\vehicle\\trailer_owned\\{{Trailer.InternalName}}\\accessory\\r_mudflap\\",
                    },
                },
                new ImportImage
                {
                    Source = "{{MudflapIcon}}",
                    Destination = "\\material\\ui\\accessory\\r_mudflap\\ms2\\{{InternalName}}.dds",
                    OutputFormat = ScsImageFormats.IconFormat,
                },
                new GenerateTobjFile
                {
                    FileName = "\\material\\ui\\accessory\\r_mudflap\\ms2\\{{InternalName}}.tobj",
                    Content = "/material/ui/accessory/r_mudflap/ms2/{{InternalName}}.dds",
                    TobjType = TOBJType.UIIcon,
                },
                new WriteTextFile
                {
                    FileName = "\\material\\ui\\accessory\\r_mudflap\\ms2\\{{InternalName}}.mat",
                    TextLines = new List<string>
                    {
                        "effect : \"ui.rfx\" {",
                        "\ttexture : \"texture\" {",
                        "\t\tsource : \"{{InternalName}}.tobj\"",
                        "\t\tu_address : clamp",
                        "\t\tv_address : clamp",
                        "\t\tmip_filter : none",
                        "\t}",
                        "}",
                    }
                },
                new CopyFile
                {
                    Paths = new List<CopyPair>
                    {
                        new()
                        {
                            From = "scs_trailer\\{{Trailer}}.pmd",
                            To = "vehicle\\trailer_owned\\upgrade\\r_mudflap\\ms2\\{{InternalName}}\\mudflap.pmd",
                        },
                        new()
                        {
                            From = "scs_trailer\\{{Trailer}}.pmg",
                            To = "vehicle\\trailer_owned\\upgrade\\r_mudflap\\ms2\\{{InternalName}}\\mudflap.pmg",
                        },
                        new()
                        {
                            From = "scs_trailer\\skin.tobj",
                            To = "vehicle\\trailer_owned\\upgrade\\r_mudflap\\ms2\\{{InternalName}}\\skin.tobj",
                        },
                        new()
                        {
                            From = "scs_trailer\\{{Trailer}}.sii",
                            To = "def\\vehicle\\trailer_owned\\{{Trailer.InternalName}}\\accessory\\r_mudflap\\{{InternalName}}.sii",
                        },
                    },
                },
                new ModifyPmdMaterials
                {
                    FilePath = "vehicle\\trailer_owned\\upgrade\\r_mudflap\\ms2\\{{InternalName}}\\mudflap.pmd",
                    MaterialsPath = "scs_trailer\\",
                    ReplaceData = new ReplacePair
                    {
                        SearchFor = "/vehicle/trailer/upgrade/mudflap/ms2/",
                        ReplaceWith = "/vehicle/trailer_owned/upgrade/r_mudflap/ms2/{{InternalName}}/",
                    }
                },
                new ImportImage
                {
                    Source = "{{MudflapSkin}}",
                    Destination = "vehicle\\trailer_owned\\upgrade\\r_mudflap\\ms2\\{{InternalName}}\\skin.dds",
                    OutputFormat = ScsImageFormats.SkinFormat,
                },
                new ModifyTobjFile
                {
                    FilePaths = new List<string>
                    {
                        "vehicle\\trailer_owned\\upgrade\\r_mudflap\\ms2\\{{InternalName}}\\skin.tobj",
                    },
                    ReplaceData = new ReplacePair
                    {
                        SearchFor = "/vehicle/trailer/upgrade/mudflap/ms2/",
                        ReplaceWith = "/vehicle/trailer_owned/upgrade/r_mudflap/ms2/{{InternalName}}/",
                    },
                },
                new UpdateTextVariables
                {
                    Paths = new List<string>
                    {
                        "def\\vehicle\\trailer_owned\\{{Trailer.InternalName}}\\accessory\\r_mudflap\\{{InternalName}}.sii",
                    },
                },
            };
    }

    /// <summary>
    /// Adds seven variables in a fixed order: Trailer first, then InternalName, Name, Price,
    /// UnlockLevel, MudflapSkin and MudflapIcon.
    /// </summary>
    private static VariableList DefaultVariables()
    {
        var variables = new VariableList();

        // Trailer is defined inline here as the first entry, so the template gets it without a
        // separate insert step.
        variables.Add(new ListItemVariable
        {
            Name = "Trailer",
            Group = "trailer",
            Text = "Select trailer",
            PredefinedValues = new[]
            {
                new ListItemVariable
                {
                    // The 21 entries map to nine distinct child InternalName values, because
                    // trailer variants share one: five flatbeds share scs.flatbed, three each
                    // share scs.foodtank, scs.gooseneck and scs.box, and two each share scs.lowboy
                    // and scs.grainhopper. Every Value here starts with scs_.
                    Group = "SCS Software",
                    Text = "Bulk Feed",
                    Value = "scs_bulkfeed",
                    ChildVariables = new VariableList
                    {
                        new StringVariable
                        {
                            Name = "InternalName",
                            Value = "scs.bulkfeed"
                        },
                    }
                },
                new ListItemVariable
                {
                    Group = "SCS Software",
                    Text = "Flatbed - Simple",
                    Value = "scs_fb_simple",
                    ChildVariables = new VariableList
                    {
                        new StringVariable
                        {
                            // This and the next four flatbed entries all give scs.flatbed, so
                            // mudflaps for any of them go under
                            // def\vehicle\trailer_owned\scs.flatbed\accessory\r_mudflap\ and are
                            // told apart only by their {{InternalName}}.sii file name.
                            Name = "InternalName",
                            Value = "scs.flatbed"
                        },
                    }
                },
                new ListItemVariable
                {
                    Group = "SCS Software",
                    Text = "Flatbed - Double Simple",
                    Value = "scs_fb_simple_sp",
                    ChildVariables = new VariableList
                    {
                        new StringVariable
                        {
                            Name = "InternalName",
                            Value = "scs.flatbed"
                        },
                    }
                },
                new ListItemVariable
                {
                    Group = "SCS Software",
                    Text = "Flatbed - Double Simple 2",
                    Value = "scs_fb_simple_4a",
                    ChildVariables = new VariableList
                    {
                        new StringVariable
                        {
                            Name = "InternalName",
                            Value = "scs.flatbed"
                        },
                    }
                },
                new ListItemVariable
                {
                    Group = "SCS Software",
                    Text = "Flatbed - Double Simple 3",
                    Value = "scs_fb_simple_4a2",
                    ChildVariables = new VariableList
                    {
                        new StringVariable
                        {
                            Name = "InternalName",
                            Value = "scs.flatbed"
                        },
                    }
                },
                new ListItemVariable
                {
                    Group = "SCS Software",
                    Text = "Flatbed - Dolly",
                    Value = "scs_fb_dolly",
                    ChildVariables = new VariableList
                    {
                        new StringVariable
                        {
                            Name = "InternalName",
                            Value = "scs.flatbed"
                        },
                    }
                },
                new ListItemVariable
                {
                    Group = "SCS Software",
                    Text = "Food Tank - Simple",
                    Value = "scs_foodtank_simple",
                    ChildVariables = new VariableList
                    {
                        new StringVariable
                        {
                            // The three food-tank entries differ only in Text and Value; all
                            // resolve to the scs.foodtank def folder.
                            Name = "InternalName",
                            Value = "scs.foodtank"
                        },
                    }
                },
                new ListItemVariable
                {
                    Group = "SCS Software",
                    Text = "Food Tank - Double",
                    Value = "scs_foodtank_double",
                    ChildVariables = new VariableList
                    {
                        new StringVariable
                        {
                            Name = "InternalName",
                            Value = "scs.foodtank"
                        },
                    }
                },
                new ListItemVariable
                {
                    Group = "SCS Software",
                    Text = "Food Tank - Dolly",
                    Value = "scs_foodtank_dolly",
                    ChildVariables = new VariableList
                    {
                        new StringVariable
                        {
                            Name = "InternalName",
                            Value = "scs.foodtank"
                        },
                    }
                },
                new ListItemVariable
                {
                    Group = "SCS Software",
                    Text = "Low Boy - Simple",
                    Value = "scs_lowboy",
                    ChildVariables = new VariableList
                    {
                        new StringVariable
                        {
                            // The simple and jeep low-boy variants share scs.lowboy, just as the
                            // two grain-hopper entries below share scs.grainhopper.
                            Name = "InternalName",
                            Value = "scs.lowboy"
                        },
                    }
                },
                new ListItemVariable
                {
                    Group = "SCS Software",
                    Text = "Low Boy - Jeep (articulated front dolly)",
                    Value = "scs_lowboy_jeep",
                    ChildVariables = new VariableList
                    {
                        new StringVariable
                        {
                            Name = "InternalName",
                            Value = "scs.lowboy"
                        },
                    }
                },
                new ListItemVariable
                {
                    Group = "SCS Software",
                    Text = "Grain Hopper - Simple",
                    Value = "scs_grain_simple",
                    ChildVariables = new VariableList
                    {
                        new StringVariable
                        {
                            Name = "InternalName",
                            Value = "scs.grainhopper"
                        },
                    }
                },
                new ListItemVariable
                {
                    Group = "SCS Software",
                    Text = "Grain Hopper - Dolly",
                    Value = "scs_grain_dolly",
                    ChildVariables = new VariableList
                    {
                        new StringVariable
                        {
                            Name = "InternalName",
                            Value = "scs.grainhopper"
                        },
                    }
                },
                new ListItemVariable
                {
                    Group = "SCS Software",
                    Text = "Log Trailer",
                    Value = "scs_log",
                    ChildVariables = new VariableList
                    {
                        new StringVariable
                        {
                            Name = "InternalName",
                            Value = "scs.log"
                        },
                    }
                },
                new ListItemVariable
                {
                    Group = "SCS Software",
                    Text = "Gooseneck - Simple",
                    Value = "scs_gooseneck_simple",
                    ChildVariables = new VariableList
                    {
                        new StringVariable
                        {
                            Name = "InternalName",
                            Value = "scs.gooseneck"
                        },
                    }
                },
                new ListItemVariable
                {
                    Group = "SCS Software",
                    Text = "Gooseneck - Dolly",
                    Value = "scs_gooseneck_dolly",
                    ChildVariables = new VariableList
                    {
                        new StringVariable
                        {
                            Name = "InternalName",
                            Value = "scs.gooseneck"
                        },
                    }
                },
                new ListItemVariable
                {
                    Group = "SCS Software",
                    Text = "Gooseneck - Double",
                    Value = "scs_gooseneck_double",
                    ChildVariables = new VariableList
                    {
                        new StringVariable
                        {
                            Name = "InternalName",
                            Value = "scs.gooseneck"
                        },
                    }
                },
                new ListItemVariable
                {
                    Group = "SCS Software",
                    Text = "Chip Van",
                    Value = "scs_chipvan",
                    ChildVariables = new VariableList
                    {
                        new StringVariable
                        {
                            Name = "InternalName",
                            Value = "scs.chipvan"
                        },
                    }
                },
                new ListItemVariable
                {
                    Group = "SCS Software",
                    Text = "Box - Simple",
                    Value = "scs_box_simple",
                    ChildVariables = new VariableList
                    {
                        new StringVariable
                        {
                            Name = "InternalName",
                            Value = "scs.box"
                        },
                    }
                },
                new ListItemVariable
                {
                    Group = "SCS Software",
                    Text = "Box - Dolly",
                    Value = "scs_box_dolly",
                    ChildVariables = new VariableList
                    {
                        new StringVariable
                        {
                            Name = "InternalName",
                            Value = "scs.box"
                        },
                    }
                },
                new ListItemVariable
                {
                    Group = "SCS Software",
                    Text = "Box - Double",
                    Value = "scs_box_double",
                    ChildVariables = new VariableList
                    {
                        new StringVariable
                        {
                            // Last of the 21 entries; any trailer added to this array needs the
                            // same ChildVariables shape, since {{Trailer.InternalName}} in the
                            // build paths points at it.
                            Name = "InternalName",
                            Value = "scs.box"
                        },
                    }
                },
            },
            Validators =
            [
                new NotEmptyValidator { AdviceMessage = "Please select a value." },
            ],
        });

        // Every {{InternalName}} in the build paths comes from this value, so these three
        // validators sit between user text and the folder and file names made from it.
        variables.Add(new StringVariable
        {
            Name = "InternalName",
            Text = "Mudflap Internal Name",
            Group = "basic",
            HelpSource = "/docs/references/internal-name-scs",
            Validators = new List<Validator>
            {
                new NotEmptyValidator(),
                new ScsInternalNameValidator(),
                new ScsDuplicatedInternalNameValidator(),
            },
        });

        // Within this template Name appears only in TemplateDisplayPattern, not in any build path.
        variables.Add(new StringVariable
        {
            Name = "Name",
            Text = "Mudflap Name",
            Group = "basic",
            Validators = new List<Validator>
            {
                new NotEmptyValidator(),
                new ScsValidStringValidator(),
            },
        });

        // Only MinValue is set, so the range has a floor of 1 and no ceiling given here.
        variables.Add(new IntegerVariable
        {
            Name = "Price",
            Text = "Mudflap Price",
            Group = "basic",
            HelpSource = "/docs/references/price-scs",
            Validators = new List<Validator>
            {
                new NumberRangeValidator
                {
                    MinValue = 1,
                }
            },
        });

        // Declared without Validators, so no range or empty check applies to it here.
        variables.Add(new IntegerVariable
        {
            Name = "UnlockLevel",
            Text = "Unlock At Level",
            Group = "basic",
        });

        // Source of the skin.dds import into the model folder; it has no ImageSizeValidator, so
        // unlike the icon its dimensions are not fixed here.
        variables.Add(new ScsImageSourceVariable
        {
            Name = "MudflapSkin",
            Text = "Mudflap Skin Image",
            Group = "image",
            Validators = new List<Validator>
            {
                new NotEmptyValidator(),
                new NPOTValidator(),
            },
        });

        // Source of the icon dds; mudflap_icon.png is offered through UseDefaultOptions. The 256
        // by 64 size check uses two powers of two, so an image that meets it also has power-of-two
        // sides.
        variables.Add(new ScsImageSourceVariable
        {
            Name = "MudflapIcon",
            Text = "Mudflap Icon",
            Group = "icon",
            UseDefaultOptions = new[]
            {
                "mudflap_icon.png",
            },
            Validators = new List<Validator>
            {
                new NotEmptyValidator
                {
                    AdviceMessage = "Please select an image."
                },
                new ImageSizeValidator
                {
                    Width = 256,
                    Height = 64,
                },
                new NPOTValidator(),
            },
        });

        return variables;
    }

    /// <summary>
    /// BuildActions and InfoTab are assigned by reference, so the new template holds the same
    /// action list object as this one, while Variables goes through Variables.Duplicate().
    /// MS2LibraryVersion is taken from VersionUtils at the time of the call instead of from this
    /// template.
    /// </summary>
    public override Template Duplicate()
    {
        return new TrailerMudflapsRear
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
            InfoTab = InfoTab,
        };
    }
}
