/*
 * Builds a project template for windscreen decal mods. DefaultAts and DefaultEts2 each start from
 * Default, set the folder holding the template's source assets, and insert a Truck pick list at
 * the front of Variables. Each Truck entry carries InternalNames, Hookup and, for some,
 * CabinVariants child values. Default supplies the shared user variables and an ordered
 * BuildActions list: it creates folders, imports the icon and skin images, copies and rewrites the
 * chosen truck's decal models and textures, then writes accessory .sii definitions. The {{...}}
 * placeholders and [...] expressions in those actions are resolved against variable Names, so
 * renaming a variable or a child value here means changing every string that cites it.
 */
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
using ModsStudio2Library.Utils;

using TOBJType = ModsStudio2Library.Files.ScsMod.TOBJType;

namespace ModsStudio2Library.Models.ScsMod.Templates
{
    /// <summary>
    /// A template subclass whose whole behaviour is data. The factory methods fill the inherited
    /// properties, and Duplicate copies them into a new instance.
    /// </summary>
    public class TruckWindscreenDecal : ScsTemplate
    {
        /// <summary>
        /// Returns the Default template with the base folder and truck list set for the "ATS" asset
        /// tree. The nested build actions read {{Truck}}, [Truck] and Truck.Hookup, which only this
        /// method or DefaultEts2 adds. Call one of them, not Default alone, to get a template whose
        /// placeholders can all be filled.
        /// </summary>
        public static TruckWindscreenDecal DefaultAts()
        {
            // Starts from the shared variables and build actions so that the two game-specific
            // factories differ only in base folder and truck list.
            var instance = Default();

            // The leading and doubled backslashes are literal path separators in a normal string.
            // This path differs from the one in DefaultEts2 only in the game segment, and Default
            // leaves the property unset.
            instance.TemplateBaseFolder = "\\Data\\ModProjects\\ATS\\Templates\\TruckWindscreenDecal\\";

            // Inserting at index 0 puts Truck ahead of InternalName and the other basic variables
            // in the Variables list. The WindscreenType and AddonSlotPattern EnabledSource
            // expressions read Truck.Hookup, so they depend on this variable existing. The
            // NotEmptyValidator makes choosing a truck mandatory.
            instance.Variables.Insert(0, new ListItemVariable()
            {
                Group = "Truck",
                Name = "Truck",
                Text = "Select truck",
                Validators = [new NotEmptyValidator() { AdviceMessage = "Please select a value." }],
                PredefinedValues =
                [
                    new() {
                        // Each predefined entry has three parts. Group is the heading it is listed
                        // under, and Text is the label shown to the user. Value is the key that
                        // fills {{Truck}} in build paths and is matched against
                        // ConditionalAction.ComparisonValues, so changing a Value means renaming
                        // the matching asset folder and updating any comparison list that names
                        // it.
                        Group = "Freightliner",
                        Text = "Cascadia",
                        Value = "freightliner_cascadia", 
                        ChildVariables = [
                            new StringArrayVariable()
                            {
                                // This entry's Value is the one the second ConditionalAction in
                                // Default tests. For it, the _int model pair is copied once per
                                // internal name through {{TRUCKINTERNALSHORTNAME}} rather than per
                                // slot pattern. Its two names also each get their own def folder
                                // in the final .sii step.
                                Name = "InternalNames",
                                Value = [
                                    "freightliner.cascadia2019",
                                    "freightliner.cascadia2024",
                                ],
                            },
                            new StringVariable() { Name = "Hookup", Value = "set_lglass" },
                            new StringArrayVariable()
                            {
                                Name = "CabinVariants",
                                Value = [
                                    "day",
                                    "s48",
                                    "s72_rr",
                                    "s72_xt",
                                ],
                            },
                        ],
                    },
                    
                    new() {
                        Group = "International",
                        Text = "9900i",
                        Value = "international_9900i",
                        ChildVariables = [
                            new StringArrayVariable()
                            {
                                // A single internal name, so the per-internal-name steps in the
                                // final .sii block produce one def\vehicle\truck folder for this
                                // truck. Its Value is in neither ComparisonValues list, so both
                                // _ext and _int models are copied per slot pattern.
                                Name = "InternalNames",
                                Value = [
                                    "intnational.9900i"
                                ],
                            },
                            new StringVariable() { Name = "Hookup", Value = "set_lglass" },
                            new StringArrayVariable()
                            {
                                Name = "CabinVariants",
                                Value = [
                                    "day",
                                    "s51",
                                    "s72"
                                ],
                            },
                        ],
                    },

                    new() {
                        Group = "International",
                        Text = "LT/Lonestar",
                        Value = "international_lt",
                        ChildVariables = [
                            new StringArrayVariable()
                            {
                                // This Value is one of the two the first ConditionalAction lists.
                                // With two internal names here, that branch copies and rewrites a
                                // separate decal_*_ext model pair for each name instead of using
                                // the slot-pattern files.
                                Name = "InternalNames",
                                Value = [
                                    "intnational.lt",
                                    "intnational.lonestar",
                                ],
                            },
                            new StringVariable() { Name = "Hookup", Value = "set_lglass" },
                            new StringArrayVariable()
                            {
                                Name = "CabinVariants",
                                Value = [
                                    "day",
                                    "hirise",
                                    "skyrise",
                                ],
                            },
                        ],
                    },

                    new() {
                        Group = "Kenworth",
                        Text = "T680",
                        Value = "kenworth_t680",
                        ChildVariables = [
                            new StringArrayVariable()
                            {
                                Name = "InternalNames",
                                Value = [
                                    "kenworth.t680",
                                ],
                            },
                            new StringVariable() { Name = "Hookup", Value = "set_lglass" },
                            new StringArrayVariable()
                            {
                                Name = "CabinVariants",
                                Value = [
                                    "duty",
                                    "standard",
                                    "exclusive",
                                ],
                            },
                        ],
                    },

                    new() {
                        Group = "Kenworth",
                        Text = "T680 2022",
                        Value = "kenworth_t680_2022",
                        ChildVariables = [
                            new StringArrayVariable()
                            {
                                // It is the only entry in this method without a CabinVariants
                                // child. It still passes through ProcessTruckCabinVariantsValues
                                // in the final build block, which must therefore cope with a truck
                                // that has no variants.
                                Name = "InternalNames",
                                Value = [
                                    "kenworth.t680_2022",
                                ],
                            },
                            new StringVariable() { Name = "Hookup", Value = "set_lglass" },
                        ],
                    },

                    new() {
                        Group = "Kenworth",
                        Text = "W900",
                        Value = "kenworth_w900",
                        ChildVariables = [
                            new StringArrayVariable()
                            {
                                // Three cabin variants and one internal name. Combined with the
                                // defaults of one slot pattern and one windscreen type, this truck
                                // reaches the .sii CopyFile three times, each with a different
                                // cabin suffix.
                                Name = "InternalNames",
                                Value = [
                                    "kenworth.w900",
                                ],
                            },
                            new StringVariable() { Name = "Hookup", Value = "set_lglass" },
                            new StringArrayVariable()
                            {
                                Name = "CabinVariants",
                                Value = [
                                    "day",
                                    "s72",
                                    "s86"
                                ],
                            },
                        ],
                    },

                    new() {
                        Group = "Mack",
                        Text = "Anthem/Pinnacle",
                        Value = "mack_anthem",
                        ChildVariables = [
                            new StringArrayVariable()
                            {
                                Name = "InternalNames",
                                Value = [
                                    "mack.anthem",
                                    "mack.pinnacle",
                                ],
                            },
                            new StringVariable() { Name = "Hookup", Value = "set_lglass" },
                            new StringArrayVariable()
                            {
                                Name = "CabinVariants",
                                Value = [
                                    "day",
                                    "s48",
                                    "s70",
                                ],
                            },
                        ],
                    },

                    new() {
                        Group = "Peterbilt",
                        Text = "389",
                        Value = "peterbilt_389",
                        ChildVariables = [
                            new StringArrayVariable()
                            {
                                // A single internal name with the duty/standard/exclusive cabin
                                // set. Hookup set_lglass does not match the "{set_glass}" or
                                // "{f_window}" EnabledSource checks, so both list variables'
                                // expressions are unsatisfied for this truck.
                                Name = "InternalNames",
                                Value = [
                                    "peterbilt.389",
                                ],
                            },
                            new StringVariable() { Name = "Hookup", Value = "set_lglass" },
                            new StringArrayVariable()
                            {
                                Name = "CabinVariants",
                                Value = [
                                    "duty",
                                    "standard",
                                    "exclusive",
                                ],
                            },
                        ],
                    },

                    new() {
                        Group = "Peterbilt",
                        Text = "579",
                        Value = "peterbilt_579",
                        ChildVariables = [
                            new StringArrayVariable()
                            {
                                // Same child layout as the entry above. Since only Value differs,
                                // the two trucks' source files are told apart only by the
                                // {{Truck}} folder segment in the CopyFile From paths.
                                Name = "InternalNames",
                                Value = [
                                    "peterbilt.579",
                                ],
                            },
                            new StringVariable() { Name = "Hookup", Value = "set_lglass" },
                            new StringArrayVariable()
                            {
                                Name = "CabinVariants",
                                Value = [
                                    "duty",
                                    "standard",
                                    "exclusive",
                                ],
                            },
                        ],
                    },

                    new() {
                        Group = "Volvo",
                        Text = "VNL",
                        Value = "volvo_vnl",
                        ChildVariables = [
                            new StringArrayVariable()
                            {
                                // Set apart from the next entry only by Value, internal name and
                                // cabin list. Both of its lists keep the set_lglass Hookup that
                                // most entries in this method use.
                                Name = "InternalNames",
                                Value = [
                                    "volvo.vnl",
                                ],
                            },
                            new StringVariable() { Name = "Hookup", Value = "set_lglass" },
                            new StringArrayVariable()
                            {
                                Name = "CabinVariants",
                                Value = [
                                    "duty",
                                    "standard",
                                    "exclusive",
                                ],
                            },
                        ],
                    },

                    new() {
                        Group = "Volvo",
                        Text = "VNL 2018",
                        Value = "volvo_vnl_2018",
                        ChildVariables = [
                            new StringArrayVariable()
                            {
                                // The only truck in either list whose Hookup is f_window. It is
                                // therefore the only selection that satisfies WindscreenType's
                                // "[Truck.Hookup]={f_window}" expression, and its accessory folder
                                // under def\ is named f_window rather than set_lglass.
                                Name = "InternalNames",
                                Value = [
                                    "volvo.vnl2018",
                                ],
                            },
                            new StringVariable() { Name = "Hookup", Value = "f_window" },
                            new StringArrayVariable()
                            {
                                Name = "CabinVariants",
                                Value = [
                                    "day",
                                    "s740",
                                    "s860",
                                ],
                            },
                        ],
                    },

                    new() {
                        Group = "Westernstar",
                        Text = "49X",
                        Value = "westernstar_49x",
                        ChildVariables = [
                            new StringArrayVariable()
                            {
                                // One internal name and three cabin variants. Like most entries in
                                // this method, its Value appears in neither ComparisonValues list,
                                // so it takes both false branches and gets its _ext and _int
                                // models per slot pattern.
                                Name = "InternalNames",
                                Value = [
                                    "westernstar.49x",
                                ],
                            },
                            new StringVariable() { Name = "Hookup", Value = "set_lglass" },
                            new StringArrayVariable()
                            {
                                Name = "CabinVariants",
                                Value = [
                                    "day",
                                    "s48",
                                    "s72",
                                ],
                            },
                        ],
                    },

                    new() {
                        Group = "Westernstar",
                        Text = "5700XE",
                        Value = "westernstar_5700xe",
                        ChildVariables = [
                            new StringArrayVariable()
                            {
                                // Same structure as the entry above with a different cabin list.
                                // Every CabinVariants string becomes part of a generated file
                                // name, so it should contain only characters that are valid in
                                // paths.
                                Name = "InternalNames",
                                Value = [
                                    "westernstar.5700xe",
                                ],
                            },
                            new StringVariable() { Name = "Hookup", Value = "set_lglass" },
                            new StringArrayVariable()
                            {
                                Name = "CabinVariants",
                                Value = [
                                    "day",
                                    "s54",
                                    "s82"
                                ],
                            },
                        ],
                    },

                    new() {
                        Group = "Westernstar",
                        Text = "57X",
                        Value = "westernstar_57x",
                        ChildVariables = [
                            new StringArrayVariable()
                            {
                                // The last ATS entry, with two cabin variants. With the default
                                // single slot pattern and windscreen type, it yields two .sii
                                // files per internal name.
                                Name = "InternalNames",
                                Value = [
                                    "westernstar.57x",
                                ],
                            },
                            new StringVariable() { Name = "Hookup", Value = "set_lglass" },
                            new StringArrayVariable()
                            {
                                Name = "CabinVariants",
                                Value = [
                                    "day",
                                    "s72_rr"
                                ],
                            },
                        ],
                    },
                ]
            });

            // Returns the fully assembled template. The caller owns it, and Duplicate is used to
            // make further copies.
            return instance;
        }

