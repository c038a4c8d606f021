/*
 * Builds ready-made TruckMudflaps templates for two game variants. Default sets the shared name,
 * description, display pattern, info tab and basic variables. DefaultAts and DefaultEts2 each
 * start from Default, set their own base folder, insert a Truck list variable at the front and
 * attach a build action list from DefaultBuildActions; only the two folder names passed to it
 * differ between the variants. The actions refer to variables through double-brace placeholders
 * whose names match the variable Names defined here, such as Truck, InternalName, MudflapIcon and
 * MudflapSkin. Duplicate copies a template and duplicates its variables.
 */
using System.Collections.Generic;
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
using ModsStudio2Library.Utils;

namespace ModsStudio2Library.Models.ScsMod.Templates;

/// <summary>
/// Template for mudflap skins whose content comes entirely from the static factory methods below,
/// while Duplicate overrides the base method so a copy keeps the TruckMudflaps subtype.
/// </summary>
public class TruckMudflaps : ScsTemplate
{
    /// <summary>
    /// Starts from Default so the shared settings and variables live in one place, then adds this
    /// variant's base folder, truck list and build actions.
    /// </summary>
    public static TruckMudflaps DefaultAts() 
    {
        var template = Default();
        // Backslash-separated base folder for this variant's template files; DefaultEts2 uses the
        // same layout with a different game folder segment.
        template.TemplateBaseFolder = "\\Data\\ModProjects\\ATS\\Templates\\TruckMudflap\\";
        
        // Works on the Variables list that Default filled from DefaultVariables, which at this
        // point begins with InternalName.
        var templateVariables = template.Variables;
        
        // Index 0 puts the Truck selector ahead of InternalName, Name, Price, UnlockLevel,
        // MudflapSkin and MudflapIcon, making it the first of seven variables.
        int insertIndex = 0;
        // Each predefined entry pairs a display Group and Text with a short Value key, and its
        // ChildVariables hold an InternalNames string array. In this list every array holds one
        // name, and several entries share the same internal name while differing in Text and
        // Value.
        templateVariables.Insert(insertIndex, new ListItemVariable()
        {
            Name = "Truck",
            Group = "truck",
            Text = "Select truck",
            Validators = new List<Validator>(){new NotEmptyValidator(){AdviceMessage = "Please select a value."}},
            PredefinedValues = new ListItemVariable[]
            {
                new ListItemVariable(){Group="Freightliner",Text="Cascadia 2019 - Base",Value="fc_base", ChildVariables = new VariableList(){new StringArrayVariable(){Name="InternalNames",Value=new string[]{"freightliner.cascadia2019"}}}},
                new ListItemVariable(){Group="Freightliner",Text="Cascadia 2019 - AeroX",Value="fc_aerox", ChildVariables = new VariableList(){new StringArrayVariable(){Name="InternalNames",Value=new string[]{"freightliner.cascadia2019"}}}},
                new ListItemVariable(){Group="Freightliner",Text="Cascadia 2020 - AeroX",Value="fc_aerox_2020", ChildVariables = new VariableList(){new StringArrayVariable(){Name="InternalNames",Value=new string[]{"freightliner.cascadia2019"}}}},
                new ListItemVariable(){Group="International",Text="Eagle 9900i - Standard",Value="int_9900i_c", ChildVariables = new VariableList(){new StringArrayVariable(){Name="InternalNames",Value=new string[]{"intnational.9900i"}}}},
                new ListItemVariable(){Group="International",Text="Eagle 9900i - Exclusive",Value="int_9900i_a", ChildVariables = new VariableList(){new StringArrayVariable(){Name="InternalNames",Value=new string[]{"intnational.9900i"}}}},
                new ListItemVariable(){Group="International",Text="Eagle 9900i - International",Value="int_9900i_b", ChildVariables = new VariableList(){new StringArrayVariable(){Name="InternalNames",Value=new string[]{"intnational.9900i"}}}},
                new ListItemVariable(){Group="International",Text="Lonestar - Standard",Value="int_lon_a", ChildVariables = new VariableList(){new StringArrayVariable(){Name="InternalNames",Value=new string[]{"intnational.lonestar"}}}},
                new ListItemVariable(){Group="International",Text="Lonestar - International",Value="int_lon_b", ChildVariables = new VariableList(){new StringArrayVariable(){Name="InternalNames",Value=new string[]{"intnational.lonestar"}}}},
                new ListItemVariable(){Group="International",Text="LT - Standard",Value="int_lt_std", ChildVariables = new VariableList(){new StringArrayVariable(){Name="InternalNames",Value=new string[]{"intnational.lt"}}}},
                new ListItemVariable(){Group="International",Text="LT - Chrome",Value="int_lt_chrome", ChildVariables = new VariableList(){new StringArrayVariable(){Name="InternalNames",Value=new string[]{"intnational.lt"}}}},
                new ListItemVariable(){Group="International",Text="LT - Aero",Value="int_lt_aero", ChildVariables = new VariableList(){new StringArrayVariable(){Name="InternalNames",Value=new string[]{"intnational.lt"}}}},
                new ListItemVariable(){Group="International",Text="LT - FlowBelow Paint",Value="int_lt_flowb", ChildVariables = new VariableList(){new StringArrayVariable(){Name="InternalNames",Value=new string[]{"intnational.lt"}}}},
                new ListItemVariable(){Group="Kenworth",Text="T680",Value="ken_t680", ChildVariables = new VariableList(){new StringArrayVariable(){Name="InternalNames",Value=new string[]{"kenworth.t680"}}}},
                new ListItemVariable(){Group="Kenworth",Text="W900 - Standard",Value="ken_w900_a", ChildVariables = new VariableList(){new StringArrayVariable(){Name="InternalNames",Value=new string[]{"kenworth.w900"}}}},
                new ListItemVariable(){Group="Kenworth",Text="W900 - Chrome",Value="ken_w900_b", ChildVariables = new VariableList(){new StringArrayVariable(){Name="InternalNames",Value=new string[]{"kenworth.w900"}}}},
                new ListItemVariable(){Group="Mack",Text="Anthem - Standard",Value="mack_v2", ChildVariables = new VariableList(){new StringArrayVariable(){Name="InternalNames",Value=new string[]{"mack.anthem"}}}},
                new ListItemVariable(){Group="Mack",Text="Anthem - Exclusive",Value="mack_v1", ChildVariables = new VariableList(){new StringArrayVariable(){Name="InternalNames",Value=new string[]{"mack.anthem"}}}},
                new ListItemVariable(){Group="Peterbilt",Text="389",Value="pet_389", ChildVariables = new VariableList(){new StringArrayVariable(){Name="InternalNames",Value=new string[]{"peterbilt.389"}}}},
                new ListItemVariable(){Group="Peterbilt",Text="579 - Standard",Value="pet_579_a", ChildVariables = new VariableList(){new StringArrayVariable(){Name="InternalNames",Value=new string[]{"peterbilt.579"}}}},
                new ListItemVariable(){Group="Peterbilt",Text="579 - Exclusive",Value="pet_579_b", ChildVariables = new VariableList(){new StringArrayVariable(){Name="InternalNames",Value=new string[]{"peterbilt.579"}}}},
                new ListItemVariable(){Group="Volvo",Text="VNL 2014 - Standard",Value="volvo_vnl_v1", ChildVariables = new VariableList(){new StringArrayVariable(){Name="InternalNames",Value=new string[]{"volvo.vnl"}}}},
                new ListItemVariable(){Group="Volvo",Text="VNL 2014 - Advanced",Value="volvo_vnl_v2", ChildVariables = new VariableList(){new StringArrayVariable(){Name="InternalNames",Value=new string[]{"volvo.vnl"}}}},
                new ListItemVariable(){Group="Volvo",Text="VNL 2014 - Long",Value="volvo_vnl_v3", ChildVariables = new VariableList(){new StringArrayVariable(){Name="InternalNames",Value=new string[]{"volvo.vnl"}}}},
                new ListItemVariable(){Group="Volvo",Text="VNL 2018 - Standard",Value="volvo_vnl2018_v1", ChildVariables = new VariableList(){new StringArrayVariable(){Name="InternalNames",Value=new string[]{"volvo.vnl2018"}}}},
                new ListItemVariable(){Group="Volvo",Text="VNL 2018 - Aero",Value="volvo_vnl2018_v2", ChildVariables = new VariableList(){new StringArrayVariable(){Name="InternalNames",Value=new string[]{"volvo.vnl2018"}}}},
                new ListItemVariable(){Group="Volvo",Text="VNL 2018 - Aero Paint",Value="volvo_vnl2018_v3", ChildVariables = new VariableList(){new StringArrayVariable(){Name="InternalNames",Value=new string[]{"volvo.vnl2018"}}}},
                new ListItemVariable(){Group="Western Star",Text="49x",Value="west_49x", ChildVariables = new VariableList(){new StringArrayVariable(){Name="InternalNames",Value=new string[]{"westernstar.49x"}}}},
                new ListItemVariable(){Group="Western Star",Text="57x - Standard",Value="west_57x_a", ChildVariables = new VariableList(){new StringArrayVariable(){Name="InternalNames",Value=new string[]{"westernstar.57x"}}}},
                new ListItemVariable(){Group="Western Star",Text="57x - AeroX",Value="west_57x_b", ChildVariables = new VariableList(){new StringArrayVariable(){Name="InternalNames",Value=new string[]{"westernstar.57x"}}}},
            }
        });

        template.BuildActions = DefaultBuildActions("mudflaps", "mudflaps");

        return template;
    }
    
