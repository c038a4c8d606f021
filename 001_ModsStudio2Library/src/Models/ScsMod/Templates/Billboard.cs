/*
 * Builds ready-made template definitions for billboard skin mods in two variants. The variants
 * differ in their base folder, their list of billboard models and the advert folder their build
 * actions write into. Default sets the shared name, description, info box and image-array
 * variable. DefaultAts and DefaultEts2 each start from it, insert a BillboardModel choice list at
 * the front of the variables and attach actions built by DefaultActions. Each model choice carries
 * MaxCount and SkinPath child values that the image validator and the build actions reference
 * through bracketed expressions, and for each chosen image the actions create a directory, import
 * the image as a .dds and write a matching .tobj file.
 */
using ModsStudio2Library.Files.ScsMod;
using ModsStudio2Library.Logic;
using ModsStudio2Library.Logic.ScsMod.Actions;
using ModsStudio2Library.Logic.Validators;
using ModsStudio2Library.Models.InfoBoxes;
using ModsStudio2Library.Models.ScsMod.Data;
using ModsStudio2Library.Models.ScsMod.Variables;
using ModsStudio2Library.Models.Variables;
using ModsStudio2Library.Utils;
using System;
using System.Collections.Generic;
using Action = ModsStudio2Library.Logic.Action;

namespace ModsStudio2Library.Models.ScsMod.Templates;

/// <summary>
/// Template for billboard skin mods. Instances are assembled by the static factory methods below
/// rather than by the constructor, and Duplicate produces a further copy of whichever instance it
/// is called on.
/// </summary>
public class Billboard : ScsTemplate
{
    /// <summary>
    /// Sets nothing itself; every property value is supplied afterwards through object
    /// initializers, as Default and Duplicate do.
    /// </summary>
    public Billboard()
    {
    }