        /// <summary>
        /// Counterpart to DefaultAts for the "ETS2" asset tree: same Default base, its own base
        /// folder and its own truck list. Hookup values here are frntglss_mid or set_glass, so the
        /// AddonSlotPattern expression can be satisfied here but the WindscreenType one cannot.
        /// </summary>
        public static TruckWindscreenDecal DefaultEts2()
        {
            // Gives this instance its own Variables and BuildActions from a fresh Default call, so
            // editing one game's template leaves the other's untouched.
            var instance = Default();

            // Only the game folder segment differs from DefaultAts. Template-relative source paths
            // such as {{Truck}}\decals.sii are expected under this tree.
            instance.TemplateBaseFolder = "\\Data\\ModProjects\\ETS2\\Templates\\TruckWindscreenDecal\\";

            // Same Truck variable shape and validator as in DefaultAts, inserted at index 0 for
            // the same reason. Only the PredefinedValues list differs.
            instance.Variables.Insert(0, new ListItemVariable()
            {
                Group = "Truck",
                Name = "Truck",
                Text = "Select truck",
                Validators = [new NotEmptyValidator() { AdviceMessage = "Please select a value." }],
                PredefinedValues =
                [
                    new()
                    {
                        // Most entries in this list carry only InternalNames and Hookup. This one
                        // uses frntglss_mid, which fails the "{set_glass}" check, so
                        // AddonSlotPattern's expression is unsatisfied when it is chosen.
                        Group = "DAF",
                        Text = "XF 105",
                        Value = "daf_xf_105",
                        ChildVariables = [
                            new StringArrayVariable()
                            {
                                // The single internal name becomes {{TRUCKINTERNALNAME}} in the
                                // def\vehicle\truck\...\accessory\frntglss_mid\ folder created by
                                // the final build block.
                                Name = "InternalNames",
                                Value = [
                                    "daf.xf",
                                ],
                            },
                            new StringVariable() { Name = "Hookup", Value = "frntglss_mid" }
                        ],
                    },

                    new()
                    {
                        Group = "DAF",
                        Text = "XF Euro6",
                        Value = "daf_xf_euro6",
                        ChildVariables = [
                            new StringArrayVariable()
                            {
                                // Same Hookup as the entry above. The accessory .sii files for
                                // this truck land under a frntglss_mid folder.
                                Name = "InternalNames",
                                Value = [
                                    "daf.xf_euro6",
                                ],
                            },
                            new StringVariable() { Name = "Hookup", Value = "frntglss_mid" }
                        ],
                    },

                    new()
                    {
                        Group = "DAF",
                        Text = "XD",
                        Value = "daf_xd",
                        ChildVariables = [
                            new StringArrayVariable()
                            {
                                // The first entry in this list with Hookup set_glass. That value
                                // satisfies AddonSlotPattern's EnabledSource, so the accessory
                                // slot pattern choice applies to this truck.
                                Name = "InternalNames",
                                Value = [
                                    "daf.xd",
                                ],
                            },
                            new StringVariable() { Name = "Hookup", Value = "set_glass" }
                        ],
                    },

                    new()
                    {
                        Group = "DAF",
                        Text = "NGD XF/XG/XG+",
                        Value = "daf_2021",
                        ChildVariables = [
                            new StringArrayVariable()
                            {
                                // Another set_glass truck with one internal name. Any slot
                                // patterns chosen multiply the .sii files written under its
                                // accessory\set_glass folder.
                                Name = "InternalNames",
                                Value = [
                                    "daf.2021",
                                ],
                            },
                            new StringVariable() { Name = "Hookup", Value = "set_glass" }
                        ],
                    },

                    new()
                    {
                        Group = "Iveco",
                        Text = "Stralis",
                        Value = "iveco_stralis",
                        ChildVariables = [
                            new StringArrayVariable()
                            {
                                // set_glass without CabinVariants. {{CABINVARIANTSUFFIX}} comes
                                // from ProcessTruckCabinVariantsValues even though this entry
                                // gives it no list.
                                Name = "InternalNames",
                                Value = [
                                    "iveco.stralis",
                                ],
                            },
                            new StringVariable() { Name = "Hookup", Value = "set_glass" }
                        ],
                    },

                    new()
                    {
                        Group = "Iveco",
                        Text = "Stralis Hi-Way",
                        Value = "iveco_hiway",
                        ChildVariables = [
                            new StringArrayVariable()
                            {
                                // Same child layout as the neighbouring entries; only Value and
                                // internal name distinguish it.
                                Name = "InternalNames",
                                Value = [
                                    "iveco.hiway",
                                ],
                            },
                            new StringVariable() { Name = "Hookup", Value = "set_glass" }
                        ],
                    },

                    new()
                    {
                        Group = "Iveco",
                        Text = "S-Way",
                        Value = "iveco_sway",
                        ChildVariables = [
                            new StringArrayVariable()
                            {
                                // set_glass truck with a single internal name. Its decal models
                                // are copied per slot pattern in both ConditionalAction false
                                // branches.
                                Name = "InternalNames",
                                Value = [
                                    "iveco.sway",
                                ],
                            },
                            new StringVariable() { Name = "Hookup", Value = "set_glass" }
                        ],
                    },

                    new()
                    {
                        Group = "MAN",
                        Text = "TGX",
                        Value = "man_tgx",
                        ChildVariables = [
                            new StringArrayVariable()
                            {
                                // The only entry in this method with CabinVariants. Its xl and xlx
                                // variants multiply the .sii output, for example 2 variants × 3
                                // chosen slot patterns = 6 files per windscreen type.
                                Name = "InternalNames",
                                Value = [
                                    "man.tgx",
                                ],
                            },
                            new StringVariable() { Name = "Hookup", Value = "set_glass" },
                            new StringArrayVariable()
                            {
                                Name = "CabinVariants",
                                Value = [
                                    "xl",
                                    "xlx"
                                ],
                            },
                        ],
                    },

                    new()
                    {
                        Group = "MAN",
                        Text = "TGX 2020",
                        Value = "man_tgx_2020",
                        ChildVariables = [
                            new StringArrayVariable()
                            {
                                // One internal name and a set_glass Hookup, sharing the plain
                                // layout of most entries here.
                                Name = "InternalNames",
                                Value = [
                                    "man.tgx_2020",
                                ],
                            },
                            new StringVariable() { Name = "Hookup", Value = "set_glass" }
                        ],
                    },

                    new()
                    {
                        Group = "MAN",
                        Text = "TGX euro6",
                        Value = "man_tgx_euro6",
                        ChildVariables = [
                            new StringArrayVariable()
                            {
                                // Its internal name is also listed by the next entry. The two are
                                // still told apart by Value, which picks the {{Truck}} source
                                // folder.
                                Name = "InternalNames",
                                Value = [
                                    "man.tgx_euro6",
                                ],
                            },
                            new StringVariable() { Name = "Hookup", Value = "set_glass" }
                        ],
                    },

                    new()
                    {
                        Group = "MAN",
                        Text = "TGX euro6 XXL",
                        Value = "man_tgx_euro6_xxl",
                        ChildVariables = [
                            new StringArrayVariable()
                            {
                                // Lists the same internal name as the entry above but has a
                                // different Value. Its models and decals.sii come from its own
                                // {{Truck}} folder, while the .sii output goes into the same
                                // def\vehicle\truck\<internal name>\ folder.
                                Name = "InternalNames",
                                Value = [
                                    "man.tgx_euro6",
                                ],
                            },
                            new StringVariable() { Name = "Hookup", Value = "set_glass" }
                        ],
                    },

                    new()
                    {
                        Group = "Mercedes",
                        Text = "Actros 2009",
                        Value = "mercedes_2009",
                        ChildVariables = [
                            new StringArrayVariable()
                            {
                                // frntglss_mid Hookup, so AddonSlotPattern's set_glass expression
                                // is unsatisfied for this selection.
                                Name = "InternalNames",
                                Value = [
                                    "mercedes.actros",
                                ],
                            },
                            new StringVariable() { Name = "Hookup", Value = "frntglss_mid" }
                        ],
                    },

                    new()
                    {
                        Group = "Mercedes",
                        Text = "Actros 2014",
                        Value = "mercedes_2014",
                        ChildVariables = [
                            new StringArrayVariable()
                            {
                                // Same Hookup and layout as the entry above, differing in Value
                                // and internal name.
                                Name = "InternalNames",
                                Value = [
                                    "mercedes.actros2014",
                                ],
                            },
                            new StringVariable() { Name = "Hookup", Value = "frntglss_mid" }
                        ],
                    },

                    new()
                    {
                        Group = "Renault",
                        Text = "Magnum",
                        Value = "renault_magnum",
                        ChildVariables = [
                            new StringArrayVariable()
                            {
                                // set_glass truck; AddonSlotPattern's expression is satisfied.
                                Name = "InternalNames",
                                Value = [
                                    "renault.magnum",
                                ],
                            },
                            new StringVariable() { Name = "Hookup", Value = "set_glass" }
                        ],
                    },

                    new()
                    {
                        Group = "Renault",
                        Text = "Premium",
                        Value = "renault_premium",
                        ChildVariables = [
                            new StringArrayVariable()
                            {
                                // Plain two-child entry with set_glass and one internal name.
                                Name = "InternalNames",
                                Value = [
                                    "renault.premium",
                                ],
                            },
                            new StringVariable() { Name = "Hookup", Value = "set_glass" }
                        ],
                    },

                    new()
                    {
                        Group = "Renault",
                        Text = "T",
                        Value = "renault_t",
                        ChildVariables = [
                            new StringArrayVariable()
                            {
                                // Same shape as the two entries above; its Value "renault_t" is
                                // the {{Truck}} folder name for its source assets.
                                Name = "InternalNames",
                                Value = [
                                    "renault.t",
                                ],
                            },
                            new StringVariable() { Name = "Hookup", Value = "set_glass" }
                        ],
                    },

                    new()
                    {
                        Group = "Scania",
                        Text = "Rcab/Streamline 2009",
                        Value = "scania_2009",
                        ChildVariables = [
                            new StringArrayVariable()
                            {
                                // Two internal names under one Value. The final build block
                                // creates a def folder and .sii set for each, both copied from
                                // this entry's single decals.sii.
                                Name = "InternalNames",
                                Value = [
                                    "scania.r",
                                    "scania.streamline",
                                ],
                            },
                            new StringVariable() { Name = "Hookup", Value = "frntglss_mid" }
                        ],
                    },

                    new()
                    {
                        Group = "Scania",
                        Text = "R/S 2016",
                        Value = "scania_2016",
                        ChildVariables = [
                            new StringArrayVariable()
                            {
                                // Like the entry above, two internal names share one Value and one
                                // frntglss_mid Hookup, so both get identical .sii contents before
                                // UpdateTextVariables runs.
                                Name = "InternalNames",
                                Value = [
                                    "scania.r_2016",
                                    "scania.s_2016",
                                ],
                            },
                            new StringVariable() { Name = "Hookup", Value = "frntglss_mid" }
                        ],
                    },

                    new()
                    {
                        Group = "Volvo",
                        Text = "FH3 (FH16 Classic 2009)",
                        Value = "volvo_fh16_2009",
                        ChildVariables = [
                            new StringArrayVariable()
                            {
                                // set_glass truck with one internal name. The trailing comma after
                                // the Hookup child is allowed in collection expressions and
                                // changes nothing.
                                Name = "InternalNames",
                                Value = [
                                    "volvo.fh16",
                                ],
                            },
                            new StringVariable() { Name = "Hookup", Value = "set_glass" },
                        ],
                    },

                    new()
                    {
                        Group = "Volvo",
                        Text = "FH4 (FH16 2012)/FH5/FH6",
                        Value = "volvo_fh16_2012",
                        ChildVariables = [
                            new StringArrayVariable()
                            {
                                // Three internal names share one Value. Every .sii step in the
                                // final build block runs for each of them, so this selection
                                // writes into three def\vehicle\truck folders.
                                Name = "InternalNames",
                                Value = [
                                    "volvo.fh16_2012",
                                    "volvo.fh_2021",
                                    "volvo.fh_2024"
                                ],
                            },
                            new StringVariable() { Name = "Hookup", Value = "set_glass" }
                        ],
                    },
                ]
            });

            // Returns the assembled template.
            return instance;
        }