    /// <summary>
    /// Follows the same steps as DefaultAts with a different base folder, truck list and folder
    /// names, so a change to the shared flow usually belongs in both methods.
    /// </summary>
    public static TruckMudflaps DefaultEts2() 
    {
        var template = Default();
        template.TemplateBaseFolder = "\\Data\\ModProjects\\ETS2\\Templates\\TruckMudflap\\";
        
        var templateVariables = template.Variables;
        
        // As in DefaultAts, index 0 makes Truck the first variable, ahead of everything
        // DefaultVariables supplied.
        int insertIndex = 0;
        // Entries here are written one property per line. Unlike the other variant, some entries
        // carry a second child variable, and some InternalNames arrays hold more than one name.
        templateVariables.Insert(insertIndex, new ListItemVariable()
        {
            Name = "Truck",
            Group = "truck",
            Text = "Select truck",
            Validators = new List<Validator>(){new NotEmptyValidator(){AdviceMessage = "Please select a value."}},
            PredefinedValues = new ListItemVariable[]
            {
                new ListItemVariable()
                {
                    Group = "DAF", Text = "XF 105", Value = "daf_xf",
                    ChildVariables = new VariableList()
                    {
                        new StringArrayVariable()
                        {
                            // InternalNames stays a string array even when it has one name, which
                            // keeps it the same shape as the entries that list several.
                            Name = "InternalNames", Value = new[]{"daf.xf"},
                        }
                    }
                },
                new ListItemVariable()
                {
                    Group = "DAF", Text = "XF Euro6", Value = "daf_xf_euro6",
                    ChildVariables = new VariableList()
                    {
                        new StringArrayVariable()
                        {
                            Name = "InternalNames", Value = new[]{"daf.xf_euro6"},
                        }
                    }
                },
                new ListItemVariable()
                {
                    Group = "DAF", Text = "XG 2021", Value = "daf_2021",
                    ChildVariables = new VariableList()
                    {
                        new StringArrayVariable()
                        {
                            Name = "InternalNames", Value = new[]{"daf.2021"},
                        }
                    }
                },
                new ListItemVariable()
                {
                    Group = "DAF", Text = "XD", Value = "daf_xd",
                    ChildVariables = new VariableList()
                    {
                        new StringArrayVariable()
                        {
                            // ModelCount appears on only two entries in this list, with 4 here and
                            // 2 on a later entry. The other entries carry InternalNames alone.
                            Name = "InternalNames", Value = new[]{"daf.xd"},
                        },
                        new IntegerVariable()
                        {
                            Name = "ModelCount", Value = 4,
                        }
                    }
                },
                new ListItemVariable()
                {
                    Group = "Iveco", Text = "S-Way", Value = "iveco_sway",
                    ChildVariables = new VariableList()
                    {
                        new StringArrayVariable()
                        {
                            Name = "InternalNames", Value = new[]{"iveco.sway"},
                        }
                    }
                },
                new ListItemVariable()
                {
                    Group = "MAN", Text = "TGX 2020", Value = "man_tgx_2020",
                    ChildVariables = new VariableList()
                    {
                        new StringArrayVariable()
                        {
                            Name = "InternalNames", Value = new[]{"man.tgx_2020"},
                        }
                    }
                },
                new ListItemVariable()
                {
                    Group = "Mercedes", Text = "Actros 2009", Value = "mercedes_actros_2009",
                    ChildVariables = new VariableList()
                    {
                        new StringArrayVariable()
                        {
                            Name = "InternalNames", Value = new[]{"mercedes.actros"},
                        }
                    }
                },
                new ListItemVariable()
                {
                    Group = "Mercedes", Text = "Actros 2014", Value = "mercedes_actros_2014",
                    ChildVariables = new VariableList()
                    {
                        new StringArrayVariable()
                        {
                            Name = "InternalNames", Value = new[]{"mercedes.actros2014"},
                        }
                    }
                },
                new ListItemVariable()
                {
                    Group = "Renault", Text = "T", Value = "renault_t",
                    ChildVariables = new VariableList()
                    {
                        new StringArrayVariable()
                        {
                            // Second and last entry with a ModelCount child; its value is 2,
                            // against 4 on the earlier one.
                            Name = "InternalNames", Value = new[]{"renault.t"},
                        },
                        new IntegerVariable()
                        {
                            Name = "ModelCount", Value = 2,
                        }
                    }
                },
                new ListItemVariable()
                {
                    Group = "Scania", Text = "Rcab/Streamline 2009", Value = "scania_2009",
                    ChildVariables = new VariableList()
                    {
                        new StringArrayVariable()
                        {
                            // One selection carries two internal names in its array, so the
                            // InternalNames value of an entry is a list and not a single name.
                            Name = "InternalNames", Value = new[]{"scania.r", "scania.streamline"},
                        }
                    }
                },
                new ListItemVariable()
                {
                    Group = "Scania", Text = "R/S 2016", Value = "scania_2016",
                    ChildVariables = new VariableList()
                    {
                        new StringArrayVariable()
                        {
                            Name = "InternalNames", Value = new[]{"scania.r_2016", "scania.s_2016"},
                        }
                    }
                },
                new ListItemVariable()
                {
                    Group = "Volvo", Text = "FH3 (FH16 2009)", Value = "volvo_fh16_2009",
                    ChildVariables = new VariableList()
                    {
                        new StringArrayVariable()
                        {
                            Name = "InternalNames", Value = new[]{"volvo.fh16"},
                        }
                    }
                },
                new ListItemVariable()
                {
                    Group = "Volvo", Text = "FH4 (FH16 2012)/FH5/FH6", Value = "volvo_fh16_2012",
                    ChildVariables = new VariableList()
                    {
                        new StringArrayVariable()
                        {
                            // Three names in one array, the most any entry in this file holds.
                            Name = "InternalNames", Value = new[]{"volvo.fh16_2012", "volvo.fh_2021", "volvo.fh_2024"},
                        }
                    }
                }
            }
        });

        // Here the two folder names differ. Upgrade and UI paths use "rearmudflaps", while the def
        // accessory folder uses "r_mudflap", giving for example
        // def\vehicle\truck\{{TRUCKINTERNALNAME}}\accessory\r_mudflap\{{InternalName}}{{INDEX}}.sii.
        template.BuildActions = DefaultBuildActions("rearmudflaps", "r_mudflap");

        return template;
    }
    
