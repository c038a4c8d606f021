/*
 * Builds the default front-mudflap template. It sets a display name, a base folder, the
 * user-editable variables and an ordered list of build actions whose paths carry {{...}}
 * placeholders matching those variable names. DefaultAts takes the shared fields from
 * DefaultVariables and puts the trailer picker from TrailerListAtsVariable in front of them. It
 * then adds actions that create folders, import the icon and skin images, and write the icon's
 * tobj and mat files. Further actions copy the trailer's model, skin tobj and sii out of
 * scs_trailer, then rewrite paths inside those copies. Duplicate builds a new template of the same
 * kind from an existing one.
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
/// Front-mudflap template; it declares no fields of its own, and everything below is set through
/// members it gets from ScsTemplate.
/// </summary>
public class TrailerMudflapsFront : ScsTemplate
{
    /// <summary>
    /// Returns a new template on each call, with its own variable list and a new action list built
    /// in place.
    /// </summary>
    public static TrailerMudflapsFront DefaultAts()
    {
        // DefaultVariables builds a new list on each call, so the insert below changes only this
        // template's list.
        var variables = DefaultVariables();
        // Index 0 puts the trailer picker ahead of InternalName, Name, Price, UnlockLevel,
        // MudflapSkin and MudflapIcon, seven variables in all; {{Trailer}} and
        // {{Trailer.InternalName}} in the paths below refer to it.
        variables.Insert(0, TrailerListAtsVariable());

        // Later actions read files that earlier ones write, so the list order matters: the icon
        // dds comes before the tobj that points at it and the mat that names that tobj, and the
        // copies come before the actions that edit them. With InternalName "my_flap",
        // ModifyPmdMaterials and ModifyTobjFile both swap /vehicle/trailer/upgrade/mudflap/ms2/
        // for /vehicle/trailer_owned/upgrade/f_mudflap/ms2/my_flap/, which is the first folder
        // CreateDirectory makes, written with forward slashes, and the folder where skin.dds and
        // skin.tobj land.
        return new TrailerMudflapsFront
        {
            TemplateName = "Trailer mudflaps (front)",
            TemplateDescription = "Create mudflaps for trailers",
            TemplateGroup = "Trailer Skin",
            TemplateImage = null,
            TemplateBaseFolder = "\\Data\\ModProjects\\ATS\\Templates\\FrontTrailerMudflaps\\",
            TemplateDisplayPattern = "[[Mudflaps Front |]] {{Trailer}} {{Name}}",
            Variables = variables,
            BuildActions = new List<Logic.Action>
            {
                new CreateDirectory
                {
                    // The first folder takes the copied model, skin.tobj and skin.dds, the second
                    // the icon's dds, tobj and mat, and the third the sii, keyed by the chosen
                    // trailer's InternalName; they are made first so they exist before the later
                    // actions write into them.
                    Paths = new List<string>
                    {
                        "vehicle\\trailer_owned\\upgrade\\f_mudflap\\ms2\\{{InternalName}}\\",
                        "material\\ui\\accessory\\f_mudflap\\ms2\\",
                        "def\\vehicle\\trailer_owned\\{{Trailer.InternalName}}\\accessory\\f_mudflap\\",
                    },
                },
                new ImportImage
                {
                    Source = "{{MudflapIcon}}",
                    Destination = "\\material\\ui\\accessory\\f_mudflap\\ms2\\{{InternalName}}.dds",
                    OutputFormat = ScsImageFormats.IconFormat,
                },
                new GenerateTobjFile
                {
                    FileName = "\\material\\ui\\accessory\\f_mudflap\\ms2\\{{InternalName}}.tobj",
                    Content = "/material/ui/accessory/f_mudflap/ms2/{{InternalName}}.dds",
                    TobjType = TOBJType.UIIcon,
                },
                new WriteTextFile
                {
                    FileName = "\\material\\ui\\accessory\\f_mudflap\\ms2\\{{InternalName}}.mat",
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
                            // Each From is read from scs_trailer and each To lands in a folder
                            // made above; ModifyPmdMaterials, ModifyTobjFile and
                            // UpdateTextVariables edit these copies at their To paths, so this
                            // action has to stay ahead of them.
                            From = "scs_trailer\\{{Trailer}}.pmd",
                            To = "vehicle\\trailer_owned\\upgrade\\f_mudflap\\ms2\\{{InternalName}}\\mudflap.pmd",
                        },
                        new()
                        {
                            From = "scs_trailer\\{{Trailer}}.pmg",
                            To = "vehicle\\trailer_owned\\upgrade\\f_mudflap\\ms2\\{{InternalName}}\\mudflap.pmg",
                        },
                        new()
                        {
                            From = "scs_trailer\\skin.tobj",
                            To = "vehicle\\trailer_owned\\upgrade\\f_mudflap\\ms2\\{{InternalName}}\\skin.tobj",
                        },
                        new()
                        {
                            From = "scs_trailer\\{{Trailer}}.sii",
                            To = "def\\vehicle\\trailer_owned\\{{Trailer.InternalName}}\\accessory\\f_mudflap\\{{InternalName}}.sii",
                        },
                    },
                },
                new ModifyPmdMaterials
                {
                    FilePath = "vehicle\\trailer_owned\\upgrade\\f_mudflap\\ms2\\{{InternalName}}\\mudflap.pmd",
                    MaterialsPath = "scs_trailer\\",
                    ReplaceData = new ReplacePair
                    {
                        SearchFor = "/vehicle/trailer/upgrade/mudflap/ms2/",
                        ReplaceWith = "/vehicle/trailer_owned/upgrade/f_mudflap/ms2/{{InternalName}}/",
                    }
                },
                new ImportImage
                {
                    Source = "{{MudflapSkin}}",
                    Destination = "vehicle\\trailer_owned\\upgrade\\f_mudflap\\ms2\\{{InternalName}}\\skin.dds",
                    OutputFormat = ScsImageFormats.SkinFormat,
                },
                new ModifyTobjFile
                {
                    FilePaths = new List<string>
                    {
                        "vehicle\\trailer_owned\\upgrade\\f_mudflap\\ms2\\{{InternalName}}\\skin.tobj",
                    },
                    ReplaceData = new ReplacePair
                    {
                        SearchFor = "/vehicle/trailer/upgrade/mudflap/ms2/",
                        ReplaceWith = "/vehicle/trailer_owned/upgrade/f_mudflap/ms2/{{InternalName}}/",
                    },
                },
                new UpdateTextVariables
                {
                    Paths = new List<string>
                    {
                        "def\\vehicle\\trailer_owned\\{{Trailer.InternalName}}\\accessory\\f_mudflap\\{{InternalName}}.sii",
                    },
                },
            },
        };
    }

    /// <summary>
    /// Holds the fields that do not depend on the trailer list; the trailer picker is left out so
    /// the caller decides where it goes.
    /// </summary>
    public static VariableList DefaultVariables()
    {
        var variables = new VariableList();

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

        // Only MinValue is set, so this validator has a floor of 1 and no ceiling given here.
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

        // No Validators list is given, so this field gets no range or empty check here.
        variables.Add(new IntegerVariable
        {
            Name = "UnlockLevel",
            Text = "Unlock At Level",
            Group = "basic",
        });

        // Source of the skin.dds import; unlike the icon it has no ImageSizeValidator, so any size
        // that passes the other two validators is taken.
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

        // Source of the icon dds; UseDefaultOptions offers mudflap_icon.png as a preset, and 256
        // and 64 are both powers of two, so an image that meets the size check also has
        // power-of-two sides.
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
    /// Built new on each call; each entry carries a display Text, a Value, and a child variable
    /// named InternalName, which is the part {{Trailer.InternalName}} points at in the def folder
    /// path.
    /// </summary>
    public static ListItemVariable TrailerListAtsVariable()
    {
        return new ListItemVariable
        {
            Name = "Trailer",
            Text = "Select trailer",
            Group = "Trailer",
            PredefinedValues = new[]
            {
                new ListItemVariable
                {
                    // The six entries share one Group; Values use underscores while the child
                    // InternalName uses a dotted form, for example bottom_dumper beside
                    // scs.bottomdumper.
                    Group = "SCS Software",
                    Text = "Bottom Dumper",
                    Value = "bottom_dumper",
                    ChildVariables = new VariableList
                    {
                        new StringVariable
                        {
                            Name = "InternalName",
                            Value = "scs.bottomdumper"
                        },
                    },
                },
                new ListItemVariable
                {
                    Group = "SCS Software",
                    Text = "Dry Bulk",
                    Value = "dry_bulk",
                    ChildVariables = new VariableList
                    {
                        new StringVariable
                        {
                            Name = "InternalName",
                            Value = "scs.drybulk"
                        },
                    },
                },
                new ListItemVariable
                {
                    Group = "SCS Software",
                    Text = "Dumper",
                    Value = "dumper",
                    ChildVariables = new VariableList
                    {
                        new StringVariable
                        {
                            Name = "InternalName",
                            Value = "scs.dumper"
                        },
                    },
                },
                new ListItemVariable
                {
                    Group = "SCS Software",
                    Text = "Food Tank",
                    Value = "food_tank",
                    ChildVariables = new VariableList
                    {
                        new StringVariable
                        {
                            Name = "InternalName",
                            Value = "scs.foodtank"
                        },
                    },
                },
                new ListItemVariable
                {
                    Group = "SCS Software",
                    Text = "Fuel Tank",
                    Value = "fuel_tank",
                    ChildVariables = new VariableList
                    {
                        new StringVariable
                        {
                            Name = "InternalName",
                            Value = "scs.fueltank"
                        },
                    },
                },
                new ListItemVariable
                {
                    Group = "SCS Software",
                    Text = "Low Boy",
                    Value = "low_boy",
                    ChildVariables = new VariableList
                    {
                        new StringVariable
                        {
                            Name = "InternalName",
                            Value = "scs.lowboy"
                        },
                    },
                },
            },
            Validators =
            [
                new NotEmptyValidator { AdviceMessage = "Please select a value." },
            ],
        };
    }

    /// <summary>
    /// BuildActions and InfoTab are assigned by reference, so the new template holds the same
    /// action list object as this one, while Variables goes through Variables.Duplicate().
    /// MS2LibraryVersion is read fresh from VersionUtils instead of copied.
    /// </summary>
    public override Template Duplicate()
    {
        return new TrailerMudflapsFront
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