        /// <summary>
        /// Builds the parts shared by both games: display metadata, user variables, build actions
        /// and info links. It sets no TemplateBaseFolder and adds no Truck variable, so the
        /// placeholders that cite Truck can only be filled once DefaultAts or DefaultEts2 has added
        /// it.
        /// </summary>
        public static TruckWindscreenDecal Default()
        {
            // TemplateDisplayPattern refers to {{Truck}} and {{Name}}, so the display text depends
            // on both variables, including the Truck one added later at index 0.
            var instance = new TruckWindscreenDecal()
            {
                TemplateName = "Truck Windscreen Decals",
                TemplateDescription = "Create windscreen decals with your own graphics",
                TemplateGroup = "Truck Skin",
                TemplateImage = null,
                TemplateDisplayPattern = "[[Windscreen Decal |]] {{Truck}} {{Name}}",
                Variables =
                [
                    new StringVariable()
                    {
                        // InternalName names the decal's output folder, files and .sii, so it has
                        // to be non-empty, valid under ScsInternalNameValidator and, through
                        // ScsDuplicatedInternalNameValidator, not already in use. Below it, the
                        // two ListItemArrayVariable defaults ("default") ensure at least one
                        // windscreen type and slot pattern even when the user never touches them.
                        // Price must be at least 1, while UnlockLevel has no validator. The icon
                        // must be 256×64 and pass NPOTValidator, and it can fall back to
                        // decals_icon.png.
                        Name = "InternalName",
                        Text = "Decal Internal Name",
                        Group = "basic",
                        HelpSource = "/docs/references/internal-name-scs",
                        Validators = [
                            new NotEmptyValidator(),
                            new ScsInternalNameValidator(),
                            new ScsDuplicatedInternalNameValidator()
                        ]
                    },

                    new StringVariable()
                    {
                        Name = "Name",
                        Text = "Decal Name",
                        Group = "basic",
                        Validators = [
                            new NotEmptyValidator(),
                            new ScsValidStringValidator()
                        ]
                    },

                    new ListItemArrayVariable()
                    {
                        Name = "WindscreenType",
                        Text = "Windscreen Type",
                        Group = "basic",
                        EnabledSource = "[Truck.Hookup]=" + 
                            "{f_window}",
                        QuickHelp = "The windscreen type that will be provided with windscreen decal.",
                        AllowEditing = false,
                        PredefinedValues =
                        [
                            new() { Text = "Normal", Value = "default" },
                            new() { Text = "Defrost", Value = "defrost" },
                        ],
                        Value =
                        [
                            new() { Text = "Normal", Value = "default" },
                        ],
                        Validators = [
                            new NotEmptyValidator() {AdviceMessage = "Please select at least one value."}
                        ]
                    },

                    new ListItemArrayVariable()
                    {
                        Name = "AddonSlotPattern",
                        Text = "Accessory Slot Patterns",
                        Group = "basic",
                        EnabledSource = "[Truck.Hookup]=" +
                            "{set_glass}",
                        QuickHelp = "The windscreen accessory slots pattern that will be provided with windscreen decal.",
                        AllowEditing = false,
                        PredefinedValues =
                        [
                            new() { Text = "None", Value = "default" },
                            new() { Text = "Jewel", Value = "jewel" },
                            new() { Text = "In-Line", Value = "inline" },
                            new() { Text = "Arrow", Value = "arrow" },
                            new() { Text = "Terminus", Value = "terminus" },
                        ],
                        Value =
                        [
                            new() { Text = "None", Value = "default" },
                        ],
                        Validators = [
                            new NotEmptyValidator() {AdviceMessage = "Please select at least one value."}
                        ]
                    },

                    new IntegerVariable()
                    {
                        Name = "Price",
                        Text = "Decal Price",
                        Group = "basic",
                        HelpSource = "/docs/references/price-scs",
                        Validators = [new NumberRangeValidator() { MinValue = 1 }]
                    },

                    new IntegerVariable() { Name = "UnlockLevel", Text = "Unlock At Level", Group = "basic"},

                    new ScsImageSourceVariable()
                    {
                        Name = "SkinImage",
                        Text = "Decal Image",
                        Group = "image",
                        Validators = [
                            new NotEmptyValidator(),
                            new NPOTValidator()
                        ]
                    },

                    new ScsImageSourceVariable()
                    {
                        Name = "SkinIcon",
                        Text = "Decal Icon",
                        Group = "icon",
                        UseDefaultOptions = [ "decals_icon.png" ],
                        Validators = [
                            new NotEmptyValidator() {AdviceMessage = "Please select an image."},
                            new ImageSizeValidator() {Width = 256, Height = 64 },
                            new NPOTValidator()
                        ]
                    },
                ],

                BuildActions =
                [
                    new CreateDirectory()
                    {
                        // The per-decal model folder and the shared UI accessory folder are
                        // created first, because every later step writes into one of them. The
                        // icon chain that follows relies on matching names: the .mat points at
                        // {{InternalName}}.tobj, and the .tobj points at {{InternalName}}.dds.
                        // Renaming one file without the others breaks the chain.
                        Paths =
                        [
                            @"vehicle\truck\upgrade\f_decals\ms2\{{InternalName}}\",
                            @"material\ui\accessory\f_decals\ms2\",
                        ]
                    },
                    new ImportImage()
                    {
                        Source = "{{SkinIcon}}",
                        Destination = @"\material\ui\accessory\f_decals\ms2\{{InternalName}}.dds",
                        OutputFormat = ScsImageFormats.IconFormat
                    },
                    new GenerateTobjFile()
                    {
                        FileName = @"\material\ui\accessory\f_decals\ms2\{{InternalName}}.tobj",
                        Content = "/material/ui/accessory/f_decals/ms2/{{InternalName}}.dds",
                        TobjType = TOBJType.UIIcon
                    },
                    new WriteTextFile()
                    {
                        FileName = @"\material\ui\accessory\f_decals\ms2\{{InternalName}}.mat",
                        TextLines =
                        [
                            "effect : \"ui.rfx\" {",
                            "\ttexture : \"texture\" {",
                            "\t\tsource : \"{{InternalName}}.tobj\"",
                            "\t\tu_address : clamp",
                            "\t\tv_address : clamp",
                            "\t\tmip_filter : none",
                            "\t}",
                            "}"
                        ]
                    },


                    // First: international_lt and mack_anthem
                    new ConditionalAction()
                    {
                        ExecuteIf = "[Truck]",
                        Comparison = ComparisonOperator.Equals,
                        ComparisonValues =
                        [
                           "international_lt",
                           "mack_anthem"
                        ],
                        BuildActions =
                        [
                            new ProcessTruckInternalNamesValues()
                            {
                                // The first ConditionalAction chooses the source for the exterior
                                // (_ext) decal models. For the two Values it lists, one model pair
                                // is copied per truck internal name via
                                // {{TRUCKINTERNALSHORTNAME}}. Every other truck takes
                                // FalseBuildActions and gets one pair per slot pattern instead.
                                BuildActions =
                                [
                                    new CopyFile()
                                    {
                                        // The .pmd and .pmg are copied as a pair under identical
                                        // base names. Only the .pmd is then passed to
                                        // ModifyPmdMaterials.
                                        Paths =
                                        [
                                            new()
                                            {
                                                // Source paths start with the selected Truck Value
                                                // as a folder, while destinations go into the
                                                // per-decal folder created at the top. After
                                                // copying, "/ms2/" in the model's material
                                                // references becomes "/ms2/{{InternalName}}/". For
                                                // example, with InternalName mydecal, /ms2/x.mat
                                                // becomes /ms2/mydecal/x.mat, which points at this
                                                // decal's copies.
                                                From = @"{{Truck}}\vehicle\truck\upgrade\f_decals\ms2\decal_{{TRUCKINTERNALSHORTNAME}}_ext.pmd",
                                                To = @"vehicle\truck\upgrade\f_decals\ms2\{{InternalName}}\decal_{{TRUCKINTERNALSHORTNAME}}_ext.pmd",
                                            },
                                            new()
                                            {
                                                From = @"{{Truck}}\vehicle\truck\upgrade\f_decals\ms2\decal_{{TRUCKINTERNALSHORTNAME}}_ext.pmg",
                                                To = @"vehicle\truck\upgrade\f_decals\ms2\{{InternalName}}\decal_{{TRUCKINTERNALSHORTNAME}}_ext.pmg",
                                            },
                                        ]
                                    },
                                    new ModifyPmdMaterials()
                                    {
                                        FilePaths =
                                        [
                                            @"vehicle\truck\upgrade\f_decals\ms2\{{InternalName}}\decal_{{TRUCKINTERNALSHORTNAME}}_ext.pmd",
                                        ],
                                        MaterialsPath = @"{{Truck}}\",
                                        ReplaceData = new ReplacePair
                                        {
                                            SearchFor = @"/ms2/",
                                            ReplaceWith = @"/ms2/{{InternalName}}/"
                                        }
                                    },
                                ]
                            }
                        ],
                        FalseBuildActions =
                        [
                            new ProcessAddonSlotPatternValues()
                            {
                                // Every truck not listed above takes this branch, including the
                                // one the second ConditionalAction singles out. Its _ext models
                                // therefore always come from the slot-pattern files.
                                BuildActions =
                                [
                                    new CopyFile()
                                    {
                                        // One .pmd/.pmg pair is copied per value that
                                        // ProcessAddonSlotPatternValues supplies as
                                        // {{ADDONSLOTPATTERN}}.
                                        Paths =
                                        [
                                            new()
                                            {
                                                // The placeholder sits directly after "decal" with
                                                // no separator, so the supplied text is used exactly
                                                // as given in both source and target names. The
                                                // asset folder has to hold a file for each pattern
                                                // the user can select.
                                                From = @"{{Truck}}\vehicle\truck\upgrade\f_decals\ms2\decal{{ADDONSLOTPATTERN}}_ext.pmd",
                                                To = @"vehicle\truck\upgrade\f_decals\ms2\{{InternalName}}\decal{{ADDONSLOTPATTERN}}_ext.pmd",
                                            },
                                            new()
                                            {
                                                From = @"{{Truck}}\vehicle\truck\upgrade\f_decals\ms2\decal{{ADDONSLOTPATTERN}}_ext.pmg",
                                                To = @"vehicle\truck\upgrade\f_decals\ms2\{{InternalName}}\decal{{ADDONSLOTPATTERN}}_ext.pmg",
                                            },
                                        ]
                                    },
                                    new ModifyPmdMaterials()
                                    {
                                        FilePaths =
                                        [
                                            @"vehicle\truck\upgrade\f_decals\ms2\{{InternalName}}\decal{{ADDONSLOTPATTERN}}_ext.pmd",
                                        ],
                                        MaterialsPath = @"{{Truck}}\",
                                        ReplaceData = new ReplacePair
                                        {
                                            SearchFor = @"/ms2/",
                                            ReplaceWith = @"/ms2/{{InternalName}}/"
                                        }
                                    },
                                ]
                            }
                        ]
                    },


                    // Second: freightliner_cascadia
                    new ConditionalAction()
                    {
                        ExecuteIf = "[Truck]",
                        Comparison = ComparisonOperator.Equals,
                        ComparisonValues =
                        [
                           "freightliner_cascadia"
                        ],
                        BuildActions =
                        [
                            new ProcessTruckInternalNamesValues()
                            {
                                // The second ConditionalAction does the same job for the interior
                                // (_int) models, keyed on a different Value. For that truck, _int
                                // comes per internal name and _ext per slot pattern. For the two
                                // trucks in the first list, it is the other way round. All other
                                // trucks get both sets per slot pattern.
                                BuildActions =
                                [
                                    new CopyFile()
                                    {
                                        // Mirrors the _ext pair above with _int file names and the
                                        // same "/ms2/" to "/ms2/{{InternalName}}/" material
                                        // rewrite afterwards.
                                        Paths =
                                        [
                                            new()
                                            {
                                                // One file pair is copied for each internal name of
                                                // the selected truck, so every short name needs its
                                                // own decal_<name>_int.pmd/.pmg in the truck's asset
                                                // folder.
                                                From = @"{{Truck}}\vehicle\truck\upgrade\f_decals\ms2\decal_{{TRUCKINTERNALSHORTNAME}}_int.pmd",
                                                To = @"vehicle\truck\upgrade\f_decals\ms2\{{InternalName}}\decal_{{TRUCKINTERNALSHORTNAME}}_int.pmd",
                                            },
                                            new()
                                            {
                                                From = @"{{Truck}}\vehicle\truck\upgrade\f_decals\ms2\decal_{{TRUCKINTERNALSHORTNAME}}_int.pmg",
                                                To = @"vehicle\truck\upgrade\f_decals\ms2\{{InternalName}}\decal_{{TRUCKINTERNALSHORTNAME}}_int.pmg",
                                            },
                                        ]
                                    },
                                    new ModifyPmdMaterials()
                                    {
                                        FilePaths =
                                        [
                                            @"vehicle\truck\upgrade\f_decals\ms2\{{InternalName}}\decal_{{TRUCKINTERNALSHORTNAME}}_int.pmd",
                                        ],
                                        MaterialsPath = @"{{Truck}}\",
                                        ReplaceData = new ReplacePair
                                        {
                                            SearchFor = @"/ms2/",
                                            ReplaceWith = @"/ms2/{{InternalName}}/"
                                        }
                                    },
                                ]
                            }
                        ],
                        FalseBuildActions =
                        [
                            new ProcessAddonSlotPatternValues()
                            {
                                // The fallback for every truck except the one listed, giving one
                                // _int model pair per selected slot pattern.
                                BuildActions =
                                [
                                    new CopyFile()
                                    {
                                        // Both files must exist in the source folder for each
                                        // pattern. The .pmd copy is what ModifyPmdMaterials
                                        // rewrites next.
                                        Paths =
                                        [
                                            new()
                                            {
                                                // Same naming as the _ext fallback, with _int in
                                                // place of _ext, so these exterior and interior
                                                // copies can share the per-decal folder without
                                                // clashing.
                                                From = @"{{Truck}}\vehicle\truck\upgrade\f_decals\ms2\decal{{ADDONSLOTPATTERN}}_int.pmd",
                                                To = @"vehicle\truck\upgrade\f_decals\ms2\{{InternalName}}\decal{{ADDONSLOTPATTERN}}_int.pmd",
                                            },
                                            new()
                                            {
                                                From = @"{{Truck}}\vehicle\truck\upgrade\f_decals\ms2\decal{{ADDONSLOTPATTERN}}_int.pmg",
                                                To = @"vehicle\truck\upgrade\f_decals\ms2\{{InternalName}}\decal{{ADDONSLOTPATTERN}}_int.pmg",
                                            },
                                        ]
                                    },
                                    new ModifyPmdMaterials()
                                    {
                                        FilePaths =
                                        [
                                            @"vehicle\truck\upgrade\f_decals\ms2\{{InternalName}}\decal{{ADDONSLOTPATTERN}}_int.pmd",
                                        ],
                                        MaterialsPath = @"{{Truck}}\",
                                        ReplaceData = new ReplacePair
                                        {
                                            SearchFor = @"/ms2/",
                                            ReplaceWith = @"/ms2/{{InternalName}}/"
                                        }
                                    },
                                ]
                            }
                        ]
                    },


                    // Third: Copy .dds, .tobj
                    new CopyFile()
                    {
                        Paths =
                        [
                            new()
                            {
                                // All textures and .tobj files from the truck's ms2 folder are
                                // copied into the per-decal folder. ModifyTobjFile then rewrites
                                // "/ms2/" in each copied .tobj so it points at the copies. The
                                // user's skin.dds and its skin.tobj are written afterwards into
                                // the same folder, so a source file named skin.* would be replaced
                                // by them.
                                From = @"{{Truck}}\vehicle\truck\upgrade\f_decals\ms2\*.dds",
                                To = @"vehicle\truck\upgrade\f_decals\ms2\{{InternalName}}\"
                            },
                            new()
                            {
                                From = @"{{Truck}}\vehicle\truck\upgrade\f_decals\ms2\*.tobj",
                                To = @"vehicle\truck\upgrade\f_decals\ms2\{{InternalName}}\"
                            }
                        ]
                    },
                    new ModifyTobjFile()
                    {
                        FilePaths = [
                            @"vehicle\truck\upgrade\f_decals\ms2\{{InternalName}}\*.tobj",
                        ],
                        ReplaceData = new ReplacePair
                        {
                            SearchFor = @"/ms2/",
                            ReplaceWith = @"/ms2/{{InternalName}}/"
                        }
                    },


                    new ImportImage()
                    {
                        Source = "{{SkinImage}}",
                        Destination = @"vehicle\truck\upgrade\f_decals\ms2\{{InternalName}}\skin.dds",
                        OutputFormat = ScsImageFormats.SkinFormat
                    },
                    new GenerateTobjFile()
                    {
                        FileName = @"vehicle\truck\upgrade\f_decals\ms2\{{InternalName}}\skin.tobj",
                        Content = "/vehicle/truck/upgrade/f_decals/ms2/{{InternalName}}/skin.dds",
                        TobjType = TOBJType.TruckSkin
                    },

                    // Default build
                    new ProcessTruckWindscreenTypeValues()
                    {
                        BuildActions =
                        [
                            new ProcessTruckInternalNamesValues()
                            {
                                // The default build nests four loops: windscreen type, then truck
                                // internal name, then cabin variant, then slot pattern. The
                                // CreateDirectory sits inside the internal-name level and outside
                                // the cabin level, so the folder exists before any .sii is copied
                                // into it.
                                BuildActions =
                                [
                                    new CreateDirectory()
                                    {
                                        // The folder combines the truck internal name with the
                                        // Hookup child of the selected Truck entry, read via
                                        // {{Truck.Hookup}}, so the output sits under that truck's
                                        // accessory hookup folder.
                                        Paths =
                                        [
                                            @"def\vehicle\truck\{{TRUCKINTERNALNAME}}\accessory\{{Truck.Hookup}}\",
                                        ]
                                    },

                                    new ProcessTruckCabinVariantsValues()
                                    {
                                        BuildActions =
                                        [
                                            new ProcessAddonSlotPatternValues()
                                            {
                                                // The innermost level, run for each slot pattern
                                                // inside each cabin variant, internal name and
                                                // windscreen type. It copies and then fills one
                                                // .sii, in that order, because UpdateTextVariables
                                                // works on the copy.
                                                BuildActions =
                                                [
                                                    new CopyFile()
                                                    {
                                                        // A single template decals.sii from the truck's
                                                        // folder is the source for every combination.
                                                        Paths =
                                                        [
                                                            new()
                                                            {
                                                                // The target name joins InternalName with the cabin,
                                                                // slot pattern and windscreen placeholders, so each
                                                                // combination gets its own file instead of
                                                                // overwriting one. UpdateTextVariables then fills
                                                                // the copied text from the variables for that
                                                                // combination.
                                                                From = @"{{Truck}}\decals.sii",
                                                                To = @"def\vehicle\truck\{{TRUCKINTERNALNAME}}\accessory\{{Truck.Hookup}}\{{InternalName}}{{CABINVARIANTSUFFIX}}{{ADDONSLOTPATTERN}}{{WINDSCREENTYPE}}.sii",
                                                            },
                                                        ]
                                                    },

                                                    new UpdateTextVariables()
                                                    {
                                                        Paths =
                                                        [
                                                            @"def\vehicle\truck\{{TRUCKINTERNALNAME}}\accessory\{{Truck.Hookup}}\{{InternalName}}{{CABINVARIANTSUFFIX}}{{ADDONSLOTPATTERN}}{{WINDSCREENTYPE}}.sii",
                                                        ]
                                                    }
                                                ],
                                            },
                                        ],
                                    },
                                ]
                            }
                        ]
                    }
                ],

                InfoTab =
                [
                    
                    new LinkBox()
                    {
                        // The Info tab carries one link box. This only affects what is shown to
                        // the user, not the build.
                        Group = "Info",
                        Title = "Tutorial videos",
                        Links =
                        [
                            new()
                            {
                                // Text is the caption shown in the link list, and Uri is the
                                // address opened when it is chosen.
                                Text = "Video: How to have your own Truck windscreen and truck window designs - by Morgan",
                                Uri = "https://www.youtube.com/watch?v=iPJs66tpFUU",
                            },
                        ],
                    },
                ],
            };

            // Returns the base template. Game-specific callers complete it before use.
            return instance;
        }

        /// <summary>
        /// Makes a new template from this one. Variables go through their own Duplicate, so edits
        /// to the copy's variable values stay separate, while MS2LibraryVersion is read fresh from
        /// VersionUtils rather than taken from this instance.
        /// </summary>
        public override Template Duplicate()
        {
            // BuildActions and InfoTab are assigned as they are rather than duplicated, so the
            // copy refers to the same collections as this instance.
            return new TruckWindscreenDecal()
            {
                BuildActions = BuildActions,
                MS2LibraryVersion = VersionUtils.GetMs2LibVersion(),
                TemplateBaseFolder = TemplateBaseFolder,
                TemplateDescription = TemplateDescription,
                TemplateGroup = TemplateGroup,
                TemplateImage = TemplateImage,
                TemplateName = TemplateName,
                Variables = this.Variables.Duplicate(),
                TemplateDisplayPattern = TemplateDisplayPattern,
                InfoTab = InfoTab
            };
        }
    }
}