    /// <summary>
    /// Shared base for both variants. It does not set TemplateBaseFolder, BuildActions or the Truck
    /// variable; DefaultAts and DefaultEts2 add those after calling it.
    /// </summary>
    public static TruckMudflaps Default()
    {
        // TemplateImage is left null, and the display pattern refers to the Truck and Name
        // variables by their placeholder names.
        return new TruckMudflaps
        {
            TemplateName = "Truck Mudflaps",
            TemplateDescription = "Create mud flaps for trucks",
            TemplateGroup = "Truck Skin",
            TemplateImage = null,
            TemplateDisplayPattern = "[[Truck Mudflaps |]] {{Truck}} {{Name}}",
            Variables = DefaultVariables(),
            InfoTab = new List<InfoBox>
            {
                new LinkBox
                {
                    // The info tab holds a single LinkBox in the Info group with one tutorial
                    // link.
                    Group = "Info", Title = "Tutorial videos",
                    Links = new List<Link>
                    {
                        new Link
                        {
                            Text = "Video: Creating your own custom Truck mudflaps for ATS & ETS2 using Mods Studio - by Sam Rivers",
                            Uri = "https://www.youtube.com/watch?v=2Pfd7d5W7Fs"
                        }
                    }
                }
            }
        };
    }
    
    private static List<Logic.Action> DefaultBuildActions(string mudflaps, string r_mudflap)
    {
        // The order tracks the references written into the files. The icon .dds is imported before
        // the .tobj whose Content points at it, and the .mat whose source names that .tobj comes
        // after both. The Modify steps match *.pmd and *.tobj inside the folder that CopyFile
        // fills, so they must follow the copy.
        return new List<Logic.Action>
        {
            new CreateDirectory()
            {
                // Creates the per-InternalName upgrade folder and the UI accessory folder that the
                // following actions write into. Unlike the upgrade path, the UI folder has no
                // InternalName level; icons from different mods are kept apart there by their
                // {{InternalName}} file names.
                Paths = new List<string>
                {
                    $"vehicle\\truck\\upgrade\\{mudflaps}\\ms2\\{{{{InternalName}}}}\\",
                    $"material\\ui\\accessory\\{mudflaps}\\ms2\\",
                }
            },
            new ImportImage()
            {
                Source = "{{MudflapIcon}}", 
                Destination = $"\\material\\ui\\accessory\\{mudflaps}\\ms2\\{{{{InternalName}}}}.dds", 
                OutputFormat = ScsImageFormats.IconFormat
            },
            new GenerateTobjFile()
            {
                FileName = $"\\material\\ui\\accessory\\{mudflaps}\\ms2\\{{{{InternalName}}}}.tobj", 
                Content = $"/material/ui/accessory/{mudflaps}/ms2/{{{{InternalName}}}}.dds",
                TobjType = TOBJType.UIIcon
            },
            new WriteTextFile()
            {
                FileName = $"\\material\\ui\\accessory\\{mudflaps}\\ms2\\{{{{InternalName}}}}.mat",
                TextLines = new List<string>()
                {
                    "effect : \"ui.rfx\" {",
                    "    texture : \"texture\" {",
                    "        source : \"{{InternalName}}.tobj\"",
                    "        u_address : clamp",
                    "        v_address : clamp",
                    "        mip_filter : none",
                    "    }",
                    "}",
                }
            },
            new CopyFile()
            {
                Paths = new List<CopyPair>()
                {
                    new CopyPair
                    {
                        // Copies the prepared ms2 folder found under the {{Truck}} folder into a
                        // folder named after InternalName, so each mudflap gets its own copy of
                        // the models and tobj files. The two Modify actions then insert the
                        // InternalName level into the paths those files contain: a reference to
                        // .../mudflaps/ms2/x.tobj becomes
                        // .../mudflaps/ms2/{{InternalName}}/x.tobj.
                        From = $"{{{{Truck}}}}\\vehicle\\truck\\upgrade\\{mudflaps}\\ms2\\",
                        To = $"vehicle\\truck\\upgrade\\{mudflaps}\\ms2\\{{{{InternalName}}}}\\"
                    }
                }
            },
            new ModifyPmdMaterials()
            {
                FilePath = $"vehicle\\truck\\upgrade\\{mudflaps}\\ms2\\{{{{InternalName}}}}\\*.pmd",
                MaterialsPath = "{{Truck}}\\",
                ReplaceData = new ReplacePair()
                {
                    SearchFor = "/ms2/",
                    ReplaceWith = "/ms2/{{InternalName}}/"
                }
            },
            new ModifyTobjFile()
            {
                FilePaths = new List<string>{$"vehicle\\truck\\upgrade\\{mudflaps}\\ms2\\{{{{InternalName}}}}\\*.tobj"},
                ReplaceData = new ReplacePair()
                {
                    SearchFor = "/ms2/",
                    ReplaceWith = "/ms2/{{InternalName}}/"
                }
            },
            new ImportImage()
            {
                Source = "{{MudflapSkin}}", 
                Destination = $"vehicle\\truck\\upgrade\\{mudflaps}\\ms2\\{{{{InternalName}}}}\\skin.dds", 
                OutputFormat = ScsImageFormats.SkinFormat
            },
            new GenerateTobjFile()
            {
                Content = $"/vehicle/truck/upgrade/{mudflaps}/ms2/{{{{InternalName}}}}/skin.dds",
                FileName = $"vehicle\\truck\\upgrade\\{mudflaps}\\ms2\\{{{{InternalName}}}}\\skin.tobj",
                TobjType = TOBJType.MudflapSkin
            },
            new ProcessTruckInternalNamesValues()
            {
                BuildActions = new List<Logic.Action>()
                {
                    new CreateDirectory()
                    {
                        // Inside ProcessTruckInternalNamesValues the nested actions use
                        // {{TRUCKINTERNALNAME}}, a placeholder that no variable in this file
                        // defines and that appears only within this wrapper. The def accessory
                        // directory is created here, before the per-index copies below write into
                        // it.
                        Paths = new List<string>()
                        {
                            $"def\\vehicle\\truck\\{{{{TRUCKINTERNALNAME}}}}\\accessory\\{r_mudflap}\\",
                        }
                    },
                    new ProcessMudflapModelIndex()
                    {
                        BuildActions = new List<Logic.Action>()
                        {
                            new CopyFile()
                            {
                                // These nested actions are the only ones that use {{INDEX}}, and
                                // that placeholder appears only inside ProcessMudflapModelIndex.
                                Paths = new List<CopyPair>()
                                {
                                    new CopyPair()
                                    {
                                        From = "{{Truck}}\\accessory_mudflap{{INDEX}}.sii",
                                        To = $"def\\vehicle\\truck\\{{{{TRUCKINTERNALNAME}}}}\\accessory\\{r_mudflap}\\{{{{InternalName}}}}{{{{INDEX}}}}.sii"
                                    }
                                }
                            },
                            new UpdateTextVariables()
                            {
                                Paths = new List<string>()
                                {
                                    $"def\\vehicle\\truck\\{{{{TRUCKINTERNALNAME}}}}\\accessory\\{r_mudflap}\\{{{{InternalName}}}}{{{{INDEX}}}}.sii",
                                }
                            }
                        }
                    }
                }
            }
        };
    }
    