    /// <summary>
    /// Returns the variant whose models are listed by state, with build output under
    /// model\advert\billboard\. It relies on Default for everything shared with DefaultEts2 and
    /// only adds the folder, the model list and the actions.
    /// </summary>
    public static Billboard DefaultAts()
    {
        // Default must run first because it creates the Variables list that the Insert call below
        // adds to; without it Variables would not yet hold the BillboardSkins entry.
        Billboard b = Default();

        // Each variant keeps its own template folder; only this string and the model list and
        // actions distinguish the two factories.
        b.TemplateBaseFolder = @"\Data\ModProjects\ATS\Templates\Billboard\";

        // Inserting at index 0 puts the BillboardModel selector ahead of BillboardSkins, which
        // Default already placed in the list. The Name "BillboardModel" is referenced by the
        // display pattern, by the validator's MaxCountSource and by every SkinPath expression in
        // DefaultActions. Renaming it here without changing those strings would leave them
        // pointing at nothing.
        b.Variables.Insert(0, new ListItemVariable()
        {
            Name = "BillboardModel",
            Text = "Billboard Model",
            Group = "basic",
            PredefinedValues =
            [
                new ListItemVariable()
                {
                    // Each choice pairs a display Text with a Value key and two children:
                    // MaxCount, the image limit the validator reads, and SkinPath, the file stem
                    // the build actions insert. Most SkinPath values number files with
                    // {{INDEX:D2}}. The Nebraska and Washington entries instead pick a name from
                    // their SkinNames array at position {{INDEX-1}}, and their MaxCount (7 and 12)
                    // equals the number of names listed. If you add or remove names there, change
                    // MaxCount to the same count so every allowed image still has a name to
                    // select.
                    Text = "All states",
                    Value = "all_states",
                    ChildVariables = [
                        new IntegerVariable() { Name = "MaxCount", Value = 20},
                        new StringVariable() { Name = "SkinPath", Value = @"company_billboard_{{INDEX:D2}}"}
                        ]
                },
                new ListItemVariable()
                {
                    Text = "Colorado",
                    Value = "colorado",
                    ChildVariables = [
                        new IntegerVariable() { Name = "MaxCount", Value = 18},
                        new StringVariable() { Name = "SkinPath", Value = @"co_billboard_{{INDEX:D2}}"}
                        ]
                },
                new ListItemVariable()
                {
                    Text = "Idaho",
                    Value = "idaho",
                    ChildVariables = [
                        new IntegerVariable() { Name = "MaxCount", Value = 5},
                        new StringVariable() { Name = "SkinPath", Value = @"id_billboard_uni_{{INDEX:D2}}"}
                        ]
                },
                new ListItemVariable()
                {
                    Text = "Kansas",
                    Value = "kansas",
                    ChildVariables = [
                        new IntegerVariable() { Name = "MaxCount", Value = 6},
                        new StringVariable() { Name = "SkinPath", Value = @"ks_billboard_{{INDEX:D2}}"}
                        ]
                },
                new ListItemVariable()
                {
                    Text = "Montana",
                    Value = "montana",
                    ChildVariables = [
                        new IntegerVariable() { Name = "MaxCount", Value = 12},
                        new StringVariable() { Name = "SkinPath", Value = @"mt_billboard_large_{{INDEX:D2}}"}
                        ]
                },
                new ListItemVariable()
                {
                    Text = "Nebraska",
                    Value = "nebraska",
                    ChildVariables =
                    [
                        new IntegerVariable() { Name = "MaxCount", Value = 7},
                        new StringVariable() { Name = "SkinPath", Value = @"ne_billboard_large_{{BillboardModel.SkinNames[{{INDEX-1}}]}}"},
                        new StringArrayVariable() { Name = "SkinNames" , Value =
                            [
                                    "football",
                                    "greenpetrol",
                                    "outrider",
                                    "visit_nebraska1",
                                    "visit_nebraska2",
                                    "visit_nebraska3",
                                    "wonderlust"
                                ]
                            }
                        ]
                },
                new ListItemVariable()
                {
                    Text = "New Mexico",
                    Value = "new_mexico",
                    ChildVariables = [
                        new IntegerVariable() { Name = "MaxCount", Value = 13},
                        new StringVariable() { Name = "SkinPath", Value = @"nm_billboard_city_{{INDEX:D2}}"}
                        ]
                },
                new ListItemVariable()
                {
                    Text = "Texas",
                    Value = "texas",
                    ChildVariables = [
                        new IntegerVariable() { Name = "MaxCount", Value = 24},
                        new StringVariable() { Name = "SkinPath", Value = @"tx_billboard_large_{{INDEX:D2}}"}
                        ]
                },
                new ListItemVariable()
                {
                    Text = "Montana",
                    Value = "montana",
                    ChildVariables = [
                        new IntegerVariable() { Name = "MaxCount", Value = 12},
                        new StringVariable() { Name = "SkinPath", Value = @"mt_billboard_large_{{INDEX:D2}}"}
                        ]
                },
                new ListItemVariable()
                {
                    Text = "Washington",
                    Value = "washington",
                    ChildVariables = [
                        new IntegerVariable() { Name = "MaxCount", Value = 12},
                        new StringVariable()
                        {
                            Name = "SkinPath",
                            Value = "wa_billboard_{{BillboardModel.SkinNames[{{INDEX-1}}]}}"
                        },
                        new StringArrayVariable()
                        {
                            Name = "SkinNames",
                            Value =
                            [
                              "bushnell",
                              "bushnell2",
                              "bushnell3",
                              "crops",
                              "crops2",
                              "darwing",
                              "darwing2",
                              "fish_tail",
                              "fish_tail2",
                              "sea_horizon",
                              "sea_horizon2",
                              "sea_horizon3"
                             ]
                        }
                        ]
                },
                new ListItemVariable()
                {
                    Text = "Wyoming",
                    Value = "wyoming",
                    ChildVariables = [
                        new IntegerVariable() { Name = "MaxCount", Value = 30},
                        new StringVariable() { Name = "SkinPath", Value = @"wy_ad{{INDEX:D2}}"}
                        ]
                },
            ]
        });

        // With this base path, each image's Destination becomes model\advert\billboard\ followed
        // by the chosen SkinPath and .dds. The tobj Content becomes "/model/advert/billboard/"
        // plus the same SkinPath and .dds, because DefaultActions swaps backslashes for forward
        // slashes and prefixes a slash.
        b.BuildActions = DefaultActions(@"model\advert\billboard\");

        // The caller receives a template with shared fields from Default, the state model list
        // first in Variables and one ProcessArrayValues action.
        return b;
    }

    /// <summary>
    /// Returns the variant whose models are grouped by country and sized by board shape, with build
    /// output under model2\props\street\advert\. It follows the same steps as DefaultAts: start
    /// from Default, set the folder, insert the model list and attach actions.
    /// </summary>
    public static Billboard DefaultEts2()
    {
        // Default is called again here rather than shared with DefaultAts, so this variant gets
        // its own Variables list to insert into.
        Billboard b = Default();

        // Only the template folder differs from DefaultAts among the scalar settings; the name,
        // description and info tab come unchanged from Default.
        b.TemplateBaseFolder = @"\Data\ModProjects\ETS2\Templates\Billboard\";

        // Same selector name as in DefaultAts, so the shared display pattern, validator and
        // actions resolve against it without change. Unlike the state list, these choices also set
        // Group, which clusters the sizes under their country.
        b.Variables.Insert(0, new ListItemVariable()
        {
            Name = "BillboardModel",
            Text = "Billboard Model",
            Group = "basic",
            PredefinedValues =
            [
                new ListItemVariable()
                {
                    // Group names the country, while Text and Value name the board size. Many
                    // SkinPath values start with a subfolder and a forward slash. For example,
                    // "al/advert_4x2_big_{{INDEX:D2}}_al_blkw" yields the Destination
                    // model2\props\street\advert\al/advert_4x2_big_{{INDEX:D2}}_al_blkw.dds once
                    // concatenated with the base path. The France and Italy entries carry no
                    // subfolder, so their files sit directly in the base folder. MaxCount values
                    // range from 1 to 12 across this list, which caps how many images the
                    // validator accepts for that board.
                    Group = "Albania",
                    Text = "Big 4x2",
                    Value = "albania_big_4x2",
                    ChildVariables = [
                        new IntegerVariable() { Name = "MaxCount", Value = 5},
                        new StringVariable() { Name = "SkinPath", Value = "al/advert_4x2_big_{{INDEX:D2}}_al_blkw" }
                        ]
                },
                new ListItemVariable()
                {
                    Group = "Austria",
                    Text = "Small 2x3",
                    Value = "austria_small_2x3",
                    ChildVariables = [
                        new IntegerVariable() { Name = "MaxCount", Value = 3},
                        new StringVariable() { Name = "SkinPath", Value = "at/advert_small_{{INDEX:D2}}_at" }
                        ]
                },
                new ListItemVariable()
                {
                    Group = "Austria",
                    Text = "Big 4x3",
                    Value = "austria_big_4x3",
                    ChildVariables = [
                        new IntegerVariable() { Name = "MaxCount", Value = 3},
                        new StringVariable() { Name = "SkinPath", Value = "at/advert_big_{{INDEX:D2}}_at" }
                        ]
                },
                new ListItemVariable()
                {
                    Group = "Austria",
                    Text = "Tall 5x2",
                    Value = "austria_tall_5x2",
                    ChildVariables = [
                        new IntegerVariable() { Name = "MaxCount", Value = 3},
                        new StringVariable() { Name = "SkinPath", Value = "at/advert_tall_{{INDEX:D2}}_at" }
                        ]
                },
                new ListItemVariable()
                {
                    Group = "Bosnia",
                    Text = "Tall 5x2",
                    Value = "bosnia_tall_5x2",
                    ChildVariables = [
                        new IntegerVariable() { Name = "MaxCount", Value = 5},
                        new StringVariable() { Name = "SkinPath", Value = "ba/advert_5x2_tall_{{INDEX:D2}}_ba_blkw" }
                        ]
                },
                new ListItemVariable()
                {
                    Group = "Bulgaria",
                    Text = "Small 2x3",
                    Value = "bulgaria_small_2x3",
                    ChildVariables = [
                        new IntegerVariable() { Name = "MaxCount", Value = 3},
                        new StringVariable() { Name = "SkinPath", Value = "bg/advert_small_{{INDEX:D2}}_blke_bg" }
                        ]
                },
                new ListItemVariable()
                {
                    Group = "Bulgaria",
                    Text = "Big 4x3",
                    Value = "bulgaria_big_4x3",
                    ChildVariables = [
                        new IntegerVariable() { Name = "MaxCount", Value = 3},
                        new StringVariable() { Name = "SkinPath", Value = "bg/advert_big_{{INDEX:D2}}_blke_bg" }
                        ]
                },
                new ListItemVariable()
                {
                    Group = "Bulgaria",
                    Text = "Tall 5x2",
                    Value = "bulgaria_tall_5x2",
                    ChildVariables = [
                        new IntegerVariable() { Name = "MaxCount", Value = 3},
                        new StringVariable() { Name = "SkinPath", Value = "bg/advert_tall_{{INDEX:D2}}_blke_bg" }
                        ]
                },
                new ListItemVariable()
                {
                    Group = "Estonia",
                    Text = "Small 2x3",
                    Value = "estonia_small_2x3",
                    ChildVariables = [
                        new IntegerVariable() { Name = "MaxCount", Value = 3},
                        new StringVariable() { Name = "SkinPath", Value = "est/advert_small_{{INDEX:D2}}_est_balt" }
                        ]
                },
                new ListItemVariable()
                {
                    Group = "Estonia",
                    Text = "Big 4x3",
                    Value = "estonia_big_4x3",
                    ChildVariables = [
                        new IntegerVariable() { Name = "MaxCount", Value = 3},
                        new StringVariable() { Name = "SkinPath", Value = "est/advert_big_{{INDEX:D2}}_est_balt" }
                        ]
                },
                new ListItemVariable()
                {
                    Group = "Estonia",
                    Text = "Tall 5x2",
                    Value = "estonia_tall_5x2",
                    ChildVariables = [
                        new IntegerVariable() { Name = "MaxCount", Value = 3},
                        new StringVariable() { Name = "SkinPath", Value = "est/advert_tall_{{INDEX:D2}}_est_balt" }
                        ]
                },
                new ListItemVariable()
                {
                    Group = "Finland",
                    Text = "Small 2x3",
                    Value = "finland_small_2x3",
                    ChildVariables = [
                        new IntegerVariable() { Name = "MaxCount", Value = 3},
                        new StringVariable() { Name = "SkinPath", Value = "fi/advert_small_{{INDEX:D2}}_fi_balt" }
                        ]
                },
                new ListItemVariable()
                {
                    Group = "Finland",
                    Text = "Big 4x3",
                    Value = "finland_big_4x3",
                    ChildVariables = [
                        new IntegerVariable() { Name = "MaxCount", Value = 3},
                        new StringVariable() { Name = "SkinPath", Value = "fi/advert_big_{{INDEX:D2}}_fi_balt" }
                        ]
                },
                new ListItemVariable()
                {
                    Group = "Finland",
                    Text = "Tall 5x2",
                    Value = "finland_tall_5x2",
                    ChildVariables = [
                        new IntegerVariable() { Name = "MaxCount", Value = 3},
                        new StringVariable() { Name = "SkinPath", Value = "fi/advert_tall_{{INDEX:D2}}_fi_balt" }
                        ]
                },
                new ListItemVariable()
                {
                    Group = "France",
                    Text = "Small 2x3",
                    Value = "france_small_2x3",
                    ChildVariables = [
                        new IntegerVariable() { Name = "MaxCount", Value = 10},
                        new StringVariable() { Name = "SkinPath", Value = "advert_small_{{INDEX:D2}}_fr" }
                        ]
                },
                new ListItemVariable()
                {
                    Group = "France",
                    Text = "Big 4x3",
                    Value = "france_big_4x3",
                    ChildVariables = [
                        new IntegerVariable() { Name = "MaxCount", Value = 10},
                        new StringVariable() { Name = "SkinPath", Value = "advert_big_{{INDEX:D2}}_fr" }
                        ]
                },
                new ListItemVariable()
                {
                    Group = "France",
                    Text = "Tall 5x2",
                    Value = "france_tall_5x2",
                    ChildVariables = [
                        new IntegerVariable() { Name = "MaxCount", Value = 10},
                        new StringVariable() { Name = "SkinPath", Value = "advert_tall_{{INDEX:D2}}_fr" }
                        ]

                },
                new ListItemVariable()
                {
                    Group = "Germany",
                    Text = "Small 2x3",
                    Value = "germany_small_2x3",
                    ChildVariables = [
                        new IntegerVariable() { Name = "MaxCount", Value = 8},
                        new StringVariable() { Name = "SkinPath", Value = @"de/advert_2x3_small_{{INDEX:D2}}_de" }
                        ]
                },
                new ListItemVariable()
                {
                    Group = "Germany",
                    Text = "Big 4x2",
                    Value = "germany_big_4x2",
                    ChildVariables = [
                        new IntegerVariable() { Name = "MaxCount", Value = 4},
                        new StringVariable() { Name = "SkinPath", Value = "de/advert_4x2_big_{{INDEX:D2}}_de" }
                        ]
                },
                new ListItemVariable()
                {
                    Group = "Germany",
                    Text = "Big 4x3",
                    Value = "germany_big_4x3",
                    ChildVariables = [
                        new IntegerVariable() { Name = "MaxCount", Value = 12},
                        new StringVariable() { Name = "SkinPath", Value = "de/advert_4x3_big_{{INDEX:D2}}_de" }
                        ]
                },
                new ListItemVariable()
                {
                    Group = "Germany",
                    Text = "Tall 5x2",
                    Value = "germany_tall_5x2",
                    ChildVariables = [
                        new IntegerVariable() { Name = "MaxCount", Value = 2},
                        new StringVariable() { Name = "SkinPath", Value = "de/advert_5x2_tall_{{INDEX:D2}}_de" }
                        ]
                },
                new ListItemVariable()
                {
                    Group = "Hungary",
                    Text = "Small 2x3",
                    Value = "hungary_small_2x3",
                    ChildVariables = [
                        new IntegerVariable() { Name = "MaxCount", Value = 1},
                        new StringVariable() { Name = "SkinPath", Value = "hr/advert_2x3_small_{{INDEX:D2}}_hr_blkw" }
                        ]
                },
                new ListItemVariable()
                {
                    Group = "Hungary",
                    Text = "Big 4x2",
                    Value = "hungary_big_4x2",
                    ChildVariables = [
                        new IntegerVariable() { Name = "MaxCount", Value = 5},
                        new StringVariable() { Name = "SkinPath", Value = "hr/advert_4x2_big_{{INDEX:D2}}_hr_blkw" }
                        ]
                },
                new ListItemVariable()
                {
                    Group = "Hungary",
                    Text = "Big 4x3",
                    Value = "hungary_big_4x3",
                    ChildVariables = [
                        new IntegerVariable() { Name = "MaxCount", Value = 3},
                        new StringVariable() { Name = "SkinPath", Value = "hr/advert_4x3_big_{{INDEX:D2}}_hr_blkw" }
                        ]
                },
                new ListItemVariable()
                {
                    Group = "Hungary",
                    Text = "Tall 5x2",
                    Value = "hungary_tall_5x2",
                    ChildVariables = [
                        new IntegerVariable() { Name = "MaxCount", Value = 4},
                        new StringVariable() { Name = "SkinPath", Value = "hr/advert_5x2_tall_{{INDEX:D2}}_hr_blkw" }
                        ]
                },
                new ListItemVariable()
                {
                    Group = "Italy",
                    Text = "Small 2x3",
                    Value = "italy_small_2x3",
                    ChildVariables = [
                        new IntegerVariable() { Name = "MaxCount", Value = 10},
                        new StringVariable() { Name = "SkinPath", Value = "advert_small_{{INDEX:D2}}_it" }
                        ]
                },
                new ListItemVariable()
                {
                    Group = "Italy",
                    Text = "Big 4x3",
                    Value = "italy_big_4x3",
                    ChildVariables = [
                        new IntegerVariable() { Name = "MaxCount", Value = 10},
                        new StringVariable() { Name = "SkinPath", Value = "advert_big_{{INDEX:D2}}_it" }
                        ]
                },
                new ListItemVariable()
                {
                    Group = "Italy",
                    Text = "Tall 5x2",
                    Value = "italy_tall_5x2",
                    ChildVariables = [
                        new IntegerVariable() { Name = "MaxCount", Value = 10},
                        new StringVariable() { Name = "SkinPath", Value = "advert_tall_{{INDEX:D2}}_it" }
                        ]
                },
                new ListItemVariable()
                {
                    Group = "Latvia",
                    Text = "Small 2x3",
                    Value = "latvia_small_2x3",
                    ChildVariables = [
                        new IntegerVariable() { Name = "MaxCount", Value = 3},
                        new StringVariable() { Name = "SkinPath", Value = "lv/advert_small_{{INDEX:D2}}_lv_balt" }
                        ]
                },
                new ListItemVariable()
                {
                    Group = "Latvia",
                    Text = "Big 4x3",
                    Value = "latvia_big_4x3",
                    ChildVariables = [
                        new IntegerVariable() { Name = "MaxCount", Value = 3},
                        new StringVariable() { Name = "SkinPath", Value = "lv/advert_big_{{INDEX:D2}}_lv_balt" }
                        ]
                },
                new ListItemVariable()
                {
                    Group = "Latvia",
                    Text = "Tall 5x2",
                    Value = "latvia_tall_5x2",
                    ChildVariables = [
                        new IntegerVariable() { Name = "MaxCount", Value = 3},
                        new StringVariable() { Name = "SkinPath", Value = "lv/advert_tall_{{INDEX:D2}}_lv_balt" }
                        ]
                },
                new ListItemVariable()
                {
                    Group = "Lithuania",
                    Text = "Small 2x3",
                    Value = "lithuania_small_2x3",
                    ChildVariables = [
                        new IntegerVariable() { Name = "MaxCount", Value = 3},
                        new StringVariable() { Name = "SkinPath", Value = "lt/advert_small_{{INDEX:D2}}_lt_balt" }
                        ]
                },
                new ListItemVariable()
                {
                    Group = "Lithuania",
                    Text = "Big 4x3",
                    Value = "lithuania_big_4x3",
                    ChildVariables = [
                        new IntegerVariable() { Name = "MaxCount", Value = 3},
                        new StringVariable() { Name = "SkinPath", Value = "lt/advert_big_{{INDEX:D2}}_lt_balt" }
                        ]
                },
                new ListItemVariable()
                {
                    Group = "Lithuania",
                    Text = "Tall 5x2",
                    Value = "lithuania_tall_5x2",
                    ChildVariables = [
                        new IntegerVariable() { Name = "MaxCount", Value = 3},
                        new StringVariable() { Name = "SkinPath", Value = "lt/advert_tall_{{INDEX:D2}}_lt_balt" }
                        ]
                },
                new ListItemVariable()
                {
                    Group = "Macedonia",
                    Text = "Big 4x2",
                    Value = "macedonia_big_4x3",
                    ChildVariables = [
                        new IntegerVariable() { Name = "MaxCount", Value = 4},
                        new StringVariable() { Name = "SkinPath", Value = "mk/advert_big_{{INDEX:D2}}_mk_blkw" }
                        ]
                },
                new ListItemVariable()
                {
                    Group = "Norway",
                    Text = "Small 2x3",
                    Value = "norway_small_2x3",
                    ChildVariables = [
                        new IntegerVariable() { Name = "MaxCount", Value = 1},
                        new StringVariable() { Name = "SkinPath", Value = "no/advert_small_{{INDEX:D2}}_no_poc" }
                        ]
                },
                new ListItemVariable()
                {
                    Group = "Portugal",
                    Text = "Small 2x3",
                    Value = "portugal_small_2x3",
                    ChildVariables = [
                        new IntegerVariable() { Name = "MaxCount", Value = 2},
                        new StringVariable() { Name = "SkinPath", Value = "pt/advert_small_{{INDEX:D2}}_pt_ibe" }
                        ]
                },
                new ListItemVariable()
                {
                    Group = "Portugal",
                    Text = "Big 4x3",
                    Value = "portugal_big_4x3",
                    ChildVariables = [
                        new IntegerVariable() { Name = "MaxCount", Value = 3},
                        new StringVariable() { Name = "SkinPath", Value = "pt/advert_big_{{INDEX:D2}}_pt_ibe" }
                        ]
                },
                new ListItemVariable()
                {
                    Group = "Portugal",
                    Text = "Tall 5x2",
                    Value = "portugal_tall_5x2",
                    ChildVariables = [
                        new IntegerVariable() { Name = "MaxCount", Value = 3},
                        new StringVariable() { Name = "SkinPath", Value = "pt/advert_tall_{{INDEX:D2}}_pt_ibe" }
                        ]
                },
                new ListItemVariable()
                {
                    Group = "Romania",
                    Text = "Small 2x3",
                    Value = "romania_small_2x3",
                    ChildVariables = [
                        new IntegerVariable() { Name = "MaxCount", Value = 3},
                        new StringVariable() { Name = "SkinPath", Value = "ro/advert_small_{{INDEX:D2}}_ro_blke" }
                        ]
                },
                new ListItemVariable()
                {
                    Group = "Romania",
                    Text = "Big 4x3",
                    Value = "romania_big_4x3",
                    ChildVariables = [
                        new IntegerVariable() { Name = "MaxCount", Value = 3},
                        new StringVariable() { Name = "SkinPath", Value = "ro/advert_big_{{INDEX:D2}}_ro_blke" }
                        ]
                },
                new ListItemVariable()
                {
                    Group = "Romania",
                    Text = "Tall 5x2",
                    Value = "romania_tall_5x2",
                    ChildVariables = [
                        new IntegerVariable() { Name = "MaxCount", Value = 3},
                        new StringVariable() { Name = "SkinPath", Value = "ro/advert_tall_{{INDEX:D2}}_ro_blke" }
                        ]
                },
                new ListItemVariable()
                {
                    Group = "Russia",
                    Text = "Small 2x3",
                    Value = "russia_small_2x3",
                    ChildVariables = [
                        new IntegerVariable() { Name = "MaxCount", Value = 3},
                        new StringVariable() { Name = "SkinPath", Value = "ru/advert_small_{{INDEX:D2}}_ru_balt" }
                        ]
                },
                new ListItemVariable()
                {
                    Group = "Russia",
                    Text = "Big 4x3",
                    Value = "russia_big_4x3",
                    ChildVariables = [
                        new IntegerVariable() { Name = "MaxCount", Value = 3},
                        new StringVariable() { Name = "SkinPath", Value = "ru/advert_big_{{INDEX:D2}}_ru_balt" }
                        ]
                },
                new ListItemVariable()
                {
                    Group = "Russia",
                    Text = "Tall 5x2",
                    Value = "russia_tall_5x2",
                    ChildVariables = [
                        new IntegerVariable() { Name = "MaxCount", Value = 3},
                        new StringVariable() { Name = "SkinPath", Value = "ru/advert_tall_{{INDEX:D2}}_ru_balt" }
                        ]
                },
                new ListItemVariable()
                {
                    Group = "Serbia",
                    Text = "Small 2x3",
                    Value = "serbia_small_2x3",
                    ChildVariables = [
                        new IntegerVariable() { Name = "MaxCount", Value = 2},
                        new StringVariable() { Name = "SkinPath", Value = "rs/advert_2x3_small_{{INDEX:D2}}_rs_blkw" }
                        ]
                },
                new ListItemVariable()
                {
                    Group = "Serbia",
                    Text = "Big 4x2",
                    Value = "serbia_big_4x2",
                    ChildVariables = [
                        new IntegerVariable() { Name = "MaxCount", Value = 4},
                        new StringVariable() { Name = "SkinPath", Value = "rs/advert_4x2_big_{{INDEX:D2}}_rs_blkw" }
                        ]
                },
                new ListItemVariable()
                {
                    Group = "Serbia",
                    Text = "Big 4x3",
                    Value = "serbia_big_4x3",
                    ChildVariables = [
                        new IntegerVariable() { Name = "MaxCount", Value = 7},
                        new StringVariable() { Name = "SkinPath", Value = "rs/advert_4x3_big_{{INDEX:D2}}_rs_blkw" }
                        ]
                },
                new ListItemVariable()
                {
                    Group = "Serbia",
                    Text = "Tall 5x2",
                    Value = "serbia_tall_5x2",
                    ChildVariables = [
                        new IntegerVariable() { Name = "MaxCount", Value = 4},
                        new StringVariable() { Name = "SkinPath", Value = "rs/advert_5x2_tall_{{INDEX:D2}}_rs_blkw" }
                        ]
                },
                new ListItemVariable()
                {
                    Group = "Slovenia",
                    Text = "Big 4x2",
                    Value = "slovenia_big_4x2",
                    ChildVariables = [
                        new IntegerVariable() { Name = "MaxCount", Value = 5},
                        new StringVariable() { Name = "SkinPath", Value = "si/advert_4x2_big_{{INDEX:D2}}_si_blkw" }
                        ]
                },
                new ListItemVariable()
                {
                    Group = "Slovenia",
                    Text = "Tall 4x3",
                    Value = "slovenia_tall_4x3",
                    ChildVariables = [
                        new IntegerVariable() { Name = "MaxCount", Value = 3},
                        new StringVariable() { Name = "SkinPath", Value = "si/advert_4x3_big_{{INDEX:D2}}_si_blkw" }
                        ]
                },
                new ListItemVariable()
                {
                    Group = "Slovenia",
                    Text = "Tall 5x2",
                    Value = "slovenia_tall_5x2",
                    ChildVariables = [
                        new IntegerVariable() { Name = "MaxCount", Value = 5},
                        new StringVariable() { Name = "SkinPath", Value = "si/advert_5x2_tall_{{INDEX:D2}}_si_blkw" }
                        ]
                },
                new ListItemVariable()
                {
                    Group = "Spain",
                    Text = "Small 2x3 Spanish",
                    Value = "spain_small_2x3_spanish",
                    ChildVariables = [
                        new IntegerVariable() { Name = "MaxCount", Value = 2},
                        new StringVariable() { Name = "SkinPath", Value = "es/advert_2x3_small_{{INDEX:D2}}_es_ibe" }
                        ]
                },
                new ListItemVariable()
                {
                    Group = "Spain",
                    Text = "Big 4x3 Spanish",
                    Value = "spain_big_4x3_spanish",
                    ChildVariables = [
                        new IntegerVariable() { Name = "MaxCount", Value = 5},
                        new StringVariable() { Name = "SkinPath", Value = "es/advert_4x3_big_{{INDEX:D2}}_es_ibe" }
                        ]
                },
                new ListItemVariable()
                {
                    Group = "Spain",
                    Text = "Tall 5x2 Spanish",
                    Value = "spain_tall_5x2_spanish",

                    ChildVariables = [
                        new IntegerVariable() { Name = "MaxCount", Value = 7},
                        new StringVariable() { Name = "SkinPath", Value = "es/advert_5x2_tall_{{INDEX:D2}}_es_ibe" }
                        ]
                },
                new ListItemVariable()
                {
                    Group = "Spain",
                    Text = "Tall 5x2 Basque",
                    Value = "spain_tall_5x2_basque",
                    ChildVariables = [
                        new IntegerVariable() { Name = "MaxCount", Value = 1},
                        new StringVariable() { Name = "SkinPath", Value = "basq/advert_5x2_tall_{{INDEX:D2}}_basq_ibe" }

                        ]
                },
                new ListItemVariable()
                {
                    Group = "Spain",
                    Text = "Tall 5x2 Catalan",
                    Value = "spain_tall_5x2_catalan",
                    ChildVariables = [
                        new IntegerVariable() { Name = "MaxCount", Value = 1},
                        new StringVariable() { Name = "SkinPath", Value = "cat/advert_5x2_tall_{{INDEX:D2}}_cat_ibe" }
                        ]

                },
                new ListItemVariable()
                {
                    Group = "Spain",
                    Text = "Tall 5x2 Spanish",
                    Value = "spain_tall_5x2_spanish",
                    ChildVariables = [
                        new IntegerVariable() { Name = "MaxCount", Value = 7},
                        new StringVariable() { Name = "SkinPath", Value = "es/advert_5x2_tall_{{INDEX:D2}}_es_ibe" }
                        ]
                },
                new ListItemVariable()
                {
                    Group = "Sweden",
                    Text = "Small 2x3",
                    Value = "sweden_small_2x3",
                    ChildVariables = [
                        new IntegerVariable() { Name = "MaxCount", Value = 3},
                        new StringVariable() { Name = "SkinPath", Value = "se/advert_2x3_{{INDEX:D2}}_se_poc" }
                        ]
                },
                new ListItemVariable()
                {
                    Group = "Switzerland",
                    Text = "Small 2x3 French",
                    Value = "switzerland_small_2x3_french",
                    ChildVariables = [
                        new IntegerVariable() { Name = "MaxCount", Value = 3},
                        new StringVariable() { Name = "SkinPath", Value = "ch/advert_2x3_small_{{INDEX:D2}}_fr_ch" }
                        ]
                },
                new ListItemVariable()
                    {
                    Group = "Switzerland",
                    Text = "Small 2x3 German",
                    Value = "switzerland_small_2x3_german",
                    ChildVariables = [
                        new IntegerVariable() { Name = "MaxCount", Value = 3},
                        new StringVariable() { Name = "SkinPath", Value = "ch/advert_2x3_small_{{INDEX:D2}}_de_ch" }
                        ]
                    },
                new ListItemVariable()
                {
                    Group = "Switzerland",
                    Text = "Big 4x2 French",
                    Value = "switzerland_big_4x2_french",
                    ChildVariables = [
                        new IntegerVariable() { Name = "MaxCount", Value = 3},
                        new StringVariable() { Name = "SkinPath", Value ="ch/advert_4x2_big_{{INDEX:D2}}_fr_ch" }
                        ]
                },
                new ListItemVariable()
                {
                    Group = "Switzerland",
                    Text = "Big 4x2 German",
                    Value = "switzerland_big_4x2_german",
                    ChildVariables = [
                        new IntegerVariable() { Name = "MaxCount", Value = 3},
                        new StringVariable() { Name = "SkinPath", Value ="ch/advert_4x2_big_{{INDEX:D2}}_de_ch" }
                        ]
                },
                new ListItemVariable()
                {
                    Group = "Turkey",
                    Text = "Small 2x3",
                    Value = "turkey_small_2x3",
                    ChildVariables = [
                        new IntegerVariable() { Name = "MaxCount", Value = 3},
                        new StringVariable() { Name = "SkinPath", Value = "tr/advert_small_{{INDEX:D2}}_blke_tr" }
                        ]
                },
                new ListItemVariable()
                {
                    Group = "Turkey",
                    Text = "Big 4x3",
                    Value = "turkey_big_4x3",
                    ChildVariables = [
                        new IntegerVariable() { Name = "MaxCount", Value = 3},
                        new StringVariable() { Name = "SkinPath", Value = "tr/advert_big_{{INDEX:D2}}_blke_tr" }
                        ]
                },
                new ListItemVariable()
                {
                    Group = "Turkey",
                    Text = "Tall 5x2",
                    Value = "turkey_tall_5x2",
                    ChildVariables = [
                        new IntegerVariable() { Name = "MaxCount", Value = 3},
                        new StringVariable() { Name = "SkinPath", Value = "tr/advert_tall_{{INDEX:D2}}_blke_tr" }
                        ]
                }
                ]
        });

        // Here the tobj Content becomes "/model2/props/street/advert/" plus the SkinPath and .dds.
        // For an entry with a subfolder such as "de/...", that yields a path like
        // "/model2/props/street/advert/de/advert_5x2_tall_{{INDEX:D2}}_de.dds".
        b.BuildActions = DefaultActions(@"model2\props\street\advert\");

        // The returned template holds the country model list in front of BillboardSkins and
        // actions rooted at the model2 advert folder.
        return b;
    }

    /// <summary>
    /// Builds the part common to both variants: the name, description, group, display pattern,
    /// image variable and info tab. It sets no base folder, no model list and no build actions, so
    /// on its own it lacks the BillboardModel variable that its display pattern and validator refer
    /// to. DefaultAts and DefaultEts2 fill those in.
    /// </summary>
    public static Billboard Default()
    {
        // Variables comes from a fresh DefaultVariables call, which builds a new list each time.
        // The Insert in one factory therefore never shows up in a template made by the other. The
        // display pattern refers to {{BillboardModel}}, which only exists once a factory has
        // inserted that variable.
        return new Billboard()
        {
            TemplateName = "Billboard",
            TemplateDescription = "Create skin for Billboard",
            TemplateGroup = "Other",
            TemplateImage = null,
            TemplateDisplayPattern = "[[Billboard |]] {{BillboardModel}}",
            Variables = DefaultVariables(),
            InfoTab = new List<InfoBox>()
            {
                new LinkBox()
                {
                    // The single info box explains that these mods replace the existing billboards
                    // rather than adding new ones, so only one such mod can be active at a time.
                    // Users see this note wherever the info tab is shown.
                    Group = "Info",
                    Title = "Billboard mod template",
                    Content = "Mods created using this template replace the original in-game bilboards. The bilboards are not added, but replaced. This also means that only one bilboards mod can be active at the same time.",
                    Links =
                    [
                        new()
                        {
                            // The one link entry pairs a display Text with its Uri; more entries
                            // can be added to the Links collection in the same shape.
                            Text = "Video: How to Make Custom Billboards in ETS2 with Affinity Designer & ModStudio - by Robin",
                            Uri = "https://www.youtube.com/watch?v=IVWYKbrsdLQ"
                        }
                    ]
                }
            }
        };
    }

    /// <summary>
    /// Builds the build actions for a given base folder, which must end with a backslash because
    /// SkinPath expressions are appended directly to it. A single ProcessArrayValues action walks
    /// the BillboardSkins array, and for each image runs three nested actions in order: create the
    /// directory, import the image to a .dds in the skin format, and write a .tobj of type
    /// TruckSkin that points at that .dds. All three build their paths from the same
    /// {{BillboardModel.SkinPath}} expression, so each .tobj and its texture share one file stem
    /// per image.
    /// </summary>
    private static List<Action> DefaultActions(string baseAdvertPath)
    {
        // The collection expression returns a new List<Action> on every call, so the two factories
        // never share one action list.
        return
            [
                new Logic.Actions.ProcessArrayValues()
                {
                    // VariableName must equal the Name given in DefaultVariables, or no array
                    // would be found to iterate. ArrayItemName "IMAGE" is the placeholder that the
                    // ImportImage Source reads as {{IMAGE}}. IndexOffset is 1, and the Nebraska
                    // and Washington SkinPath expressions use {{INDEX-1}} to index their
                    // zero-based SkinNames arrays.
                    VariableName = "BillboardSkins",
                    ArrayItemName = "IMAGE",
                    IndexOffset = 1,
                    BuildActions =
                    [
                        new Logic.Actions.CreateDirectory()
                        {
                            // The directory action comes first in the list, ahead of the import
                            // that writes into that location. Its path uses the same
                            // base-plus-SkinPath-plus-.dds string as the import Destination. The
                            // tobj Content is rooted with a leading "/" and uses forward slashes
                            // through Replace, while FileName keeps the backslash base path and
                            // ends in .tobj instead of .dds.
                            Paths =
                            [
                                baseAdvertPath + @"{{BillboardModel.SkinPath}}.dds"
                            ]
                        },
                        new Logic.Actions.ImportImage()
                        {
                            Source = "{{IMAGE}}",
                            Destination = baseAdvertPath + @"{{BillboardModel.SkinPath}}.dds",
                            OutputFormat = ScsImageFormats.SkinFormat
                        },
                        new GenerateTobjFile()
                        {
                            Content = @"/" + baseAdvertPath.Replace(@"\", "/") + @"{{BillboardModel.SkinPath}}.dds",
                            FileName = baseAdvertPath + @"{{BillboardModel.SkinPath}}.tobj",
                            TobjType = TOBJType.TruckSkin
                        }
                    ]
                }
            ];
    }

    /// <summary>
    /// Returns the variable list shared by both variants: a single image-array variable with a
    /// count validator. The factories later insert BillboardModel in front of it.
    /// </summary>
    private static VariableList DefaultVariables()
    {
        // A new VariableList is created on each call, which keeps Default's templates independent
        // of one another.
        VariableList variables = [
            new ScsImageSourceArrayVariable() {
                  // The Name "BillboardSkins" is the array that ProcessArrayValues iterates in
                  // DefaultActions; both strings must stay equal.
                  Name = "BillboardSkins",
                  Text = "Billboard Images",
                  Group = "images",
                  Validators = [
                      new ItemCountValidator() {
                          // At least one image is required. The upper bound is read from the
                          // selected model's MaxCount through "[BillboardModel.MaxCount]".
                          // Choosing Texas in DefaultAts, for instance, allows 1 to 24 images, and
                          // choosing Norway small 2x3 in DefaultEts2 allows exactly 1. The bound
                          // therefore depends on the BillboardModel variable that the factories
                          // insert.
                          MinCount = 1,
                          MaxCountSource = "[BillboardModel.MaxCount]"
                      }
                   ]
              }
      ];

        // The caller gets the one-entry list; the factories then grow it with Insert.
        return variables;
    }

    /// <summary>
    /// Creates a new Billboard from this one for reuse, taking its folder, pattern, texts, image,
    /// actions and info tab as they are. The library version is not copied from the source
    /// template; it is refreshed to the running library's version.
    /// </summary>
    public override Template Duplicate()
    {
        // BuildActions and InfoTab are assigned straight across from this instance, while
        // Variables goes through its own Duplicate call. MS2LibraryVersion comes from
        // VersionUtils.GetMs2LibVersion rather than from the source template.
        return new Billboard()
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