    /// <summary>
    /// Builds a new VariableList on each call, so two templates made by Default get separate lists
    /// and separate variable objects.
    /// </summary>
    private static VariableList DefaultVariables()
    {
        return new VariableList()
        {
            new StringVariable()
            {
                // InternalName appears in the file or folder names of most build actions and
                // inside the generated .mat and .tobj contents. It carries NotEmptyValidator,
                // ScsInternalNameValidator and ScsDuplicatedInternalNameValidator.
                Name = "InternalName",
                Text = "Mudflap Internal Name",
                Group = "basic",
                HelpSource = "/docs/references/internal-name-scs",
                Validators = new List<Validator>
                {
                    new NotEmptyValidator(),
                    new ScsInternalNameValidator(),
                    new ScsDuplicatedInternalNameValidator(),
                }
            },
            new StringVariable
            {
                Name = "Name",
                Text = "Mudflap Name",
                Group = "basic",
                Validators = new List<Validator>
                {
                    new NotEmptyValidator(),
                    new ScsValidStringValidator(),
                }
            },
            new IntegerVariable
            {
                Name = "Price",
                Text = "Mudflap Price",
                Group = "basic",
                HelpSource = "/docs/references/price-scs",
                Validators = new List<Validator>
                {
                    new NumberRangeValidator()
                    {
                        // Price must be at least 1, and no upper bound is set. UnlockLevel below
                        // has no validators at all.
                        MinValue = 1,
                    },
                }
            },
            new IntegerVariable
            {
                Name = "UnlockLevel",
                Text = "Unlock At Level",
                Group = "basic",
            },
            new ScsImageSourceVariable
            {
                Name = "MudflapSkin",
                Text = "Mudflap Skin Image",
                Group = "image",
                Validators = new List<Validator>
                {
                    new NotEmptyValidator(),
                    new NPOTValidator(),
                }
            },
            new ScsImageSourceVariable
            {
                Name = "MudflapIcon",
                Text = "Mudflap Icon",
                Group = "icon",
                UseDefaultOptions = new[]{"mudflap_icon.png"},
                Validators = new List<Validator>
                {
                    new NotEmptyValidator(){AdviceMessage = "Please select an image."},
                    new ImageSizeValidator()
                    {
                        Width = 256,
                        Height = 64,
                    },
                    new NPOTValidator(),
                }
            }
        };
    }
    
    /// <summary>
    /// Stamps the library version from VersionUtils.GetMs2LibVersion instead of carrying over this
    /// template's MS2LibraryVersion. Only Variables goes through its own Duplicate call.
    /// BuildActions and InfoTab are assigned directly from this instance.
    /// </summary>
    public override Template Duplicate()
    {
        return new TruckMudflaps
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
