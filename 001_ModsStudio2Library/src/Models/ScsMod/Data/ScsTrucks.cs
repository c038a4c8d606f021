/*
 * Supplies a fixed catalogue of stock trucks as in-code data. One static method builds every
 * ScsVehicleVariable with object initializers, appends each to a new list and returns that list,
 * without reading files, caching results or touching shared state. Each entry holds display
 * strings, a main image path, a vehicle category, a game value, a single default sound option and
 * a set of cab variants. Every entry from the fifth onward also carries a list of accessory parts,
 * each with a group, a display text, a key, a preview path and a description. The method takes no
 * arguments and needs no call order, and every call rebuilds the whole catalogue.
 */
using System.Collections.Generic;

using ModsStudio2Library.Models.ScsMod.Variables;

namespace ModsStudio2Library.Models.ScsMod.Data;

public static partial class ScsTrucks {
    /// <summary>
    /// Gets its result purely by construction: the list, each entry, each variant and each ListItem
    /// are created inside this call. Two calls therefore never share list, entry, variant or item
    /// objects, and a caller may sort, filter or edit what it gets without affecting the next call.
    /// The image values are path strings only, and nothing here checks that a file exists. The
    /// result holds sixteen entries in the order of the Add calls below: the four OldTrucks entries
    /// first, then twelve NewTrucks entries. Any list shown from it keeps that order unless the
    /// caller sorts it.
    /// </summary>
    public static List<ScsVehicleVariable> DefaultAtsTrucks() {
        // Begins empty and grows only through the Add calls that follow, in the order written.
        // Nothing checks for repeats, so a new entry given an InternalName already used in this
        // method would put two entries with that name in the result, and a lookup by that name
        // elsewhere would see both.
        List<ScsVehicleVariable> vehicleSdkList = [];
        // First of four entries marked OldTrucks. None of the four sets AccessoryItems, so for
        // them that property keeps whatever default the ScsVehicleVariable type supplies.
        // VehicleName holds two parts joined by a single '|', the make before it and the model
        // after it, and every entry in this method keeps exactly one '|' in that string.
        // VehicleImage repeats the path of this entry's third variant. In all sixteen entries the
        // main image is the image of one of the entry's own variants, so a changed variant picture
        // may need the same change here.
        vehicleSdkList.Add(new ScsVehicleVariable {
            InternalName = "kenworth.t680",
            VehicleName = "Kenworth|T680",
            VehicleAuthor = "SCS Software",
            VehicleImage =
                @"Data\ModData\SCS\Vehicles\Images\TruckCabs\SCSKenT680\680_hi.jpg",
            VehicleType = ScsVehicleType.OldTrucks,
            Game = ScsGame.ATS,
            XmlDefinitionAuthor = "Weldetro",
            SoundItems = [new ListItem {
                // Every entry offers exactly one sound option built from these same three strings:
                // Group matches the entry's VehicleAuthor text, Text is the display label and
                // Value is the key 'sound'. Unlike the accessory items further down, sound items
                // set no Image and no Description, so anything that shows them gets whatever
                // defaults ListItem has for those two properties.
                Group = "SCS Software", Text = "Default sound", Value = "sound"
            }],
            VehicleVariants = [new Variant {
                    // OldTrucks variants are keyed by the prefixes duty, standard and exclusive.
                    // Each variant InternalName is the prefix, a dot, the entry's own
                    // InternalName, a dot and 'cabin', so the first variant here is 'duty' joined
                    // to this entry's InternalName and then '.cabin'. All sixteen entries follow
                    // this rule, and only the prefix set changes between them, so a renamed entry
                    // InternalName has to be repeated inside each of its variant keys. Name is
                    // free display text and does not have to echo the prefix; here the three names
                    // describe cab styles instead.
                    InternalName = "duty.kenworth.t680.cabin",
                    Name = "Duty Day Cabin",
                    Image =
                        @"Data\ModData\SCS\Vehicles\Images\TruckCabs\SCSKenT680\680_dc.jpg"
                },
                new Variant {
                    InternalName = "standard.kenworth.t680.cabin",
                    Name = "Mid Roof Sleeper",
                    Image =
                        @"Data\ModData\SCS\Vehicles\Images\TruckCabs\SCSKenT680\680_mid.jpg"
                },
                new Variant {
                    InternalName = "exclusive.kenworth.t680.cabin",
                    Name = "Hi Rise Sleeper",
                    Image =
                        @"Data\ModData\SCS\Vehicles\Images\TruckCabs\SCSKenT680\680_hi.jpg"
                }
            ]
        });
        // Second OldTrucks entry. It sets the same nine properties in the same order as the first
        // and sets no AccessoryItems. Its main image equals the picture of the variant keyed
        // 'exclusive', as in the first entry. Because both entries use the same three variant
        // prefixes, the matching variant of another OldTrucks entry is found by keeping the prefix
        // and 'cabin' and swapping the middle segment for that entry's InternalName.
        vehicleSdkList.Add(new ScsVehicleVariable {
            InternalName = "peterbilt.389",
            VehicleName = "Peterbilt|389",
            VehicleAuthor = "SCS Software",
            VehicleImage =
                @"Data\ModData\SCS\Vehicles\Images\TruckCabs\SCSPet389\389_ultra.jpg",
            VehicleType = ScsVehicleType.OldTrucks,
            Game = ScsGame.ATS,
            XmlDefinitionAuthor = "Weldetro",
            SoundItems = [new ListItem {
                // Each entry creates its own ListItem with new inside its own initializer. The
                // sound items of different entries are therefore separate objects even though
                // their strings are equal, and changing one entry's sound item in a returned list
                // leaves every other entry's sound item as it was.
                Group = "SCS Software", Text = "Default sound", Value = "sound"
            }],
            VehicleVariants = [new Variant {
                    // Same three prefixes as the first entry, but the display names differ per
                    // entry: here a day cab, a low roof sleeper and an ultra cab sleeper, while
                    // the first entry named its equivalents differently. Name says nothing
                    // reliable about which prefix a variant has, so code matching variants between
                    // entries has to compare the prefix inside InternalName, not Name.
                    InternalName = "duty.peterbilt.389.cabin",
                    Name = "Day Cab",
                    Image =
                        @"Data\ModData\SCS\Vehicles\Images\TruckCabs\SCSPet389\389_dc.jpg"
                },
                new Variant {
                    InternalName = "standard.peterbilt.389.cabin",
                    Name = "Low Roof Sleeper",
                    Image =
                        @"Data\ModData\SCS\Vehicles\Images\TruckCabs\SCSPet389\389_low.jpg"
                },
                new Variant {
                    InternalName = "exclusive.peterbilt.389.cabin",
                    Name = "Ultra Cab Sleeper",
                    Image =
                        @"Data\ModData\SCS\Vehicles\Images\TruckCabs\SCSPet389\389_ultra.jpg"
                }
            ]
        });
        // Third OldTrucks entry. All image strings in this method are verbatim literals, where the
        // leading @ keeps each backslash as a plain character of the Windows-style path. In a
        // regular literal, a backslash followed by a letter would be read as an escape sequence or
        // rejected, so removing the @ would change or break these paths. Game and VehicleType are
        // enum members rather than strings, so they compare by value, not by text.
        vehicleSdkList.Add(new ScsVehicleVariable {
            InternalName = "peterbilt.579",
            VehicleName = "Peterbilt|579",
            VehicleAuthor = "SCS Software",
            VehicleImage =
                @"Data\ModData\SCS\Vehicles\Images\TruckCabs\SCSPet579\579_hi.jpg",
            VehicleType = ScsVehicleType.OldTrucks,
            Game = ScsGame.ATS,
            XmlDefinitionAuthor = "Weldetro",
            SoundItems = [new ListItem {
                // The key 'sound' is the same in every entry, so it identifies the option only
                // within one entry's SoundItems. Across the catalogue it is not unique, and any
                // lookup by this Value has to start from a particular entry.
                Group = "SCS Software", Text = "Default sound", Value = "sound"
            }],
            VehicleVariants = [new Variant {
                    // Image file names are not derived from variant keys. Here the duty variant
                    // points to a file ending '_dc', the standard one to a file ending '_standup'
                    // and the exclusive one to a file ending '_hi', which is also this entry's
                    // main image. Each path has to be written out exactly as the file is named
                    // rather than built from the prefix.
                    InternalName = "duty.peterbilt.579.cabin",
                    Name = "Duty Cab",
                    Image =
                        @"Data\ModData\SCS\Vehicles\Images\TruckCabs\SCSPet579\579_dc.jpg"
                },
                new Variant {
                    InternalName = "standard.peterbilt.579.cabin",
                    Name = "Stand Up Sleeper",
                    Image =
                        @"Data\ModData\SCS\Vehicles\Images\TruckCabs\SCSPet579\579_standup.jpg"
                },
                new Variant {
                    InternalName = "exclusive.peterbilt.579.cabin",
                    Name = "Hi Rise Sleeper",
                    Image =
                        @"Data\ModData\SCS\Vehicles\Images\TruckCabs\SCSPet579\579_hi.jpg"
                }
            ]
        });
        // Last OldTrucks entry. The model part of VehicleName carries a year, which sets it apart
        // from a later NewTrucks entry of the same line. Both entries take their pictures from the
        // same image folder, so the folder alone does not tell which entry a file belongs to; only
        // the file name does.
        vehicleSdkList.Add(new ScsVehicleVariable {
            InternalName = "volvo.vnl",
            VehicleName = "Volvo|VNL 2014",
            VehicleAuthor = "SCS Software",
            VehicleImage =
                @"Data\ModData\SCS\Vehicles\Images\TruckCabs\SCSVolVNL\vnl_780.jpg",
            VehicleType = ScsVehicleType.OldTrucks,
            Game = ScsGame.ATS,
            XmlDefinitionAuthor = "Weldetro",
            SoundItems = [new ListItem {
                Group = "SCS Software", Text = "Default sound", Value = "sound"
            }],
            VehicleVariants = [new Variant {
                    // Display names here are bare numbers, so Name does not describe the cab
                    // layout by itself, while the prefixes stay duty, standard and exclusive as in
                    // the other three OldTrucks entries. Each file name ends in the same number as
                    // its variant's Name: the variant named '730' points to a file ending
                    // '_730.jpg', and the one named '780' supplies the entry's main image.
                    InternalName = "duty.volvo.vnl.cabin",
                    Name = "300",
                    Image =
                        @"Data\ModData\SCS\Vehicles\Images\TruckCabs\SCSVolVNL\vnl_300.jpg"
                },
                new Variant {
                    InternalName = "standard.volvo.vnl.cabin",
                    Name = "730",
                    Image =
                        @"Data\ModData\SCS\Vehicles\Images\TruckCabs\SCSVolVNL\vnl_730.jpg"
                },
                new Variant {
                    InternalName = "exclusive.volvo.vnl.cabin",
                    Name = "780",
                    Image =
                        @"Data\ModData\SCS\Vehicles\Images\TruckCabs\SCSVolVNL\vnl_780.jpg"
                }
            ]
        });
        // First NewTrucks entry and the first that fills AccessoryItems. From here on each
        // accessory is a ListItem whose Group names the part family, Text the option label, Value
        // the part key and Image a preview picture. Each Description starts with the same
        // screenshot hint. Unlike the OldTrucks entries, its four variants are keyed by cab size,
        // and the main image is that of the variant keyed s72_rr.
        vehicleSdkList.Add(new ScsVehicleVariable {
            InternalName = "freightliner.cascadia2019",
            VehicleName = "Freightliner|Cascadia 2019",
            VehicleAuthor = "SCS Software",
            VehicleImage =
                @"Data\ModData\SCS\Vehicles\Images\TruckCabs\SCSFLCascadia\cas_72rr.jpg",
            VehicleType = ScsVehicleType.NewTrucks,
            Game = ScsGame.ATS,
            XmlDefinitionAuthor = "Weldetro and cydara",
            SoundItems = [new ListItem {
                // NewTrucks entries keep the same single sound option as the OldTrucks ones, so in
                // this data the sound choice does not depend on VehicleType.
                Group = "SCS Software", Text = "Default sound", Value = "sound"
            }],
            VehicleVariants = [new Variant {
                    // Four prefixes: day, s48, s72_xt and s72_rr. The underscore belongs to the
                    // prefix, so splitting a variant InternalName on '.' yields the prefix as its
                    // first piece, for example 's72_xt', then the pieces of the entry's
                    // InternalName, then 'cabin'. Splitting on '_' would instead cut these two
                    // prefixes in half. The Name strings repeat the cab size and the XT or RR tag
                    // in readable form.
                    InternalName = "day.freightliner.cascadia2019.cabin",
                    Name = "Day Cab",
                    Image =
                        @"Data\ModData\SCS\Vehicles\Images\TruckCabs\SCSFLCascadia\cas_dc.jpg"
                },
                new Variant {
                    InternalName = "s48.freightliner.cascadia2019.cabin",
                    Name = "48 Sleeper",
                    Image =
                        @"Data\ModData\SCS\Vehicles\Images\TruckCabs\SCSFLCascadia\cas_48.jpg"
                },
                new Variant {
                    InternalName = "s72_xt.freightliner.cascadia2019.cabin",
                    Name = "72 Sleeper XT",
                    Image =
                        @"Data\ModData\SCS\Vehicles\Images\TruckCabs\SCSFLCascadia\cas_72xt.jpg"
                },
                new Variant {
                    InternalName = "s72_rr.freightliner.cascadia2019.cabin",
                    Name = "72 Sleeper RR",
                    Image =
                        @"Data\ModData\SCS\Vehicles\Images\TruckCabs\SCSFLCascadia\cas_72rr.jpg"
                }
            ],
            AccessoryItems = [
                new ListItem {
                    // Value strings have the form part-dot-option, and for most items the preview
                    // file name is the Value plus '.jpg', as with 'bumper.aero_pt' here. Sideskirt
                    // items come in sets keyed by chassis length and size: the number in the Value
                    // reappears in Group, and the suffix selects Text. The suffixes are _pt_a for
                    // aero paint, _pt for paint, _eal for the aluminium tank and _e for the chrome
                    // tank. So 'sideskirt.mid220_eal' sits in Group 'Sideskirt Mid 220 Chassis'
                    // with Text 'Aluminium Tank'. The short 160 set lacks the aero paint option,
                    // and the short 120 set offers only the two tank options.
                    Group = "Bumper",
                    Text = "Aero Paint",
                    Value = "bumper.aero_pt",
                    Image =
                        @"\Data\ModData\SCS\Vehicles\Images\Trucks\ATS\FLcascadia\bumper.aero_pt.jpg",
                    Description = "See screenshot for location."
                },

                new ListItem {
                    Group = "Bumper",
                    Text = "Aero Paint 2020",
                    Value = "bumper.aero_pt20",
                    Image =
                        @"\Data\ModData\SCS\Vehicles\Images\Trucks\ATS\FLcascadia\bumper.aero_pt20.jpg",
                    Description = "See screenshot for location."
                },
                new ListItem {
                    Group = "Bumper",
                    Text = "Aero fog",
                    Value = "bumper.fog_aero_pt",
                    Image =
                        @"\Data\ModData\SCS\Vehicles\Images\Trucks\ATS\FLcascadia\bumper.fog_aero_pt.jpg",
                    Description = "See screenshot for location.",
                },

                new ListItem {
                    Group = "Bumper",
                    Text = "Aero fog 2020",
                    Value = "bumper.fog_a_pt20",
                    Image =
                        @"\Data\ModData\SCS\Vehicles\Images\Trucks\ATS\FLcascadia\bumper.fog_a_pt20.jpg",
                    Description = "See screenshot for location."
                },

                new ListItem {
                    Group = "Bumper",
                    Text = "Standard Paint Fog Lights",
                    Value = "bumper.fog_std_pt",
                    Image =
                        @"\Data\ModData\SCS\Vehicles\Images\Trucks\ATS\FLcascadia\bumper.fog_std_pt.jpg",
                    Description = "See screenshot for location."
                },

                new ListItem {
                    Group = "Bumper",
                    Text = "Standard Paint",
                    Value = "bumper.std_pt",
                    Image =
                        @"\Data\ModData\SCS\Vehicles\Images\Trucks\ATS\FLcascadia\bumper.std_pt.jpg",
                    Description = "See screenshot for location."
                },

                new ListItem {
                    Group = "Corner Deflectors",
                    Text = "Aero (All Cabs)",
                    Value = "cor_def.aero",
                    Image =
                        @"\Data\ModData\SCS\Vehicles\Images\Trucks\ATS\FLcascadia\cor_def.aero.jpg",
                    Description = "See screenshot for location.",
                },

                new ListItem {
                    Group = "Cabin Deflectors",
                    Text = "Aero (Day Cab)",
                    Value = "cabdefl.day_aero",
                    Image =
                        @"\Data\ModData\SCS\Vehicles\Images\Trucks\ATS\FLcascadia\cabdefl.day_aero.jpg",
                    Description = "See screenshot for location."
                },

                new ListItem {
                    Group = "Cabin Deflectors",
                    Text = "Standard (Day Cab)",
                    Value = "cabdefl.day_std",
                    Image =
                        @"\Data\ModData\SCS\Vehicles\Images\Trucks\ATS\FLcascadia\cabdefl.day_std.jpg",
                    Description = "See screenshot for location."
                },

                new ListItem {
                    Group = "Cabin Deflectors",
                    Text = "Aero (S48 Cab)",
                    Value = "cabdefl.s48_aero",
                    Image =
                        @"\Data\ModData\SCS\Vehicles\Images\Trucks\ATS\FLcascadia\cabdefl.s48_aero.jpg",
                    Description = "See screenshot for location."
                },

                new ListItem {
                    Group = "Cabin Deflectors",
                    Text = "Standard (S48 Cab)",
                    Value = "cabdefl.s48_std",
                    Image =
                        @"\Data\ModData\SCS\Vehicles\Images\Trucks\ATS\FLcascadia\cabdefl.s48_std.jpg",
                    Description = "See screenshot for location."
                },

                new ListItem {
                    Group = "Cabin Deflectors",
                    Text = "Aero (S72 RR Cab)",
                    Value = "cabdefl.s72_rr_a",
                    Image =
                        @"\Data\ModData\SCS\Vehicles\Images\Trucks\ATS\FLcascadia\cabdefl.s72_rr_a.jpg",
                    Description = "See screenshot for location."
                },
                new ListItem {
                    Group = "Cabin Deflectors",
                    Text = "Aero X (S72 RR Cab)",
                    Value = "cabdefl.s72_rr_ax",
                    Image =
                        @"\Data\ModData\SCS\Vehicles\Images\Trucks\ATS\FLcascadia\cabdefl.s72_rr_ax.jpg",
                    Description = "See screenshot for location."
                },
                new ListItem {
                    Group = "Cabin Deflectors",
                    Text = "Aero (S72 XT Cab)",
                    Value = "cabdefl.s72_xt_a",
                    Image =
                        @"\Data\ModData\SCS\Vehicles\Images\Trucks\ATS\FLcascadia\cabdefl.s72_xt_a.jpg",
                    Description = "See screenshot for location."
                },
                new ListItem {
                    Group = "Cabin Deflectors",
                    Text = "Aero X (S72 XT Cab)",
                    Value = "cabdefl.s72_xt_ax",
                    Image =
                        @"\Data\ModData\SCS\Vehicles\Images\Trucks\ATS\FLcascadia\cabdefl.s72_xt_ax.jpg",
                    Description = "See screenshot for location."
                },
                new ListItem {
                    Group = "Sideskirt 200 Chassis",
                    Text = "Aero paint",
                    Value = "sideskirt.lng200_pt_a",
                    Image =
                        @"\Data\ModData\SCS\Vehicles\Images\Trucks\ATS\FLcascadia\sideskirt.lng200_pt_a.jpg",
                    Description = "See screenshot for location.",
                },
                new ListItem {
                    Group = "Sideskirt 200 Chassis",
                    Text = "Paint",
                    Value = "sideskirt.lng200_pt",
                    Image =
                        @"\Data\ModData\SCS\Vehicles\Images\Trucks\ATS\FLcascadia\sideskirt.lng200_pt.jpg",
                    Description = "See screenshot for location.",
                },
                new ListItem {
                    Group = "Sideskirt 200 Chassis",
                    Text = "Aluminium Tank",
                    Value = "sideskirt.lng200_eal",
                    Image =
                        @"\Data\ModData\SCS\Vehicles\Images\Trucks\ATS\FLcascadia\sideskirt.lng200_eal.jpg",
                    Description = "See screenshot for location."
                },
                new ListItem {
                    Group = "Sideskirt 200 Chassis",
                    Text = "Chrome Tank",
                    Value = "sideskirt.lng200_e",
                    Image =
                        @"\Data\ModData\SCS\Vehicles\Images\Trucks\ATS\FLcascadia\sideskirt.lng200_e.jpg",
                    Description = "See screenshot for location."
                },
                new ListItem {
                    Group = "Sideskirt 240 Chassis",
                    Text = "Aero Paint",
                    Value = "sideskirt.lng240_pt_a",
                    Image =
                        @"\Data\ModData\SCS\Vehicles\Images\Trucks\ATS\FLcascadia\sideskirt.lng240_pt_a.jpg",
                    Description = "See screenshot for location.",
                },
                new ListItem {
                    Group = "Sideskirt 240 Chassis",
                    Text = "Paint",
                    Value = "sideskirt.lng240_pt",
                    Image =
                        @"\Data\ModData\SCS\Vehicles\Images\Trucks\ATS\FLcascadia\sideskirt.lng240_pt.jpg",
                    Description = "See screenshot for location.",
                },
                new ListItem {
                    Group = "Sideskirt 240 Chassis",
                    Text = "Aluminium Tank",
                    Value = "sideskirt.lng240_eal",
                    Image =
                        @"\Data\ModData\SCS\Vehicles\Images\Trucks\ATS\FLcascadia\sideskirt.lng240_eal.jpg",
                    Description = "See screenshot for location."
                },
                new ListItem {
                    Group = "Sideskirt 240 Chassis",
                    Text = "Chrome Tank",
                    Value = "sideskirt.lng240_e",
                    Image =
                        @"\Data\ModData\SCS\Vehicles\Images\Trucks\ATS\FLcascadia\sideskirt.lng240_e.jpg",
                    Description = "See screenshot for location."
                },
                new ListItem {
                    Group = "Sideskirt Mid 200 Chassis",
                    Text = "Aero Paint",
                    Value = "sideskirt.mid200_pt_a",
                    Image =
                        @"\Data\ModData\SCS\Vehicles\Images\Trucks\ATS\FLcascadia\sideskirt.mid200_pt_a.jpg",
                    Description = "See screenshot for location.",
                },
                new ListItem {
                    Group = "Sideskirt Mid 200 Chassis",
                    Text = "Paint",
                    Value = "sideskirt.mid200_pt",
                    Image =
                        @"\Data\ModData\SCS\Vehicles\Images\Trucks\ATS\FLcascadia\sideskirt.mid200_pt.jpg",
                    Description = "See screenshot for location.",
                },
                new ListItem {
                    Group = "Sideskirt Mid 200 Chassis",
                    Text = "Aluminium Tank",
                    Value = "sideskirt.mid200_eal",
                    Image =
                        @"\Data\ModData\SCS\Vehicles\Images\Trucks\ATS\FLcascadia\sideskirt.mid200_eal.jpg",
                    Description = "See screenshot for location."
                },
                new ListItem {
                    Group = "Sideskirt Mid 200 Chassis",
                    Text = "Chrome Tank",
                    Value = "sideskirt.mid200_e",
                    Image =
                        @"\Data\ModData\SCS\Vehicles\Images\Trucks\ATS\FLcascadia\sideskirt.mid200_e.jpg",
                    Description = "See screenshot for location."
                },
                new ListItem {
                    Group = "Sideskirt Mid 220 Chassis",
                    Text = "Aero Paint",
                    Value = "sideskirt.mid220_pt_a",
                    Image =
                        @"\Data\ModData\SCS\Vehicles\Images\Trucks\ATS\FLcascadia\sideskirt.mid220_pt_a.jpg",
                    Description = "See screenshot for location.",
                },
                new ListItem {
                    Group = "Sideskirt Mid 220 Chassis",
                    Text = "Paint",
                    Value = "sideskirt.mid220_pt",
                    Image =
                        @"\Data\ModData\SCS\Vehicles\Images\Trucks\ATS\FLcascadia\sideskirt.mid220_pt.jpg",
                    Description = "See screenshot for location.",
                },
                new ListItem {
                    Group = "Sideskirt Mid 220 Chassis",
                    Text = "Aluminium Tank",
                    Value = "sideskirt.mid220_eal",
                    Image =
                        @"\Data\ModData\SCS\Vehicles\Images\Trucks\ATS\FLcascadia\sideskirt.mid220_eal.jpg",
                    Description = "See screenshot for location."
                },
                new ListItem {
                    Group = "Sideskirt Mid 220 Chassis",
                    Text = "Chrome Tank",
                    Value = "sideskirt.mid220_e",
                    Image =
                        @"\Data\ModData\SCS\Vehicles\Images\Trucks\ATS\FLcascadia\sideskirt.mid220_e.jpg",
                    Description = "See screenshot for location."
                },
                new ListItem {
                    Group = "Sideskirt Short 160 Chassis",
                    Text = "Paint",
                    Value = "sideskirt.shr160_pt",
                    Image =
                        @"\Data\ModData\SCS\Vehicles\Images\Trucks\ATS\FLcascadia\sideskirt.shr160_pt.jpg",
                    Description = "See screenshot for location.",
                },
                new ListItem {
                    Group = "Sideskirt Short 160 Chassis",
                    Text = "Aluminium Tank",
                    Value = "sideskirt.shr160_eal",
                    Image =
                        @"\Data\ModData\SCS\Vehicles\Images\Trucks\ATS\FLcascadia\sideskirt.shr160_eal.jpg",
                    Description = "See screenshot for location."
                },
                new ListItem {
                    Group = "Sideskirt Short 160 Chassis",
                    Text = "Chrome Tank",
                    Value = "sideskirt.shr160_e",
                    Image =
                        @"\Data\ModData\SCS\Vehicles\Images\Trucks\ATS\FLcascadia\sideskirt.shr160_e.jpg",
                    Description = "See screenshot for location."
                },
                new ListItem {
                    Group = "Sideskirt Short 120 Chassis",
                    Text = "Aluminium Tank",
                    Value = "sideskirt.shr120_eal",
                    Image =
                        @"\Data\ModData\SCS\Vehicles\Images\Trucks\ATS\FLcascadia\sideskirt.shr120_eal.jpg",
                    Description = "See screenshot for location."
                },
                new ListItem {
                    Group = "Sideskirt Short 120 Chassis",
                    Text = "Chrome Tank",
                    Value = "sideskirt.shr120_e",
                    Image =
                        @"\Data\ModData\SCS\Vehicles\Images\Trucks\ATS\FLcascadia\sideskirt.shr120_e.jpg",
                    Description = "See screenshot for location."
                },
                new ListItem {
                    Group = "Sunshield",
                    Text = "Standard Sunshield",
                    Value = "sunshield.stock",
                    Image =
                        @"\Data\ModData\SCS\Vehicles\Images\Trucks\ATS\FLcascadia\sunshield.stock.jpg",
                    Description = "See screenshot for location."
                }
            ]
        });
        // Second NewTrucks entry; its InternalName differs from the previous entry only in the
        // year, and it has its own image folders. Its eight cabin deflector keys repeat those of
        // the previous entry, and some carry a different Text: 'cabdefl.s48_std' is labelled
        // standard in the previous entry and 'Aero II' here. Each entry owns its own
        // AccessoryItems list, so a Value only has meaning together with the entry it belongs to.
        vehicleSdkList.Add(new ScsVehicleVariable {
            InternalName = "freightliner.cascadia2024",
            VehicleName = "Freightliner|Cascadia 2024",
            VehicleAuthor = "SCS Software",
            VehicleImage =
                @"Data\ModData\SCS\Vehicles\Images\TruckCabs\SCSFLCascadia2024\cas_72rr.jpg",
            VehicleType = ScsVehicleType.NewTrucks,
            Game = ScsGame.ATS,
            XmlDefinitionAuthor = "Caldabex",
            SoundItems = [new ListItem {
                Group = "SCS Software", Text = "Default sound", Value = "sound"
            }],
            VehicleVariants = [new Variant {
                    // Same four prefixes and Name strings as the previous entry; only the middle
                    // segment of each key changes, so the two variant sets never collide. The day
                    // cab here is 'day' joined to this entry's InternalName and '.cabin'. Pictures
                    // live in this entry's own folder, so the two generations keep separate files
                    // even where the file names are identical.
                    InternalName = "day.freightliner.cascadia2024.cabin",
                    Name = "Day Cab",
                    Image =
                        @"Data\ModData\SCS\Vehicles\Images\TruckCabs\SCSFLCascadia2024\cas_dc.jpg"
                },
                new Variant {
                    InternalName = "s48.freightliner.cascadia2024.cabin",
                    Name = "48 Sleeper",
                    Image =
                        @"Data\ModData\SCS\Vehicles\Images\TruckCabs\SCSFLCascadia2024\cas_48.jpg"
                },
                new Variant {
                    InternalName = "s72_xt.freightliner.cascadia2024.cabin",
                    Name = "72 Sleeper XT",
                    Image =
                        @"Data\ModData\SCS\Vehicles\Images\TruckCabs\SCSFLCascadia2024\cas_72xt.jpg"
                },
                new Variant {
                    InternalName = "s72_rr.freightliner.cascadia2024.cabin",
                    Name = "72 Sleeper RR",
                    Image =
                        @"Data\ModData\SCS\Vehicles\Images\TruckCabs\SCSFLCascadia2024\cas_72rr.jpg"
                }
            ],
            AccessoryItems = [
                new ListItem {
                    // Accessory Image paths begin with a backslash, while main and variant image
                    // paths in this method begin directly with the folder name; a new accessory
                    // should keep the leading backslash to match its neighbours. Compared with the
                    // previous entry, the sideskirt choices shrink to one aero painted option per
                    // long or mid size, plus short tank and paint options. Side deflector groups
                    // are added with the cab named in the Group text, such as 'Side Deflectors
                    // (S48 Cab)', which puts each cab's deflectors in a separate group.
                    Group = "Bumper",
                    Text = "Paint",
                    Value = "bumper.paint",
                    Image =
                        @"\Data\ModData\SCS\Vehicles\Images\Trucks\ATS\FLcascadia2024\bumper.paint.jpg",
                    Description = "See screenshot for location."
                },
                new ListItem {
                    Group = "Cabin Deflectors",
                    Text = "Aero (Day Cab)",
                    Value = "cabdefl.day_aero",
                    Image =
                        @"\Data\ModData\SCS\Vehicles\Images\Trucks\ATS\FLcascadia2024\cabdefl.day_aero.jpg",
                    Description = "See screenshot for location.",
                },
                new ListItem {
                    Group = "Cabin Deflectors",
                    Text = "Standard (Day Cab)",
                    Value = "cabdefl.day_std",
                    Image =
                        @"\Data\ModData\SCS\Vehicles\Images\Trucks\ATS\FLcascadia2024\cabdefl.day_std.jpg",
                    Description = "See screenshot for location.",
                },
                new ListItem {
                    Group = "Cabin Deflectors",
                    Text = "Aero (S48 Cab)",
                    Value = "cabdefl.s48_aero",
                    Image =
                        @"\Data\ModData\SCS\Vehicles\Images\Trucks\ATS\FLcascadia2024\cabdefl.s48_aero.jpg",
                    Description = "See screenshot for location."
                },
                new ListItem {
                    Group = "Cabin Deflectors",
                    Text = "Aero II (S48 Cab)",
                    Value = "cabdefl.s48_std",
                    Image =
                        @"\Data\ModData\SCS\Vehicles\Images\Trucks\ATS\FLcascadia2024\cabdefl.s48_std.jpg",
                    Description = "See screenshot for location."
                },
                new ListItem {
                    Group = "Cabin Deflectors",
                    Text = "Aero (S72 RR Cab)",
                    Value = "cabdefl.s72_rr_a",
                    Image =
                        @"\Data\ModData\SCS\Vehicles\Images\Trucks\ATS\FLcascadia2024\cabdefl.s72_rr_a.jpg",
                    Description = "See screenshot for location.",
                },
                new ListItem {
                    Group = "Cabin Deflectors",
                    Text = "Aero X (S72 RR Cab)",
                    Value = "cabdefl.s72_rr_ax",
                    Image =
                        @"\Data\ModData\SCS\Vehicles\Images\Trucks\ATS\FLcascadia2024\cabdefl.s72_rr_ax.jpg",
                    Description = "See screenshot for location.",
                },
                new ListItem {
                    Group = "Cabin Deflectors",
                    Text = "Aero (S72 XT Cab)",
                    Value = "cabdefl.s72_xt_a",
                    Image =
                        @"\Data\ModData\SCS\Vehicles\Images\Trucks\ATS\FLcascadia2024\cabdefl.s72_xt_a.jpg",
                    Description = "See screenshot for location.",
                },
                new ListItem {
                    Group = "Cabin Deflectors",
                    Text = "Aero X (S72 XT Cab)",
                    Value = "cabdefl.s72_xt_ax",
                    Image =
                        @"\Data\ModData\SCS\Vehicles\Images\Trucks\ATS\FLcascadia2024\cabdefl.s72_xt_ax.jpg",
                    Description = "See screenshot for location.",
                },
                new ListItem {
                    Group = "Corner Deflectors",
                    Text = "Aero",
                    Value = "cor_def.aero",
                    Image =
                        @"\Data\ModData\SCS\Vehicles\Images\Trucks\ATS\FLcascadia2024\cor_def.aero.jpg",
                    Description = "See screenshot for location.",
                },
                new ListItem {
                    Group = "Hood",
                    Text = "Standard",
                    Value = "hood.stock",
                    Image =
                        @"\Data\ModData\SCS\Vehicles\Images\Trucks\ATS\FLcascadia2024\hood.stock.jpg",
                    Description = "See screenshot for location."
                },
                new ListItem {
                    Group = "Mudflaps",
                    Text = "FlowBelow",
                    Value = "mudflaps.aero_pnt",
                    Image =
                        @"\Data\ModData\SCS\Vehicles\Images\Trucks\ATS\FLcascadia2024\mudflaps.aero_pnt.jpg",
                    Description = "See screenshot for location."
                },
                new ListItem {
                    Group = "Sideskirt L 200 Chassis",
                    Text = "Aero Painted",
                    Value = "sideskirt.lng200_pt_a",
                    Image =
                        @"\Data\ModData\SCS\Vehicles\Images\Trucks\ATS\FLcascadia2024\sideskirt.lng200_pt_a.jpg",
                    Description = "See screenshot for location.",
                },
                new ListItem {
                    Group = "Sideskirt L 240 Chassis",
                    Text = "Aero Painted",
                    Value = "sideskirt.lng240_pt_a",
                    Image =
                        @"\Data\ModData\SCS\Vehicles\Images\Trucks\ATS\FLcascadia2024\sideskirt.lng200_pt_a.jpg",
                    Description = "See screenshot for location.",
                },
                new ListItem {
                    Group = "Sideskirt M 200 Chassis",
                    Text = "Aero Painted",
                    Value = "sideskirt.mid200_pt_a",
                    Image =
                        @"\Data\ModData\SCS\Vehicles\Images\Trucks\ATS\FLcascadia2024\sideskirt.mid200_pt_a.jpg",
                    Description = "See screenshot for location.",
                },
                new ListItem {
                    Group = "Sideskirt M 220 Chassis",
                    Text = "Aero Painted",
                    Value = "sideskirt.mid220_pt_a",
                    Image =
                        @"\Data\ModData\SCS\Vehicles\Images\Trucks\ATS\FLcascadia2024\sideskirt.mid200_pt_a.jpg",
                    Description = "See screenshot for location.",
                },
                new ListItem {
                    Group = "Sideskirt S 120 Chassis",
                    Text = "Aluminium Tank",
                    Value = "sideskirt.shr120_eal",
                    Image =
                        @"\Data\ModData\SCS\Vehicles\Images\Trucks\ATS\FLcascadia2024\sideskirt.shr120_eal.jpg",
                    Description = "See screenshot for location."
                },
                new ListItem {
                    Group = "Sideskirt S 120 Chassis",
                    Text = "Chrome Tank",
                    Value = "sideskirt.shr120_e",
                    Image =
                        @"\Data\ModData\SCS\Vehicles\Images\Trucks\ATS\FLcascadia2024\sideskirt.shr120_e.jpg",
                    Description = "See screenshot for location."
                },
                new ListItem {
                    Group = "Sideskirt S 160 Chassis",
                    Text = "Aluminium Tank",
                    Value = "sideskirt.shr160_eal",
                    Image =
                        @"\Data\ModData\SCS\Vehicles\Images\Trucks\ATS\FLcascadia2024\sideskirt.shr160_eal.jpg",
                    Description = "See screenshot for location."
                },
                new ListItem {
                    Group = "Sideskirt S 160 Chassis",
                    Text = "Chrome Tank",
                    Value = "sideskirt.shr160_e",
                    Image =
                        @"\Data\ModData\SCS\Vehicles\Images\Trucks\ATS\FLcascadia2024\sideskirt.shr160_e.jpg",
                    Description = "See screenshot for location."
                },
                new ListItem {
                    Group = "Sideskirt S 160 Chassis",
                    Text = "Paint",
                    Value = "sideskirt.shr160_pt",
                    Image =
                        @"\Data\ModData\SCS\Vehicles\Images\Trucks\ATS\FLcascadia2024\sideskirt.shr160_pt.jpg",
                    Description = "See screenshot for location."
                },
                new ListItem {
                    Group = "Side Deflectors (Day Cab)",
                    Text = "Aero",
                    Value = "s_deflector.day_aero",
                    Image =
                        @"\Data\ModData\SCS\Vehicles\Images\Trucks\ATS\FLcascadia2024\s_deflector.day_aero.jpg",
                    Description = "See screenshot for location."
                },
                new ListItem {
                    Group = "Side Deflectors (Day Cab)",
                    Text = "Aero II",
                    Value = "s_deflector.day_aero2",
                    Image =
                        @"\Data\ModData\SCS\Vehicles\Images\Trucks\ATS\FLcascadia2024\s_deflector.day_aero2.jpg",
                    Description = "See screenshot for location."
                },
                new ListItem {
                    Group = "Side Deflectors (S48 Cab)",
                    Text = "Aero",
                    Value = "s_deflector.s48_aero",
                    Image =
                        @"\Data\ModData\SCS\Vehicles\Images\Trucks\ATS\FLcascadia2024\s_deflector.s48_aero.jpg",
                    Description = "See screenshot for location."
                },
                new ListItem {
                    Group = "Side Deflectors (S72 Cab)",
                    Text = "Aero",
                    Value = "s_deflector.s72_a",
                    Image =
                        @"\Data\ModData\SCS\Vehicles\Images\Trucks\ATS\FLcascadia2024\s_deflector.s72_a.jpg",
                    Description = "See screenshot for location."
                },
                new ListItem {
                    Group = "Side Deflectors (S72 Cab)",
                    Text = "Aero X",
                    Value = "s_deflector.s72_ax",
                    Image =
                        @"\Data\ModData\SCS\Vehicles\Images\Trucks\ATS\FLcascadia2024\s_deflector.s72_ax.jpg",
                    Description = "See screenshot for location."
                }
            ]
        });
        // Third NewTrucks entry, with three variants and two accessories, each alone in its Group.
        // Its InternalName is copied into all three variant keys below. Changing it here means
        // changing those three strings as well, or the prefix-name-cabin rule no longer holds for
        // this entry.
        vehicleSdkList.Add(new ScsVehicleVariable {
            InternalName = "intnational.9900i",
            VehicleName = "International|Eagle 9900i",
            VehicleAuthor = "SCS Software",
            VehicleImage =
                @"Data\ModData\SCS\Vehicles\Images\TruckCabs\SCSIntEagle\72sleeper.jpg",
            VehicleType = ScsVehicleType.NewTrucks,
            Game = ScsGame.ATS,
            XmlDefinitionAuthor = "Weldetro and cydara",
            SoundItems = [new ListItem {
                Group = "SCS Software", Text = "Default sound", Value = "sound"
            }],
            VehicleVariants = [new Variant {
                    // Prefixes are day, s51 and s72, and each sleeper prefix carries the number
                    // shown in its Name, as '51 Sleeper' for s51. File names spell the cab out
                    // instead, such as 51sleeper.jpg, and the 72 sleeper picture doubles as the
                    // main image.
                    InternalName = "day.intnational.9900i.cabin",
                    Name = "Day Cab",
                    Image =
                        @"Data\ModData\SCS\Vehicles\Images\TruckCabs\SCSIntEagle\day.jpg"
                },
                new Variant {
                    InternalName = "s51.intnational.9900i.cabin",
                    Name = "51 Sleeper",
                    Image =
                        @"Data\ModData\SCS\Vehicles\Images\TruckCabs\SCSIntEagle\51sleeper.jpg"
                },
                new Variant {
                    InternalName = "s72.intnational.9900i.cabin",
                    Name = "72 Sleeper",
                    Image =
                        @"Data\ModData\SCS\Vehicles\Images\TruckCabs\SCSIntEagle\72sleeper.jpg"
                }
            ],
            AccessoryItems = [
                new ListItem {
                    // The key 'sunshield.standard' also appears in the two entries that follow,
                    // each time inside that entry's own list. Accessory keys are reused across
                    // trucks and are not unique in the catalogue, so a key found in one entry says
                    // nothing about whether another entry offers it.
                    Group = "Roof Deflector",
                    Text = "Daycab Roof Deflector",
                    Value = "cabdefl.day",
                    Image =
                        @"\Data\ModData\SCS\Vehicles\Images\Trucks\ATS\IntEagle\cabdefl.day.jpg",
                    Description = "See screenshot for location."
                },
                new ListItem {
                    Group = "Sun Shield",
                    Text = "Daycab Sunshield",
                    Value = "sunshield.standard",
                    Image =
                        @"\Data\ModData\SCS\Vehicles\Images\Trucks\ATS\IntEagle\sunshield.standard.jpg",
                    Description = "See screenshot for location."
                }
            ]
        });
        // Entry with three variants and three accessories. Its variant prefixes day, hirise and
        // skyrise describe roof height rather than sleeper length. The next entry uses the same
        // three, so the keys of the two entries differ only in their middle segment.
        vehicleSdkList.Add(new ScsVehicleVariable {
            InternalName = "intnational.lonestar",
            VehicleName = "International|Lonestar",
            VehicleAuthor = "SCS Software",
            VehicleImage =
                @"Data\ModData\SCS\Vehicles\Images\TruckCabs\SCSIntLoneStar\lone_sky.jpg",
            VehicleType = ScsVehicleType.NewTrucks,
            Game = ScsGame.ATS,
            XmlDefinitionAuthor = "Weldetro and cydara",
            SoundItems = [new ListItem {
                Group = "SCS Software", Text = "Default sound", Value = "sound"
            }],
            VehicleVariants = [new Variant {
                    // Prefixes day, hirise and skyrise map to the names Day Cab, High Rise Sleeper
                    // and Sky Rise Sleeper, while the files use shorter tags ending _dc, _high and
                    // _sky. The sky rise picture is reused as the main image.
                    InternalName = "day.intnational.lonestar.cabin",
                    Name = "Day Cab",
                    Image =
                        @"Data\ModData\SCS\Vehicles\Images\TruckCabs\SCSIntLoneStar\lone_dc.jpg"
                },
                new Variant {
                    InternalName = "hirise.intnational.lonestar.cabin",
                    Name = "High Rise Sleeper",
                    Image =
                        @"Data\ModData\SCS\Vehicles\Images\TruckCabs\SCSIntLoneStar\lone_high.jpg"
                },
                new Variant {
                    InternalName = "skyrise.intnational.lonestar.cabin",
                    Name = "Sky Rise Sleeper",
                    Image =
                        @"Data\ModData\SCS\Vehicles\Images\TruckCabs\SCSIntLoneStar\lone_sky.jpg"
                }
            ],
            AccessoryItems = [
                new ListItem {
                    // Members are written Value, Text, Group here instead of the Group, Text,
                    // Value order used above. Each named member in an object initializer is set
                    // from its own expression, so the written order changes nothing about which
                    // string lands in which property. The two bumper options point to one shared
                    // preview file, so they show the same picture and only Value and Text tell
                    // them apart.
                    Value = "bumper.sensor",
                    Text = "Bumper Sensor",
                    Group = "Bumper",
                    Image =
                        @"\Data\ModData\SCS\Vehicles\Images\Trucks\ATS\IntLonestar\bumper.jpg",
                    Description = "See screenshot for location."
                },
                new ListItem {
                    Value = "bumper.standard",
                    Text = "Bumper Standard",
                    Group = "Bumper",
                    Image =
                        @"\Data\ModData\SCS\Vehicles\Images\Trucks\ATS\IntLonestar\bumper.jpg",
                    Description = "See screenshot for location."
                },
                new ListItem {
                    Value = "sunshield.standard",
                    Text = "Sunshield Standard",
                    Group = "Sun Shield",
                    Image =
                        @"\Data\ModData\SCS\Vehicles\Images\Trucks\ATS\IntLonestar\sunshield.standard.jpg",
                    Description = "See screenshot for location."
                }
            ]
        });
        // Entry whose variant prefixes match the previous entry exactly. Its eighteen accessories
        // fall under Bumpers, Cab Deflectors, Side Skirts, Mudflaps and Sunshield. In this list,
        // as in every accessory list of this method, items of one Group sit next to each other, so
        // a new item placed beside its group keeps that layout.
        vehicleSdkList.Add(new ScsVehicleVariable {
            InternalName = "intnational.lt",
            VehicleName = "International|LT",
            VehicleAuthor = "SCS Software",
            VehicleImage =
                @"Data\ModData\SCS\Vehicles\Images\TruckCabs\SCSIntLT\lt_sky.jpg",
            VehicleType = ScsVehicleType.NewTrucks,
            Game = ScsGame.ATS,
            XmlDefinitionAuthor = "Weldetro and cydara",
            SoundItems = [new ListItem {
                Group = "SCS Software", Text = "Default sound", Value = "sound"
            }],
            VehicleVariants = [new Variant {
                    InternalName = "day.intnational.lt.cabin",
                    Name = "Day Cab",
                    Image =
                        @"Data\ModData\SCS\Vehicles\Images\TruckCabs\SCSIntLT\lt_dc.jpg"
                },
                new Variant {
                    InternalName = "hirise.intnational.lt.cabin",
                    Name = "High Rise Sleeper",
                    Image =
                        @"Data\ModData\SCS\Vehicles\Images\TruckCabs\SCSIntLT\lt_high.jpg"
                },
                new Variant {
                    InternalName = "skyrise.intnational.lt.cabin",
                    Name = "Sky Rise Sleeper",
                    Image =
                        @"Data\ModData\SCS\Vehicles\Images\TruckCabs\SCSIntLT\lt_sky.jpg"
                }
            ],
            AccessoryItems = [
                new ListItem {
                    // Side skirt keys join a length (lng, mid or shr) with a finish tag: _fpn goes
                    // with a 'Duty Paint' label, _pn with 'Paint', and _pn_s13 with 'Paint' plus
                    // 'S13'. For example, 'sideskirt.mid_pn_s13' has Text 'Paint Mid S13'. The
                    // three S13 side skirt items point at the preview of their plain paint
                    // counterpart, and the second mudflap item reuses the first one's preview, so
                    // those options have no picture of their own. Each of the four bumper items
                    // has a distinct file.
                    Group = "Bumpers",
                    Text = "Painted Chromed",
                    Value = "bumper.lux",
                    Image =
                        @"\Data\ModData\SCS\Vehicles\Images\Trucks\ATS\IntLT\bumper.lux.jpg",
                    Description = "See screenshot for location."
                },
                new ListItem {
                    Group = "Bumpers",
                    Text = "Painted",
                    Value = "bumper.paint",
                    Image =
                        @"\Data\ModData\SCS\Vehicles\Images\Trucks\ATS\IntLT\bumper.paint.jpg",
                    Description = "See screenshot for location."
                },
                new ListItem {
                    Group = "Bumpers",
                    Text = "Painted S13",
                    Value = "bumper.paint_s13",
                    Image =
                        @"\Data\ModData\SCS\Vehicles\Images\Trucks\ATS\IntLT\bumper.paint_s13.jpg",
                    Description = "See screenshot for location."
                },
                new ListItem {
                    Group = "Bumpers",
                    Text = "Painted S13 Plastic",
                    Value = "bumper.paint_pl_s13",
                    Image =
                        @"\Data\ModData\SCS\Vehicles\Images\Trucks\ATS\IntLT\bumper.paint_pl_s13.jpg",
                    Description = "See screenshot for location."
                },
                new ListItem {
                    Group = "Cab Deflectors",
                    Text = "Hi Rise Extended",
                    Value = "cabdefl.hi_ext",
                    Image =
                        @"\Data\ModData\SCS\Vehicles\Images\Trucks\ATS\IntLT\cabdefl.hi_ext.jpg",
                    Description = "See screenshot for location."
                },
                new ListItem {
                    Group = "Cab Deflectors",
                    Text = "Hi Rise Standard",
                    Value = "cabdefl.hi_std",
                    Image =
                        @"\Data\ModData\SCS\Vehicles\Images\Trucks\ATS\IntLT\cabdefl.hi_std.jpg",
                    Description = "See screenshot for location."
                },
                new ListItem {
                    Group = "Side Skirts",
                    Text = "Duty Paint Long",
                    Value = "sideskirt.lng_fpn",
                    Image =
                        @"\Data\ModData\SCS\Vehicles\Images\Trucks\ATS\IntLT\sideskirt.lng_fpn.jpg",
                    Description = "See screenshot for location.",
                },
                new ListItem {
                    Group = "Side Skirts",
                    Text = "Paint Long",
                    Value = "sideskirt.lng_pn",
                    Image =
                        @"\Data\ModData\SCS\Vehicles\Images\Trucks\ATS\IntLT\sideskirt.lng_pn.jpg",
                    Description = "See screenshot for location.",
                },
                new ListItem {
                    Group = "Side Skirts",
                    Text = "Paint Long S13",
                    Value = "sideskirt.lng_pn_s13",
                    Image =
                        @"\Data\ModData\SCS\Vehicles\Images\Trucks\ATS\IntLT\sideskirt.lng_pn.jpg",
                    Description = "See screenshot for location.",
                },
                new ListItem {
                    Group = "Side Skirts",
                    Text = "Duty Paint Mid",
                    Value = "sideskirt.mid_fpn",
                    Image =
                        @"\Data\ModData\SCS\Vehicles\Images\Trucks\ATS\IntLT\sideskirt.mid_fpn.jpg",
                    Description = "See screenshot for location.",
                },
                new ListItem {
                    Group = "Side Skirts",
                    Text = "Paint Mid",
                    Value = "sideskirt.mid_pn",
                    Image =
                        @"\Data\ModData\SCS\Vehicles\Images\Trucks\ATS\IntLT\sideskirt.mid_pn.jpg",
                    Description = "See screenshot for location.",
                },
                new ListItem {
                    Group = "Side Skirts",
                    Text = "Paint Mid S13",
                    Value = "sideskirt.mid_pn_s13",
                    Image =
                        @"\Data\ModData\SCS\Vehicles\Images\Trucks\ATS\IntLT\sideskirt.mid_pn.jpg",
                    Description = "See screenshot for location.",
                },
                new ListItem {
                    Group = "Side Skirts",
                    Text = "Duty Paint Short",
                    Value = "sideskirt.shr_fpn",
                    Image =
                        @"\Data\ModData\SCS\Vehicles\Images\Trucks\ATS\IntLT\sideskirt.shr_fpn.jpg",
                    Description = "See screenshot for location.",
                },
                new ListItem {
                    Group = "Side Skirts",
                    Text = "Paint Short",
                    Value = "sideskirt.shr_pn",
                    Image =
                        @"\Data\ModData\SCS\Vehicles\Images\Trucks\ATS\IntLT\sideskirt.shr_pn.jpg",
                    Description = "See screenshot for location.",
                },
                new ListItem {
                    Group = "Side Skirts",
                    Text = "Paint Short S13",
                    Value = "sideskirt.shr_pn_s13",
                    Image =
                        @"\Data\ModData\SCS\Vehicles\Images\Trucks\ATS\IntLT\sideskirt.shr_pn.jpg",
                    Description = "See screenshot for location.",
                },
                new ListItem {
                    Group = "Mudflaps",
                    Text = "Flow Bellow Paint",
                    Value = "mudflaps.aero_paint",
                    Image =
                        @"\Data\ModData\SCS\Vehicles\Images\Trucks\ATS\IntLT\mudflaps.aero_paint.jpg",
                    Description = "See screenshot for location."
                },
                new ListItem {
                    Group = "Mudflaps",
                    Text = "Flow Bellow Paint S13",
                    Value = "mudflaps.aero_pnt_6x4",
                    Image =
                        @"\Data\ModData\SCS\Vehicles\Images\Trucks\ATS\IntLT\mudflaps.aero_paint.jpg",
                    Description = "See screenshot for location."
                },
                new ListItem {
                    Group = "Sunshield",
                    Text = "Standard Sunshield",
                    Value = "sunshield.standard",
                    Image =
                        @"\Data\ModData\SCS\Vehicles\Images\Trucks\ATS\IntLT\sunshield.standard.jpg",
                    Description = "See screenshot for location."
                }
            ]
        });
        // Entry with the longest accessory list in this method, spread over fourteen Group strings
        // from cab deflectors to rear bumper. Its variants are keyed day, s72 and s86. Some
        // accessory Text strings name the cabs an item is for, such as 'Whale Tail, Painted (S72
        // and S86 cabs)'. That restriction exists only in the text; nothing in this method ties an
        // accessory to a variant.
        vehicleSdkList.Add(new ScsVehicleVariable {
            InternalName = "kenworth.w900",
            VehicleName = "Kenworth|W900",
            VehicleAuthor = "SCS Software",
            VehicleImage =
                @"Data\ModData\SCS\Vehicles\Images\TruckCabs\SCSKenW900\w900_aero.jpg",
            VehicleType = ScsVehicleType.NewTrucks,
            Game = ScsGame.ATS,
            XmlDefinitionAuthor = "cydara",
            SoundItems = [new ListItem {
                Group = "SCS Software", Text = "Default sound", Value = "sound"
            }],
            VehicleVariants = [new Variant {
                    // Sleeper prefixes carry the cab length, s72 and s86, and the Name adds
                    // 'Studio Sleeper' to the number. The s86 picture is the entry's main image.
                    InternalName = "day.kenworth.w900.cabin",
                    Name = "Day Cab",
                    Image =
                        @"Data\ModData\SCS\Vehicles\Images\TruckCabs\SCSKenW900\w900_dc.jpg"
                },
                new Variant {
                    InternalName = "s72.kenworth.w900.cabin",
                    Name = "72 Studio Sleeper",
                    Image =
                        @"Data\ModData\SCS\Vehicles\Images\TruckCabs\SCSKenW900\w900_studio.jpg"
                },
                new Variant {
                    InternalName = "s86.kenworth.w900.cabin",
                    Name = "86 Studio Sleeper",
                    Image =
                        @"Data\ModData\SCS\Vehicles\Images\TruckCabs\SCSKenW900\w900_aero.jpg"
                }
            ],
            AccessoryItems = [
                new ListItem {
                    // Tank keys are a prefix (pnt_, pnt2_, or 100yp_ and 100yp2_ for two items),
                    // then ln, md or sh, which Text renders as long, mid or short, then the gallon
                    // figure. A trailing n matches '(no default tank)' in Text, so
                    // 'tank.pnt2_md235' has Text 'Paint and Chrome 235 gal mid'. Their Description
                    // strings contain "\\n", which in a regular C# literal is a backslash followed
                    // by the letter n, not a line break. Door step keys follow a similar scheme,
                    // with pnt2 reading 'Paint II' and a b suffix 'Basic'. All eight front logo
                    // items share one preview file.
                    Group = "Cab deflectors",
                    Text = "Roof Deflector (S72 cab)",
                    Value = "cabdefl.s72_std",
                    Image =
                        @"\Data\ModData\SCS\Vehicles\Images\Trucks\ATS\KenW900\cabdefl.s72_std.jpg",
                    Description = "See screenshot for location."
                },
                new ListItem {
                    Group = "Cab deflectors",
                    Text = "Roof Deflector (S86 cab)",
                    Value = "cabdefl.s86_std",
                    Image =
                        @"\Data\ModData\SCS\Vehicles\Images\Trucks\ATS\KenW900\cabdefl.s86_std.jpg",
                    Description = "See screenshot for location."
                },
                new ListItem {
                    Group = "Cab deflectors",
                    Text = "Whale Tail, Painted (S72 and S86 cabs)",
                    Value = "cabdefl.whale_pnt",
                    Image =
                        @"\Data\ModData\SCS\Vehicles\Images\Trucks\ATS\KenW900\cabdefl.whale_pnt.jpg",
                    Description = "See screenshot for location."
                },
                new ListItem {
                    Group = "Cab deflectors",
                    Text = "Turbo Wing, Painted (S72 and S86 cabs)",
                    Value = "cabdefl.wing_pnt",
                    Image =
                        @"\Data\ModData\SCS\Vehicles\Images\Trucks\ATS\KenW900\cabdefl.wing_pnt.jpg",
                    Description = "See screenshot for location."
                },
                new ListItem {
                    Group = "Sun Visor",
                    Text = "Untie Paint",
                    Value = "sunshield.untie_pnt",
                    Image =
                        @"\Data\ModData\SCS\Vehicles\Images\Trucks\ATS\KenW900\sunshield.untie_pnt.jpg",
                    Description = "See screenshot for location."
                },
                new ListItem {
                    Group = "Sun Visor",
                    Text = "Standard Sunshield Paint",
                    Value = "sunshield.shape01_pnt",
                    Image =
                        @"\Data\ModData\SCS\Vehicles\Images\Trucks\ATS\KenW900\sunshield.shape01_pnt.jpg",
                    Description = "See screenshot for location."
                },
                new ListItem {
                    Group = "Sun Visor",
                    Text = "Exclusive Sunshield Paint",
                    Value = "sunshield.shape03_pnt",
                    Image =
                        @"\Data\ModData\SCS\Vehicles\Images\Trucks\ATS\KenW900\sunshield.shape03_pnt.jpg",
                    Description = "See screenshot for location."
                },
                new ListItem {
                    Group = "Sun Visor",
                    Text = "Batvisor Paint",
                    Value = "sunshield.bat_pnt",
                    Image =
                        @"\Data\ModData\SCS\Vehicles\Images\Trucks\ATS\KenW900\sunshield.bat_pnt.jpg",
                    Description = "See screenshot for location."
                },
                new ListItem {
                    Group = "Sun Visor",
                    Text = "Blind Mount Visor Paint",
                    Value = "sunshield.shape02_pnt",
                    Image =
                        @"\Data\ModData\SCS\Vehicles\Images\Trucks\ATS\KenW900\sunshield.shape02_pnt.jpg",
                    Description = "See screenshot for location."
                },
                new ListItem {
                    Group = "Bug Deflector",
                    Text = "Metal Painted",
                    Value = "deflector.shape01_pnt",
                    Image =
                        @"\Data\ModData\SCS\Vehicles\Images\Trucks\ATS\KenW900\deflector.shape01_pnt.jpg",
                    Description = "See screenshot for location."
                },
                new ListItem {
                    Group = "Bug Deflector",
                    Text = "Aero Painted",
                    Value = "deflector.aero_pnt",
                    Image =
                        @"\Data\ModData\SCS\Vehicles\Images\Trucks\ATS\KenW900\deflector.aero_pnt.jpg",
                    Description = "See screenshot for location."
                },
                new ListItem {
                    Group = "Front Logo",
                    Text = "Black Longhorn Paint",
                    Value = "f_logo.bull_black_p",
                    Image =
                        @"\Data\ModData\SCS\Vehicles\Images\Trucks\ATS\KenW900\f_logo.p.jpg",
                    Description = "See screenshot for location."
                },
                new ListItem {
                    Group = "Front Logo",
                    Text = "Blue Longhorn Paint",
                    Value = "f_logo.bull_blue_p",
                    Image =
                        @"\Data\ModData\SCS\Vehicles\Images\Trucks\ATS\KenW900\f_logo.p.jpg",
                    Description = "See screenshot for location."
                },
                new ListItem {
                    Group = "Front Logo",
                    Text = "Red Longhorn Paint",
                    Value = "f_logo.bull_red_p",
                    Image =
                        @"\Data\ModData\SCS\Vehicles\Images\Trucks\ATS\KenW900\f_logo.p.jpg",
                    Description = "See screenshot for location."
                },
                new ListItem {
                    Group = "Front Logo",
                    Text = "Kenworth Black Paint",
                    Value = "f_logo.kw_blk_p",
                    Image =
                        @"\Data\ModData\SCS\Vehicles\Images\Trucks\ATS\KenW900\f_logo.p.jpg",
                    Description = "See screenshot for location."
                },
                new ListItem {
                    Group = "Front Logo",
                    Text = "Kenworth Exclusive Paint",
                    Value = "f_logo.kw_chr_p",
                    Image =
                        @"\Data\ModData\SCS\Vehicles\Images\Trucks\ATS\KenW900\f_logo.p.jpg",
                    Description = "See screenshot for location."
                },
                new ListItem {
                    Group = "Front Logo",
                    Text = "Kenworth Paint",
                    Value = "f_logo.kw_p",
                    Image =
                        @"\Data\ModData\SCS\Vehicles\Images\Trucks\ATS\KenW900\f_logo.p.jpg",
                    Description = "See screenshot for location."
                },
                new ListItem {
                    Group = "Front Logo",
                    Text = "Kenworth Retro Black Paint",
                    Value = "f_logo.kw_rtr_blk_p",
                    Image =
                        @"\Data\ModData\SCS\Vehicles\Images\Trucks\ATS\KenW900\f_logo.p.jpg",
                    Description = "See screenshot for location."
                },
                new ListItem {
                    Group = "Front Logo",
                    Text = "Kenworth Retro Paint",
                    Value = "f_logo.kw_rtr_p",
                    Image =
                        @"\Data\ModData\SCS\Vehicles\Images\Trucks\ATS\KenW900\f_logo.p.jpg",
                    Description = "See screenshot for location."
                },
                new ListItem {
                    Group = "Front Mirrors",
                    Text = "Front Right, Classic Paint",
                    Value = "fr_mirror.shape1_pnt",
                    Image =
                        @"\Data\ModData\SCS\Vehicles\Images\Trucks\ATS\KenW900\f_mirror.shape1_pnt.jpg",
                    Description = "See screenshot for location."
                },
                new ListItem {
                    Group = "Front Mirrors",
                    Text = "Front Right, Standard Paint",
                    Value = "fr_mirror.shape2_pnt",
                    Image = @"\Data\ModData\SCS\Vehicles\Images\Trucks\ATS\KenW900\f_mirror.shape2_pnt.jpg",
                    Description = "See screenshot for location."
                },
                new ListItem {
                    Group = "Front Mirrors",
                    Text = "Front Left, Classic Paint",
                    Value = "fl_mirror.shape1_pnt",
                    Image =
                        @"\Data\ModData\SCS\Vehicles\Images\Trucks\ATS\KenW900\f_mirror.shape1_pnt.jpg",
                    Description = "See screenshot for location."
                },
                new ListItem {
                    Group = "Front Mirrors",
                    Text = "Front Left, Standard Paint",
                    Value = "fl_mirror.shape2_pnt",
                    Image =
                        @"\Data\ModData\SCS\Vehicles\Images\Trucks\ATS\KenW900\f_mirror.shape2_pnt.jpg",
                    Description = "See screenshot for location."
                },
                new ListItem {
                    Group = "Grille",
                    Text = "Standard Paint",
                    Value = "grill.std_pnt",
                    Image =
                        @"\Data\ModData\SCS\Vehicles\Images\Trucks\ATS\KenW900\grill.std_pnt.jpg",
                    Description = "See screenshot for location."
                },
                new ListItem {
                    Group = "Grille",
                    Text = "V18 Paint",
                    Value = "grill.v18_pnt",
                    Image =
                        @"\Data\ModData\SCS\Vehicles\Images\Trucks\ATS\KenW900\grill.v18_pnt.jpg",
                    Description = "See screenshot for location."
                },
                new ListItem {
                    Group = "Grille",
                    Text = "Louvered Paint",
                    Value = "grill.louver_pnt",
                    Image =
                        @"\Data\ModData\SCS\Vehicles\Images\Trucks\ATS\KenW900\grill.louver_pnt.jpg",
                    Description = "See screenshot for location."
                },
                new ListItem {
                    Group = "Grille",
                    Text = "Diamond Cut",
                    Value = "grill.diamond_cut",
                    Image =
                        @"\Data\ModData\SCS\Vehicles\Images\Trucks\ATS\KenW900\grill.diamond_cut.jpg",
                    Description = "See screenshot for location."
                },
                new ListItem {
                    Group = "Grille",
                    Text = "Surround Paint",
                    Value = "grill.srd_pnt",
                    Image =
                        @"\Data\ModData\SCS\Vehicles\Images\Trucks\ATS\KenW900\grill.srd_pnt.jpg",
                    Description = "See screenshot for location."
                },
                new ListItem {
                    Group = "Grille",
                    Text = "Louvered Angle Paint",
                    Value = "grill.louver_a_pnt",
                    Image =
                        @"\Data\ModData\SCS\Vehicles\Images\Trucks\ATS\KenW900\grill.louver_a_pnt.jpg",
                    Description = "See screenshot for location."
                },
                new ListItem {
                    Group = "Bumper",
                    Text = "Standard Paint",
                    Value = "bumper.shape01_pnt",
                    Image =
                        @"\Data\ModData\SCS\Vehicles\Images\Trucks\ATS\KenW900\bumper.shape01_pnt.jpg",
                    Description = "See screenshot for location."
                },
                new ListItem {
                    Group = "Bumper",
                    Text = "Ram Painted",
                    Value = "bumper.ram_pnt",
                    Image =
                        @"\Data\ModData\SCS\Vehicles\Images\Trucks\ATS\KenW900\bumper.ram_pnt.jpg",
                    Description = "See screenshot for location."
                },
                new ListItem {
                    Group = "Bumper",
                    Text = "Modern Painted",
                    Value = "bumper.shape04_pnt",
                    Image =
                        @"\Data\ModData\SCS\Vehicles\Images\Trucks\ATS\KenW900\bumper.shape04_pnt.jpg",
                    Description = "See screenshot for location."
                },
                new ListItem {
                    Group = "Bumper",
                    Text = "Shield Painted",
                    Value = "bumper.shape02_pnt",
                    Image =
                        @"\Data\ModData\SCS\Vehicles\Images\Trucks\ATS\KenW900\bumper.shape02_pnt.jpg",
                    Description = "See screenshot for location."
                },
                new ListItem {
                    Group = "Bumper",
                    Text = "Mirage Painted",
                    Value = "bumper.mirage_pnt",
                    Image =
                        @"\Data\ModData\SCS\Vehicles\Images\Trucks\ATS\KenW900\bumper.mirage_pnt.jpg",
                    Description = "See screenshot for location."
                },
                new ListItem {
                    Group = "Bumper",
                    Text = "Boxer Painted",
                    Value = "bumper.boxer_pnt",
                    Image =
                        @"\Data\ModData\SCS\Vehicles\Images\Trucks\ATS\KenW900\bumper.boxer_pnt.jpg",
                    Description = "See screenshot for location."
                },
                new ListItem {
                    Group = "Bumper",
                    Text = "Firefly Painted",
                    Value = "bumper.shape03_pnt",
                    Image =
                        @"\Data\ModData\SCS\Vehicles\Images\Trucks\ATS\KenW900\bumper.shape03_pnt.jpg",
                    Description = "See screenshot for location."
                },
                new ListItem {
                    Group = "Bumper",
                    Text = "Ranger Painted",
                    Value = "bumper.ranger_pnt",
                    Image =
                        @"\Data\ModData\SCS\Vehicles\Images\Trucks\ATS\KenW900\bumper.ranger_pnt.jpg",
                    Description = "See screenshot for location."
                },
                new ListItem {
                    Group = "Bumper",
                    Text = "Foreman Painted",
                    Value = "bumper.foreman_pnt",
                    Image =
                        @"\Data\ModData\SCS\Vehicles\Images\Trucks\ATS\KenW900\bumper.foreman_pnt.jpg",
                    Description = "See screenshot for location."
                },
                new ListItem {
                    Group = "Bumper",
                    Text = "Quaterback Painted",
                    Value = "bumper.shape05_pnt",
                    Image =
                        @"\Data\ModData\SCS\Vehicles\Images\Trucks\ATS\KenW900\bumper.shape05_pnt.jpg",
                    Description = "See screenshot for location."
                },
                new ListItem {
                    Group = "Bumper",
                    Text = "Storm Painted",
                    Value = "bumper.storm_pnt",
                    Image =
                        @"\Data\ModData\SCS\Vehicles\Images\Trucks\ATS\KenW900\bumper.storm_pnt.jpg",
                    Description = "See screenshot for location."
                },
                new ListItem {
                    Group = "Bumper",
                    Text = "Storm Chrome",
                    Value = "bumper.storm_chr",
                    Image =
                        @"\Data\ModData\SCS\Vehicles\Images\Trucks\ATS\KenW900\bumper.storm_chr.jpg",
                    Description = "See screenshot for location."
                },
                new ListItem {
                    Group = "Main Mirrors",
                    Text = "Duty Paint",
                    Value = "mirror.shape1_pnt",
                    Image =
                        @"\Data\ModData\SCS\Vehicles\Images\Trucks\ATS\KenW900\mirror.shape1_pnt.jpg",
                    Description = "See screenshot for location."
                },
                new ListItem {
                    Group = "Main Mirrors",
                    Text = "Duty II Paint",
                    Value = "mirror.nxtgen1_pnt",
                    Image =
                        @"\Data\ModData\SCS\Vehicles\Images\Trucks\ATS\KenW900\mirror.nxtgen1_pnt.jpg",
                    Description = "See screenshot for location."
                },
                new ListItem {
                    Group = "Main Mirrors",
                    Text = "Standard Paint",
                    Value = "mirror.shape2_pnt",
                    Image =
                        @"\Data\ModData\SCS\Vehicles\Images\Trucks\ATS\KenW900\mirror.shape2_pnt.jpg",
                    Description = "See screenshot for location."
                },
                new ListItem {
                    Group = "Main Mirrors",
                    Text = "Standard II Paint",
                    Value = "mirror.nxtgen2_pnt",
                    Image =
                        @"\Data\ModData\SCS\Vehicles\Images\Trucks\ATS\KenW900\mirror.nxtgen2_pnt.jpg",
                    Description = "See screenshot for location."
                },
                new ListItem {
                    Group = "Main Mirrors",
                    Text = "Modern Paint",
                    Value = "mirror.modern1_pnt",
                    Image =
                        @"\Data\ModData\SCS\Vehicles\Images\Trucks\ATS\KenW900\mirror.modern1_pnt.jpg",
                    Description = "See screenshot for location."
                },
                new ListItem {
                    Group = "Main Mirrors",
                    Text = "Modern Premium Paint",
                    Value = "mirror.modern2_pnt",
                    Image =
                        @"\Data\ModData\SCS\Vehicles\Images\Trucks\ATS\KenW900\mirror.modern2_pnt.jpg",
                    Description = "See screenshot for location."
                },
                new ListItem {
                    Group = "Exhaust",
                    Text = "Bullhorn Long Paint",
                    Value = "exhaust.day_sa_l_pnt",
                    Image =
                        @"\Data\ModData\SCS\Vehicles\Images\Trucks\ATS\KenW900\exhaust.day_sa_l_pnt.jpg",
                    Description = "See screenshot for location."
                },
                new ListItem {
                    Group = "Exhaust",
                    Text = "Curved Long Paint",
                    Value = "exhaust.day_sn_l_pnt",
                    Image =
                        @"\Data\ModData\SCS\Vehicles\Images\Trucks\ATS\KenW900\exhaust.day_sn_l_pnt.jpg",
                    Description = "See screenshot for location."
                },
                new ListItem {
                    Group = "Exhaust",
                    Text = "Curved Short Paint",
                    Value = "exhaust.day_sn_s_pnt",
                    Image =
                        @"\Data\ModData\SCS\Vehicles\Images\Trucks\ATS\KenW900\exhaust.day_sn_s_pnt.jpg",
                    Description = "See screenshot for location."
                },
                new ListItem {
                    Group = "Exhaust",
                    Text = "Standard Flattop Long Paint",
                    Value = "exhaust.day_ss_l_pnt",
                    Image =
                        @"\Data\ModData\SCS\Vehicles\Images\Trucks\ATS\KenW900\exhaust.day_ss_l_pnt.jpg",
                    Description = "See screenshot for location."
                },
                new ListItem {
                    Group = "Exhaust",
                    Text = "Standard Flattop Short Paint",
                    Value = "exhaust.day_ss_s_pnt",
                    Image =
                        @"\Data\ModData\SCS\Vehicles\Images\Trucks\ATS\KenW900\exhaust.day_ss_s_pnt.jpg",
                    Description = "See screenshot for location."
                },
                new ListItem {
                    Group = "Exhaust",
                    Text = "Kenworth Curved Long Paint",
                    Value = "exhaust.slp_kn_l_pnt",
                    Image =
                        @"\Data\ModData\SCS\Vehicles\Images\Trucks\ATS\KenW900\exhaust.slp_kn_l_pnt.jpg",
                    Description = "See screenshot for location."
                },
                new ListItem {
                    Group = "Exhaust",
                    Text = "Kenworth Flattop Long Paint",
                    Value = "exhaust.slp_ks_l_pnt",
                    Image =
                        @"\Data\ModData\SCS\Vehicles\Images\Trucks\ATS\KenW900\exhaust.slp_ks_l_pnt.jpg",
                    Description = "See screenshot for location."
                },
                new ListItem {
                    Group = "Rear Fenders",
                    Text = "Fiberglass Full",
                    Value = "r_fender.fiberg_full",
                    Image =
                        @"\Data\ModData\SCS\Vehicles\Images\Trucks\ATS\KenW900\r_fender.fiberg_full.jpg",
                    Description = "See screenshot for location."
                },
                new ListItem {
                    Group = "Rear Fenders",
                    Text = "Fiberglass Half",
                    Value = "r_fender.fiberg_half",
                    Image =
                        @"\Data\ModData\SCS\Vehicles\Images\Trucks\ATS\KenW900\r_fender.fiberg_half.jpg",
                    Description = "See screenshot for location."
                },
                new ListItem {
                    Group = "Rear Fenders",
                    Text = "Hump Curved Double",
                    Value = "r_fender.hump_cur_dbl",
                    Image =
                        @"\Data\ModData\SCS\Vehicles\Images\Trucks\ATS\KenW900\r_fender.hump_cur_dbl.jpg",
                    Description = "See screenshot for location."
                },
                new ListItem {
                    Group = "Rear Fenders",
                    Text = "Hump Curved Triple",
                    Value = "r_fender.hump_cur_tri",
                    Image =
                        @"\Data\ModData\SCS\Vehicles\Images\Trucks\ATS\KenW900\r_fender.hump_cur_tri.jpg",
                    Description = "See screenshot for location."
                },
                new ListItem {
                    Group = "Rear Fenders",
                    Text = "Hump Double",
                    Value = "r_fender.hump_dbl",
                    Image =
                        @"\Data\ModData\SCS\Vehicles\Images\Trucks\ATS\KenW900\r_fender.hump_dbl.jpg",
                    Description = "See screenshot for location."
                },
                new ListItem {
                    Group = "Rear Fenders",
                    Text = "Hump Triple",
                    Value = "r_fender.hump_tri",
                    Image =
                        @"\Data\ModData\SCS\Vehicles\Images\Trucks\ATS\KenW900\r_fender.hump_tri.jpg",
                    Description = "See screenshot for location."
                },
                new ListItem {
                    Group = "Rear Fenders",
                    Text = "Painted Double",
                    Value = "r_fender.pnt_dbl",
                    Image =
                        @"\Data\ModData\SCS\Vehicles\Images\Trucks\ATS\KenW900\r_fender.pnt_dbl.jpg",
                    Description = "See screenshot for location."
                },
                new ListItem {
                    Group = "Rear Fenders",
                    Text = "Painted Full",
                    Value = "r_fender.pnt_full",
                    Image =
                        @"\Data\ModData\SCS\Vehicles\Images\Trucks\ATS\KenW900\r_fender.pnt_full.jpg",
                    Description = "See screenshot for location."
                },
                new ListItem {
                    Group = "Rear Fenders",
                    Text = "Painted Half",
                    Value = "r_fender.pnt_half",
                    Image =
                        @"\Data\ModData\SCS\Vehicles\Images\Trucks\ATS\KenW900\r_fender.pnt_half.jpg",
                    Description = "See screenshot for location."
                },
                new ListItem {
                    Group = "Rear Fenders",
                    Text = "Painted Triple",
                    Value = "r_fender.pnt_tri",
                    Image =
                        @"\Data\ModData\SCS\Vehicles\Images\Trucks\ATS\KenW900\r_fender.pnt_tri.jpg",
                    Description = "See screenshot for location."
                },
                new ListItem {
                    Group = "Rear Fenders",
                    Text = "Kenworth Quarter Painted",
                    Value = "r_fender.qrt_kw_pnt",
                    Image =
                        @"\Data\ModData\SCS\Vehicles\Images\Trucks\ATS\KenW900\r_fender.qrt_kw_pnt.jpg",
                    Description = "See screenshot for location."
                },
                new ListItem {
                    Group = "Rear Fenders",
                    Text = "Logo Quarter Painted",
                    Value = "r_fender.qrt_log_pnt",
                    Image =
                        @"\Data\ModData\SCS\Vehicles\Images\Trucks\ATS\KenW900\r_fender.qrt_log_pnt.jpg",
                    Description = "See screenshot for location."
                },
                new ListItem {
                    Group = "Rear Fenders",
                    Text = "Quarter Painted",
                    Value = "r_fender.qrt_pnt",
                    Image =
                        @"\Data\ModData\SCS\Vehicles\Images\Trucks\ATS\KenW900\r_fender.qrt_pnt.jpg",
                    Description = "See screenshot for location."
                },
                new ListItem {
                    Group = "Rear Fenders",
                    Text = "Storm Painted",
                    Value = "r_fender.storm_pnt",
                    Image =
                        @"\Data\ModData\SCS\Vehicles\Images\Trucks\ATS\KenW900\r_fender.storm_pnt.jpg",
                    Description = "See screenshot for location."
                },
                new ListItem {
                    Group = "Tank",
                    Text = "100th yr Anniversary Paint 260 gal long",
                    Value = "tank.100yp_ln260",
                    Image =
                        @"\Data\ModData\SCS\Vehicles\Images\Trucks\ATS\KenW900\tank.100yp_ln260.jpg",
                    Description = "See screenshot for location.\\nChrome fixtures with Painted tanks."
                },
                new ListItem {
                    Group = "Tank",
                    Text = "100th yr Anniversary Paint and Chrome 260 gal long",
                    Value = "tank.100yp2_ln260",
                    Image =
                        @"\Data\ModData\SCS\Vehicles\Images\Trucks\ATS\KenW900\tank.100yp2_ln260.jpg",
                    Description = "See screenshot for location.\\nPaint fixtures with chrome tanks."
                },
                new ListItem {
                    Group = "Tank",
                    Text = "Paint and Chrome 220 gal long (no default tank)",
                    Value = "tank.pnt_ln220n",
                    Image =
                        @"\Data\ModData\SCS\Vehicles\Images\Trucks\ATS\KenW900\tank.pnt_ln220n.jpg",
                    Description = "See screenshot for location.\\nChrome fixtures with Painted tanks."
                },
                new ListItem {
                    Group = "Tank",
                    Text = "Paint 235 gal long",
                    Value = "tank.pnt_ln235",
                    Image =
                        @"\Data\ModData\SCS\Vehicles\Images\Trucks\ATS\KenW900\tank.pnt_ln235.jpg",
                    Description = "See screenshot for location.\\nChrome fixtures with Painted tanks."
                },
                new ListItem {
                    Group = "Tank",
                    Text = "Paint 260 gal long",
                    Value = "tank.pnt_ln260",
                    Image =
                        @"\Data\ModData\SCS\Vehicles\Images\Trucks\ATS\KenW900\tank.pnt_ln260.jpg",
                    Description = "See screenshot for location.\\nChrome fixtures with Painted tanks."
                },
                new ListItem {
                    Group = "Tank",
                    Text = "Paint 300 gal long",
                    Value = "tank.pnt_ln300",
                    Image =
                        @"\Data\ModData\SCS\Vehicles\Images\Trucks\ATS\KenW900\tank.pnt_ln300.jpg",
                    Description = "See screenshot for location.\\nChrome fixtures with Painted tanks."
                },
                new ListItem {
                    Group = "Tank",
                    Text = "Paint 300 gal long (no default tank)",
                    Value = "tank.pnt_ln300n",
                    Image =
                        @"\Data\ModData\SCS\Vehicles\Images\Trucks\ATS\KenW900\tank.pnt_ln300n.jpg",
                    Description = "See screenshot for location.\\nChrome fixtures with Painted tanks."
                },
                new ListItem {
                    Group = "Tank",
                    Text = "Paint 220 gal mid (no default tank)",
                    Value = "tank.pnt_md220n",
                    Image =
                        @"\Data\ModData\SCS\Vehicles\Images\Trucks\ATS\KenW900\tank.pnt_ln220n.jpg",
                    Description = "See screenshot for location.\\nChrome fixtures with Painted tanks."
                },
                new ListItem {
                    Group = "Tank",
                    Text = "Paint 235 gal mid",
                    Value = "tank.pnt_md235",
                    Image =
                        @"\Data\ModData\SCS\Vehicles\Images\Trucks\ATS\KenW900\tank.pnt_ln235.jpg",
                    Description = "See screenshot for location.\\nChrome fixtures with Painted tanks."
                },
                new ListItem {
                    Group = "Tank",
                    Text = "Paint 260 gal mid",
                    Value = "tank.pnt_md260",
                    Image =
                        @"\Data\ModData\SCS\Vehicles\Images\Trucks\ATS\KenW900\tank.pnt_ln260.jpg",
                    Description = "See screenshot for location.\\nChrome fixtures with Painted tanks."
                },
                new ListItem {
                    Group = "Tank",
                    Text = "Paint 300 gal mid",
                    Value = "tank.pnt_md300",
                    Image =
                        @"\Data\ModData\SCS\Vehicles\Images\Trucks\ATS\KenW900\tank.pnt_ln300.jpg",
                    Description = "See screenshot for location.\\nChrome fixtures with Painted tanks."
                },
                new ListItem {
                    Group = "Tank",
                    Text = "Paint 300 gal mid (no default tank)",
                    Value = "tank.pnt_md300n",
                    Image =
                        @"\Data\ModData\SCS\Vehicles\Images\Trucks\ATS\KenW900\tank.pnt_ln300n.jpg",
                    Description = "See screenshot for location.\\nChrome fixtures with Painted tanks."
                },
                new ListItem {
                    Group = "Tank",
                    Text = "Paint 120 gal short",
                    Value = "tank.pnt_sh120",
                    Image =
                        @"\Data\ModData\SCS\Vehicles\Images\Trucks\ATS\KenW900\tank.pnt_sh120.jpg",
                    Description = "See screenshot for location.\\nChrome fixtures with Painted tanks."
                },
                new ListItem {
                    Group = "Tank",
                    Text = "Paint 150 gal short (no default tank)",
                    Value = "tank.pnt_sh150n",
                    Image =
                        @"\Data\ModData\SCS\Vehicles\Images\Trucks\ATS\KenW900\tank.pnt_sh150n.jpg",
                    Description = "See screenshot for location.\\nChrome fixtures with Painted tanks."
                },
                new ListItem {
                    Group = "Tank",
                    Text = "Paint 180 gal short",
                    Value = "tank.pnt_sh180",
                    Image =
                        @"\Data\ModData\SCS\Vehicles\Images\Trucks\ATS\KenW900\tank.pnt_sh180.jpg",
                    Description = "See screenshot for location.\\nChrome fixtures with Painted tanks."
                },
                new ListItem {
                    Group = "Tank",
                    Text = "Paint 220 gal short (no default tank)",
                    Value = "tank.pnt_sh220n",
                    Image =
                        @"\Data\ModData\SCS\Vehicles\Images\Trucks\ATS\KenW900\tank.pnt_sh220n.jpg",
                    Description = "See screenshot for location.\\nChrome fixtures with Painted tanks."
                },
                new ListItem {
                    Group = "Tank",
                    Text = "Paint and Chrome 220 gal long (no default tank)",
                    Value = "tank.pnt2_ln220n",
                    Image =
                        @"\Data\ModData\SCS\Vehicles\Images\Trucks\ATS\KenW900\tank.pnt2_ln220n.jpg",
                    Description = "See screenshot for location.\\nPaint fixtures with chrome tanks."
                },
                new ListItem {
                    Group = "Tank",
                    Text = "Paint and Chrome 235 gal long",
                    Value = "tank.pnt2_ln235",
                    Image =
                        @"\Data\ModData\SCS\Vehicles\Images\Trucks\ATS\KenW900\tank.pnt2_ln235.jpg",
                    Description = "See screenshot for location.\\nPaint fixtures with chrome tanks."
                },
                new ListItem {
                    Group = "Tank",
                    Text = "Paint and Chrome 260 gal long",
                    Value = "tank.pnt2_ln260",
                    Image =
                        @"\Data\ModData\SCS\Vehicles\Images\Trucks\ATS\KenW900\tank.pnt2_ln260.jpg",
                    Description = "See screenshot for location.\\nPaint fixtures with chrome tanks."
                },
                new ListItem {
                    Group = "Tank",
                    Text = "Paint and Chrome 300 gal long",
                    Value = "tank.pnt2_ln300",
                    Image =
                        @"\Data\ModData\SCS\Vehicles\Images\Trucks\ATS\KenW900\tank.pnt2_ln300.jpg",
                    Description = "See screenshot for location.\\nPaint fixtures with chrome tanks."
                },
                new ListItem {
                    Group = "Tank",
                    Text = "Paint and Chrome 300 gal long (no default tank)",
                    Value = "tank.pnt2_ln300n",
                    Image =
                        @"\Data\ModData\SCS\Vehicles\Images\Trucks\ATS\KenW900\tank.pnt2_ln300n.jpg",
                    Description = "See screenshot for location.\\nPaint fixtures with chrome tanks."
                },
                new ListItem {
                    Group = "Tank",
                    Text = "Paint and Chrome 220 gal mid (no default tank)",
                    Value = "tank.pnt2_md220n",
                    Image =
                        @"\Data\ModData\SCS\Vehicles\Images\Trucks\ATS\KenW900\tank.pnt2_md220n.jpg",
                    Description = "See screenshot for location.\\nPaint fixtures with chrome tanks."
                },
                new ListItem {
                    Group = "Tank",
                    Text = "Paint and Chrome 235 gal mid",
                    Value = "tank.pnt2_md235",
                    Image =
                        @"\Data\ModData\SCS\Vehicles\Images\Trucks\ATS\KenW900\tank.pnt2_md235.jpg",
                    Description = "See screenshot for location.\\nPaint fixtures with chrome tanks."
                },
                new ListItem {
                    Group = "Tank",
                    Text = "Paint and Chrome 260 gal mid",
                    Value = "tank.pnt2_md260",
                    Image =
                        @"\Data\ModData\SCS\Vehicles\Images\Trucks\ATS\KenW900\tank.pnt2_md260.jpg",
                    Description = "See screenshot for location.\\nPaint fixtures with chrome tanks."
                },
                new ListItem {
                    Group = "Tank",
                    Text = "Paint and Chrome 300 gal mid",
                    Value = "tank.pnt2_md300",
                    Image =
                        @"\Data\ModData\SCS\Vehicles\Images\Trucks\ATS\KenW900\tank.pnt2_md300.jpg",
                    Description = "See screenshot for location.\\nPaint fixtures with chrome tanks."
                },
                new ListItem {
                    Group = "Tank",
                    Text = "Paint and Chrome 300 gal mid (no default tank)",
                    Value = "tank.pnt2_md300n",
                    Image =
                        @"\Data\ModData\SCS\Vehicles\Images\Trucks\ATS\KenW900\tank.pnt2_md300n.jpg",
                    Description = "See screenshot for location.\\nPaint fixtures with chrome tanks."
                },
                new ListItem {
                    Group = "Tank",
                    Text = "Paint and Chrome 120 gal short",
                    Value = "tank.pnt2_sh120",
                    Image =
                        @"\Data\ModData\SCS\Vehicles\Images\Trucks\ATS\KenW900\tank.pnt2_sh120.jpg",
                    Description = "See screenshot for location.\\nPaint fixtures with chrome tanks."
                },
                new ListItem {
                    Group = "Tank",
                    Text = "Paint and Chrome 150 gal short (no default tank)",
                    Value = "tank.pnt2_sh150n",
                    Image =
                        @"\Data\ModData\SCS\Vehicles\Images\Trucks\ATS\KenW900\tank.pnt2_sh150n.jpg",
                    Description = "See screenshot for location.\\nPaint fixtures with chrome tanks."
                },
                new ListItem {
                    Group = "Tank",
                    Text = "Paint and Chrome 180 gal short",
                    Value = "tank.pnt2_sh180",
                    Image =
                        @"\Data\ModData\SCS\Vehicles\Images\Trucks\ATS\KenW900\tank.pnt2_sh180.jpg",
                    Description = "See screenshot for location.\\nPaint fixtures with chrome tanks."
                },
                new ListItem {
                    Group = "Tank",
                    Text = "Paint and Chrome 220 gal short (no default tank)",
                    Value = "tank.pnt2_sh220n",
                    Image =
                        @"\Data\ModData\SCS\Vehicles\Images\Trucks\ATS\KenW900\tank.pnt2_sh220n.jpg",
                    Description = "See screenshot for location.\\nPaint fixtures with chrome tanks."
                },
                new ListItem {
                    Group = "Door Steps",
                    Text = "Paint 120 gal",
                    Value = "doorstep.pnt_120",
                    Image =
                        @"\Data\ModData\SCS\Vehicles\Images\Trucks\ATS\KenW900\doorstep.pnt_120.jpg",
                    Description = "See screenshot for location."
                },
                new ListItem {
                    Group = "Door Steps",
                    Text = "Paint 150 gal",
                    Value = "doorstep.pnt_150",
                    Image =
                        @"\Data\ModData\SCS\Vehicles\Images\Trucks\ATS\KenW900\doorstep.pnt_150.jpg",
                    Description = "See screenshot for location."
                },
                new ListItem {
                    Group = "Door Steps",
                    Text = "Paint 180 gal",
                    Value = "doorstep.pnt_180",
                    Image =
                        @"\Data\ModData\SCS\Vehicles\Images\Trucks\ATS\KenW900\doorstep.pnt_180.jpg",
                    Description = "See screenshot for location."
                },
                new ListItem {
                    Group = "Door Steps",
                    Text = "Paint, Basic 180 gal",
                    Value = "doorstep.pnt_180b",
                    Image =
                        @"\Data\ModData\SCS\Vehicles\Images\Trucks\ATS\KenW900\doorstep.pnt_180b.jpg",
                    Description = "See screenshot for location."
                },
                new ListItem {
                    Group = "Door Steps",
                    Text = "Paint 235 gal",
                    Value = "doorstep.pnt_235",
                    Image =
                        @"\Data\ModData\SCS\Vehicles\Images\Trucks\ATS\KenW900\doorstep.pnt_235.jpg",
                    Description = "See screenshot for location."
                },
                new ListItem {
                    Group = "Door Steps",
                    Text = "Paint, Basic 235 gal",
                    Value = "doorstep.pnt_235b",
                    Image =
                        @"\Data\ModData\SCS\Vehicles\Images\Trucks\ATS\KenW900\doorstep.pnt_235b.jpg",
                    Description = "See screenshot for location."
                },
                new ListItem {
                    Group = "Door Steps",
                    Text = "Paint, Exclusive 260 gal",
                    Value = "doorstep.pnt_260",
                    Image =
                        @"\Data\ModData\SCS\Vehicles\Images\Trucks\ATS\KenW900\doorstep.pnt_260.jpg",
                    Description = "See screenshot for location."
                },
                new ListItem {
                    Group = "Door Steps",
                    Text = "Paint II 120 gal",
                    Value = "doorstep.pnt2_120",
                    Image =
                        @"\Data\ModData\SCS\Vehicles\Images\Trucks\ATS\KenW900\doorstep.pnt2_120.jpg",
                    Description = "See screenshot for location."
                },
                new ListItem {
                    Group = "Door Steps",
                    Text = "Paint II 150 gal",
                    Value = "doorstep.pnt2_150",
                    Image =
                        @"\Data\ModData\SCS\Vehicles\Images\Trucks\ATS\KenW900\doorstep.pnt2_150.jpg",
                    Description = "See screenshot for location."
                },
                new ListItem {
                    Group = "Door Steps",
                    Text = "Paint II 180 gal",
                    Value = "doorstep.pnt2_180",
                    Image =
                        @"\Data\ModData\SCS\Vehicles\Images\Trucks\ATS\KenW900\doorstep.pnt2_180.jpg",
                    Description = "See screenshot for location."
                },
                new ListItem {
                    Group = "Door Steps",
                    Text = "Paint II, Basic 180 gal",
                    Value = "doorstep.pnt2_180b",
                    Image =
                        @"\Data\ModData\SCS\Vehicles\Images\Trucks\ATS\KenW900\doorstep.pnt2_180b.jpg",
                    Description = "See screenshot for location."
                },
                new ListItem {
                    Group = "Door Steps",
                    Text = "Paint II 235 gal",
                    Value = "doorstep.pnt2_235",
                    Image =
                        @"\Data\ModData\SCS\Vehicles\Images\Trucks\ATS\KenW900\doorstep.pnt2_235.jpg",
                    Description = "See screenshot for location."
                },
                new ListItem {
                    Group = "Door Steps",
                    Text = "Paint II, Basic 235 gal",
                    Value = "doorstep.pnt2_235b",
                    Image =
                        @"\Data\ModData\SCS\Vehicles\Images\Trucks\ATS\KenW900\doorstep.pnt2_235b.jpg",
                    Description = "See screenshot for location."
                },
                new ListItem {
                    Group = "Door Steps",
                    Text = "Paint II, Exclusive 260 gal",
                    Value = "doorstep.pnt2_260",
                    Image =
                        @"\Data\ModData\SCS\Vehicles\Images\Trucks\ATS\KenW900\doorstep.pnt2_260.jpg",
                    Description = "See screenshot for location."
                },
                new ListItem {
                    Group = "Chassis Cover",
                    Text = "Paint",
                    Value = "r_chs_cover.pln_pnt_sng",
                    Image =
                        @"\Data\ModData\SCS\Vehicles\Images\Trucks\ATS\KenW900\r_chs_cover.pln_pnt_sng.jpg",
                    Description = "See screenshot for location."
                },
                new ListItem {
                    Group = "Rear Bumper",
                    Text = "Chariot Paint",
                    Value = "r_bumper.chariot_pnt",
                    Image =
                        @"\Data\ModData\SCS\Vehicles\Images\Trucks\ATS\KenW900\r_bumper.chariot_pnt.jpg",
                    Description = "See screenshot for location."
                },
                new ListItem {
                    Group = "Rear Bumper",
                    Text = "Storm",
                    Value = "r_bumper.storm",
                    Image =
                        @"\Data\ModData\SCS\Vehicles\Images\Trucks\ATS\KenW900\r_bumper.storm.jpg",
                    Description = "See screenshot for location."
                }
            ]
        });
        // Entry with forty-two accessories: six cab deflector items and three sideskirt groups
        // (short, mid and long) of twelve items each. Its variant prefixes day, s48 and s70 are
        // shared with the next entry, whose keys differ only in the middle segment.
        vehicleSdkList.Add(new ScsVehicleVariable {
            InternalName = "mack.anthem",
            VehicleName = "MACK|Anthem",
            VehicleAuthor = "SCS Software",
            VehicleImage =
                @"Data\ModData\SCS\Vehicles\Images\TruckCabs\SCSMkAnthem\anthem_70.jpg",
            VehicleType = ScsVehicleType.NewTrucks,
            Game = ScsGame.ATS,
            XmlDefinitionAuthor = "Weldetro and cydara",
            SoundItems = [new ListItem {
                Group = "SCS Software", Text = "Default sound", Value = "sound"
            }],
            VehicleVariants = [new Variant {
                    // File names end in _dc, _48 and _70, the prefixes without their leading s,
                    // and the 70 sleeper picture doubles as the main image.
                    InternalName = "day.mack.anthem.cabin",
                    Name = "Day Cab",
                    Image =
                        @"Data\ModData\SCS\Vehicles\Images\TruckCabs\SCSMkAnthem\anthem_dc.jpg"
                },
                new Variant {
                    InternalName = "s48.mack.anthem.cabin",
                    Name = "48 Sleeper",
                    Image =
                        @"Data\ModData\SCS\Vehicles\Images\TruckCabs\SCSMkAnthem\anthem_48.jpg"
                },
                new Variant {
                    InternalName = "s70.mack.anthem.cabin",
                    Name = "70 Sleeper",
                    Image =
                        @"Data\ModData\SCS\Vehicles\Images\TruckCabs\SCSMkAnthem\anthem_70.jpg"
                }
            ],
            AccessoryItems = [
                new ListItem {
                    // Sideskirt keys pack size and finish into the option. The number is the size
                    // shown first in Text, a d right after it adds 'D shape', and the suffix _p,
                    // _pc, _ps or _pcs reads Paint, Paint Chrome, Paint Step or Paint Chrome Step.
                    // Thus 'sideskirt.mid117d_pcs' has Text '117 Paint Chrome Step D shape'. In
                    // each sideskirt group the smaller size has only the four options without a
                    // step, and the larger size has all eight. The two day cab roof cap items
                    // share one preview file, as do the two s48 items.
                    Group = "Cab deflectors",
                    Text = "Roof Cap (Day cab)",
                    Value = "cabdefl.day_rcap_bl",
                    Image =
                        @"\Data\ModData\SCS\Vehicles\Images\Trucks\ATS\MackAnthem\cabdefl.day.jpg",
                    Description = "See screenshot for location."
                },
                new ListItem {
                    Group = "Cab deflectors",
                    Text = "Roof Cap Chrome (Day Cab)",
                    Value = "cabdefl.day_rcap_ch",
                    Image =
                        @"\Data\ModData\SCS\Vehicles\Images\Trucks\ATS\MackAnthem\cabdefl.day.jpg",
                    Description = "See screenshot for location."
                },
                new ListItem {
                    Group = "Cab deflectors",
                    Text = "Roof Cab (S48 Cab)",
                    Value = "cabdefl.s48_rcap_bl",
                    Image =
                        @"\Data\ModData\SCS\Vehicles\Images\Trucks\ATS\MackAnthem\cabdefl.s48.jpg",
                    Description = "See screenshot for location."
                },
                new ListItem {
                    Group = "Cab deflectors",
                    Text = "Roof Cab Chrome (S48 Cab)",
                    Value = "cabdefl.s48_rcap_ch",
                    Image =
                        @"\Data\ModData\SCS\Vehicles\Images\Trucks\ATS\MackAnthem\cabdefl.s48.jpg",
                    Description = "See screenshot for location."
                },
                new ListItem {
                    Group = "Cab deflectors",
                    Text = "Roof Cab (S70 Cab)",
                    Value = "cabdefl.s70_rcap",
                    Image =
                        @"\Data\ModData\SCS\Vehicles\Images\Trucks\ATS\MackAnthem\cabdefl.s70_rcap.jpg",
                    Description = "See screenshot for location."
                },
                new ListItem {
                    Group = "Cab deflectors",
                    Text = "Exclusive Roof Cab (S70 Cab)",
                    Value = "cabdefl.s70_rcap_ext",
                    Image =
                        @"\Data\ModData\SCS\Vehicles\Images\Trucks\ATS\MackAnthem\cabdefl.s70_rcap_ext.jpg",
                    Description = "See screenshot for location."
                },
                new ListItem {
                    Group = "Sideskirts Short",
                    Text = "72 Paint",
                    Value = "sideskirt.shr72_p",
                    Image =
                        @"\Data\ModData\SCS\Vehicles\Images\Trucks\ATS\MackAnthem\sideskirt.shr72_p.jpg",
                    Description = "See screenshot for location.",
                },
                new ListItem {
                    Group = "Sideskirts Short",
                    Text = "72 Paint Chrome",
                    Value = "sideskirt.shr72_pc",
                    Image =
                        @"\Data\ModData\SCS\Vehicles\Images\Trucks\ATS\MackAnthem\sideskirt.shr72_pc.jpg",
                    Description = "See screenshot for location.",
                },
                new ListItem {
                    Group = "Sideskirts Short",
                    Text = "72 Paint D shape",
                    Value = "sideskirt.shr72d_p",
                    Image =
                        @"\Data\ModData\SCS\Vehicles\Images\Trucks\ATS\MackAnthem\sideskirt.shr72d_p.jpg",
                    Description = "See screenshot for location.",
                },
                new ListItem {
                    Group = "Sideskirts Short",
                    Text = "72 Paint Chrome D shape",
                    Value = "sideskirt.shr72d_pc",
                    Image =
                        @"\Data\ModData\SCS\Vehicles\Images\Trucks\ATS\MackAnthem\sideskirt.shr72d_pc.jpg",
                    Description = "See screenshot for location.",
                },
                new ListItem {
                    Group = "Sideskirts Short",
                    Text = "93 Paint",
                    Value = "sideskirt.shr93_p",
                    Image =
                        @"\Data\ModData\SCS\Vehicles\Images\Trucks\ATS\MackAnthem\sideskirt.shr93_p.jpg",
                    Description = "See screenshot for location.",
                },
                new ListItem {
                    Group = "Sideskirts Short",
                    Text = "93 Paint Chrome",
                    Value = "sideskirt.shr93_pc",
                    Image =
                        @"\Data\ModData\SCS\Vehicles\Images\Trucks\ATS\MackAnthem\sideskirt.shr93_pc.jpg",
                    Description = "See screenshot for location.",
                },
                new ListItem {
                    Group = "Sideskirts Short",
                    Text = "93 Paint Chrome Step",
                    Value = "sideskirt.shr93_pcs",
                    Image =
                        @"\Data\ModData\SCS\Vehicles\Images\Trucks\ATS\MackAnthem\sideskirt.shr93_pcs.jpg",
                    Description = "See screenshot for location.",
                },
                new ListItem {
                    Group = "Sideskirts Short",
                    Text = "93 Paint Step",
                    Value = "sideskirt.shr93_ps",
                    Image =
                        @"\Data\ModData\SCS\Vehicles\Images\Trucks\ATS\MackAnthem\sideskirt.shr93_ps.jpg",
                    Description = "See screenshot for location.",
                },
                new ListItem {
                    Group = "Sideskirts Short",
                    Text = "93 Paint D shape",
                    Value = "sideskirt.shr93d_p",
                    Image =
                        @"\Data\ModData\SCS\Vehicles\Images\Trucks\ATS\MackAnthem\sideskirt.shr93d_p.jpg",
                    Description = "See screenshot for location.",
                },
                new ListItem {
                    Group = "Sideskirts Short",
                    Text = "93 Paint Chrome D shape",
                    Value = "sideskirt.shr93d_pc",
                    Image =
                        @"\Data\ModData\SCS\Vehicles\Images\Trucks\ATS\MackAnthem\sideskirt.shr93d_pc.jpg",
                    Description = "See screenshot for location.",
                },
                new ListItem {
                    Group = "Sideskirts Short",
                    Text = "93 Paint Chrome Step D shape",
                    Value = "sideskirt.shr93d_pcs",
                    Image =
                        @"\Data\ModData\SCS\Vehicles\Images\Trucks\ATS\MackAnthem\sideskirt.shr93d_pcs.jpg",
                    Description = "See screenshot for location.",
                },
                new ListItem {
                    Group = "Sideskirts Short",
                    Text = "93 Paint Step D shape",
                    Value = "sideskirt.shr93d_ps",
                    Image =
                        @"\Data\ModData\SCS\Vehicles\Images\Trucks\ATS\MackAnthem\sideskirt.shr93d_ps.jpg",
                    Description = "See screenshot for location.",
                },
                new ListItem {
                    Group = "Sideskirts Mid",
                    Text = "93 Paint",
                    Value = "sideskirt.mid93_p",
                    Image =
                        @"\Data\ModData\SCS\Vehicles\Images\Trucks\ATS\MackAnthem\sideskirt.mid93_p.jpg",
                    Description = "See screenshot for location.",
                },
                new ListItem {
                    Group = "Sideskirts Mid",
                    Text = "93 Paint Chrome",
                    Value = "sideskirt.mid93_pc",
                    Image =
                        @"\Data\ModData\SCS\Vehicles\Images\Trucks\ATS\MackAnthem\sideskirt.mid93_pc.jpg",
                    Description = "See screenshot for location.",
                },
                new ListItem {
                    Group = "Sideskirts Mid",
                    Text = "93 Paint D shape",
                    Value = "sideskirt.mid93d_p",
                    Image =
                        @"\Data\ModData\SCS\Vehicles\Images\Trucks\ATS\MackAnthem\sideskirt.mid93d_p.jpg",
                    Description = "See screenshot for location.",
                },
                new ListItem {
                    Group = "Sideskirts Mid",
                    Text = "93 Paint Chrome D shape",
                    Value = "sideskirt.mid93d_pc",
                    Image =
                        @"\Data\ModData\SCS\Vehicles\Images\Trucks\ATS\MackAnthem\sideskirt.mid93d_pc.jpg",
                    Description = "See screenshot for location.",
                },
                new ListItem {
                    Group = "Sideskirts Mid",
                    Text = "117 Paint",
                    Value = "sideskirt.mid117_p",
                    Image =
                        @"\Data\ModData\SCS\Vehicles\Images\Trucks\ATS\MackAnthem\sideskirt.mid117_p.jpg",
                    Description = "See screenshot for location.",
                },
                new ListItem {
                    Group = "Sideskirts Mid",
                    Text = "117 Paint Chrome",
                    Value = "sideskirt.mid117_pc",
                    Image =
                        @"\Data\ModData\SCS\Vehicles\Images\Trucks\ATS\MackAnthem\sideskirt.mid117_pc.jpg",
                    Description = "See screenshot for location.",
                },
                new ListItem {
                    Group = "Sideskirts Mid",
                    Text = "117 Paint Chrome Step",
                    Value = "sideskirt.mid117_pcs",
                    Image =
                        @"\Data\ModData\SCS\Vehicles\Images\Trucks\ATS\MackAnthem\sideskirt.mid117_pcs.jpg",
                    Description = "See screenshot for location.",
                },
                new ListItem {
                    Group = "Sideskirts Mid",
                    Text = "117 Paint Step",
                    Value = "sideskirt.mid117_ps",
                    Image =
                        @"\Data\ModData\SCS\Vehicles\Images\Trucks\ATS\MackAnthem\sideskirt.mid117_ps.jpg",
                    Description = "See screenshot for location.",
                },
                new ListItem {
                    Group = "Sideskirts Mid",
                    Text = "117 Paint D shape",
                    Value = "sideskirt.mid117d_p",
                    Image =
                        @"\Data\ModData\SCS\Vehicles\Images\Trucks\ATS\MackAnthem\sideskirt.mid117d_p.jpg",
                    Description = "See screenshot for location.",
                },
                new ListItem {
                    Group = "Sideskirts Mid",
                    Text = "117 Paint Chrome D shape",
                    Value = "sideskirt.mid117d_pc",
                    Image =
                        @"\Data\ModData\SCS\Vehicles\Images\Trucks\ATS\MackAnthem\sideskirt.mid117d_pc.jpg",
                    Description = "See screenshot for location.",
                },
                new ListItem {
                    Group = "Sideskirts Mid",
                    Text = "117 Paint Chrome Step D shape",
                    Value = "sideskirt.mid117d_pcs",
                    Image =
                        @"\Data\ModData\SCS\Vehicles\Images\Trucks\ATS\MackAnthem\sideskirt.mid117d_pcs.jpg",
                    Description = "See screenshot for location.",
                },
                new ListItem {
                    Group = "Sideskirts Mid",
                    Text = "117 Paint Step D shape",
                    Value = "sideskirt.mid117d_ps",
                    Image =
                        @"\Data\ModData\SCS\Vehicles\Images\Trucks\ATS\MackAnthem\sideskirt.mid117d_ps.jpg",
                    Description = "See screenshot for location.",
                },
                new ListItem {
                    Group = "Sideskirts Long",
                    Text = "117 Paint",
                    Value = "sideskirt.lng117_p",
                    Image =
                        @"\Data\ModData\SCS\Vehicles\Images\Trucks\ATS\MackAnthem\sideskirt.lng117_p.jpg",
                    Description = "See screenshot for location.",
                },
                new ListItem {
                    Group = "Sideskirts Long",
                    Text = "117 Paint Chrome",
                    Value = "sideskirt.lng117_pc",
                    Image =
                        @"\Data\ModData\SCS\Vehicles\Images\Trucks\ATS\MackAnthem\sideskirt.lng117_pc.jpg",
                    Description = "See screenshot for location.",
                },
                new ListItem {
                    Group = "Sideskirts Long",
                    Text = "117 Paint D shape",
                    Value = "sideskirt.lng117d_p",
                    Image =
                        @"\Data\ModData\SCS\Vehicles\Images\Trucks\ATS\MackAnthem\sideskirt.lng117d_p.jpg",
                    Description = "See screenshot for location.",
                },
                new ListItem {
                    Group = "Sideskirts Long",
                    Text = "117 Paint Chrome D shape",
                    Value = "sideskirt.lng117d_pc",
                    Image =
                        @"\Data\ModData\SCS\Vehicles\Images\Trucks\ATS\MackAnthem\sideskirt.lng117d_pc.jpg",
                    Description = "See screenshot for location.",
                },
                new ListItem {
                    Group = "Sideskirts Long",
                    Text = "142 Paint",
                    Value = "sideskirt.lng142_p",
                    Image =
                        @"\Data\ModData\SCS\Vehicles\Images\Trucks\ATS\MackAnthem\sideskirt.lng142_p.jpg",
                    Description = "See screenshot for location.",
                },
                new ListItem {
                    Group = "Sideskirts Long",
                    Text = "142 Paint Chrome",
                    Value = "sideskirt.lng142_pc",
                    Image =
                        @"\Data\ModData\SCS\Vehicles\Images\Trucks\ATS\MackAnthem\sideskirt.lng142_pc.jpg",
                    Description = "See screenshot for location.",
                },
                new ListItem {
                    Group = "Sideskirts Long",
                    Text = "142 Paint Chrome Step",
                    Value = "sideskirt.lng142_pcs",
                    Image =
                        @"\Data\ModData\SCS\Vehicles\Images\Trucks\ATS\MackAnthem\sideskirt.lng142_pcs.jpg",
                    Description = "See screenshot for location.",
                },
                new ListItem {
                    Group = "Sideskirts Long",
                    Text = "142 Paint Step",
                    Value = "sideskirt.lng142_ps",
                    Image =
                        @"\Data\ModData\SCS\Vehicles\Images\Trucks\ATS\MackAnthem\sideskirt.lng142_ps.jpg",
                    Description = "See screenshot for location.",
                },
                new ListItem {
                    Group = "Sideskirts Long",
                    Text = "142 Paint D shape",
                    Value = "sideskirt.lng142d_p",
                    Image =
                        @"\Data\ModData\SCS\Vehicles\Images\Trucks\ATS\MackAnthem\sideskirt.lng142d_p.jpg",
                    Description = "See screenshot for location.",
                },
                new ListItem {
                    Group = "Sideskirts Long",
                    Text = "142 Paint Chrome D shape",
                    Value = "sideskirt.lng142d_pc",
                    Image =
                        @"\Data\ModData\SCS\Vehicles\Images\Trucks\ATS\MackAnthem\sideskirt.lng142d_pc.jpg",
                    Description = "See screenshot for location.",
                },
                new ListItem {
                    Group = "Sideskirts Long",
                    Text = "142 Paint Chrome Step D shape",
                    Value = "sideskirt.lng142d_pcs",
                    Image =
                        @"\Data\ModData\SCS\Vehicles\Images\Trucks\ATS\MackAnthem\sideskirt.lng142d_pcs.jpg",
                    Description = "See screenshot for location.",
                },
                new ListItem {
                    Group = "Sideskirts Long",
                    Text = "142 Paint Step D shape",
                    Value = "sideskirt.lng142d_ps",
                    Image =
                        @"\Data\ModData\SCS\Vehicles\Images\Trucks\ATS\MackAnthem\sideskirt.lng142d_ps.jpg",
                    Description = "See screenshot for location.",
                }
            ]
        });
        // Shares the variant prefixes of the entry before it and carries two accessories, both in
        // Group '70 Roof Cap'. They reuse the two s70 roof cap keys of the previous entry with
        // labels of their own, and in both entries the key ending _ext is the one labelled
        // 'Exclusive'.
        vehicleSdkList.Add(new ScsVehicleVariable {
            InternalName = "mack.pinnacle",
            VehicleName = "MACK|Pinnacle",
            VehicleAuthor = "SCS Software",
            VehicleImage =
                @"Data\ModData\SCS\Vehicles\Images\TruckCabs\SCSMkPinnacle\pinnacle_70.jpg",
            VehicleType = ScsVehicleType.NewTrucks,
            Game = ScsGame.ATS,
            XmlDefinitionAuthor = "Weldetro & Caldabex",
            SoundItems = [new ListItem {
                Group = "SCS Software", Text = "Default sound", Value = "sound"
            }],
            VehicleVariants = [new Variant {
                    InternalName = "day.mack.pinnacle.cabin",
                    Name = "Day Cab",
                    Image =
                        @"Data\ModData\SCS\Vehicles\Images\TruckCabs\SCSMkPinnacle\pinnacle_dc.jpg"
                },
                new Variant {
                    InternalName = "s48.mack.pinnacle.cabin",
                    Name = "48 Sleeper",
                    Image =
                        @"Data\ModData\SCS\Vehicles\Images\TruckCabs\SCSMkPinnacle\pinnacle_48.jpg"
                },
                new Variant {
                    InternalName = "s70.mack.pinnacle.cabin",
                    Name = "70 Sleeper",
                    Image =
                        @"Data\ModData\SCS\Vehicles\Images\TruckCabs\SCSMkPinnacle\pinnacle_70.jpg"
                }
            ],
            AccessoryItems = [
                new ListItem {
                    Group = "70 Roof Cap",
                    Text = "Roof Cap 70",
                    Value = "cabdefl.s70_rcap",
                    Image =
                        @"\Data\ModData\SCS\Vehicles\Images\Trucks\ATS\MackPinnacle\cabdefl.s70_rcap.jpg",
                    Description = "See screenshot for location."
                },
                new ListItem {
                    Group = "70 Roof Cap",
                    Text = "Roof Cap 70 Exclusive",
                    Value = "cabdefl.s70_rcap_ext",
                    Image =
                        @"\Data\ModData\SCS\Vehicles\Images\Trucks\ATS\MackPinnacle\cabdefl.s70_rcap_ext.jpg",
                    Description = "See screenshot for location."
                }
            ]
        });
        // Entry whose twelve accessories all sit in one Group and share just two Text labels, six
        // items each, so Text cannot tell them apart. Only Value and Image differ for every item,
        // and Description repeats between the paint-only and paint-and-plastic forms. It shares
        // its image folder with the earlier OldTrucks entry of the same line, with its files
        // prefixed vnl18_ to keep them apart.
        vehicleSdkList.Add(new ScsVehicleVariable {
            InternalName = "volvo.vnl2018",
            VehicleName = "Volvo|VNL 2018",
            VehicleAuthor = "SCS Software",
            VehicleImage =
                @"Data\ModData\SCS\Vehicles\Images\TruckCabs\SCSVolVNL\vnl18_s860.jpg",
            VehicleType = ScsVehicleType.NewTrucks,
            Game = ScsGame.ATS,
            XmlDefinitionAuthor = "cydara",
            SoundItems = [new ListItem {
                Group = "SCS Software", Text = "Default sound", Value = "sound"
            }],
            VehicleVariants = [new Variant {
                    // Prefixes are day, s740 and s860; the sleeper Names repeat the prefix number,
                    // and the day cab's Name carries the number 300 although its prefix does not.
                    // The 860 sleeper picture is the main image.
                    InternalName = "day.volvo.vnl2018.cabin",
                    Name = "300 Day Cab",
                    Image =
                        @"Data\ModData\SCS\Vehicles\Images\TruckCabs\SCSVolVNL\vnl18_300.jpg"
                },
                new Variant {
                    InternalName = "s740.volvo.vnl2018.cabin",
                    Name = "740 Sleeper",
                    Image =
                        @"Data\ModData\SCS\Vehicles\Images\TruckCabs\SCSVolVNL\vnl18_s740.jpg"
                },
                new Variant {
                    InternalName = "s860.volvo.vnl2018.cabin",
                    Name = "860 Sleeper",
                    Image =
                        @"Data\ModData\SCS\Vehicles\Images\TruckCabs\SCSVolVNL\vnl18_s860.jpg"
                }
            ],
            AccessoryItems = [
                new ListItem {
                    // Each key combines two choices. The first is pntb, pntw, pnt2b or pnt2w: b or
                    // w matches black or white text in the first part of Description, and pnt2
                    // matches the 'Paint and Plastic' label. The second is a missing suffix, _l or
                    // _w, which chooses the second part of Description. For example,
                    // 'mudflaps.pnt2w_aero_l' describes white text with 'Black MF (white logo,
                    // black text)'. Each Description is three literals joined with +, and its
                    // "\\n\\n" pieces are the same literal backslash-n pairs as in the tank
                    // descriptions above, not blank lines.
                    Group = "Wheel Fairings",
                    Value = "mudflaps.pntb_aero",
                    Text = "Flow Below (Aero, Paint only)",
                    Image =
                        @"\Data\ModData\SCS\Vehicles\Images\Trucks\ATS\VolvoVNL18\mudflaps.pntb_aero.jpg",
                    Description =
                        "See screenshot for location.\\n\\n" +
                        "Flow Below (black text) with Black MF (white text).\\n\\n" +
                        "Located under mudflaps in game."
                },
                new ListItem {
                    Group = "Wheel Fairings",
                    Value = "mudflaps.pntb_aero_l",
                    Text = "Flow Below (Aero, Paint only)",
                    Image =
                        @"\Data\ModData\SCS\Vehicles\Images\Trucks\ATS\VolvoVNL18\mudflaps.pntb_aero_l.jpg",
                    Description =
                        "See screenshot for location.\\n\\n" +
                        "Flow Below (black text) with Black MF (white logo, black text).\\n\\n" +
                        "Located under mudflaps in game."
                },
                new ListItem {
                    Group = "Wheel Fairings",
                    Value = "mudflaps.pntb_aero_w",
                    Text = "Flow Below (Aero, Paint only)",
                    Image =
                        @"\Data\ModData\SCS\Vehicles\Images\Trucks\ATS\VolvoVNL18\mudflaps.pntb_aero_w.jpg",
                    Description =
                        "See screenshot for location.\\n\\n" +
                        "Flow Below (black text) with White MF (black text).\\n\\n" +
                        "Located under mudflaps in game."
                },
                new ListItem {
                    Group = "Wheel Fairings",
                    Value = "mudflaps.pntw_aero",
                    Text = "Flow Below (Aero, Paint only)",
                    Image =
                        @"\Data\ModData\SCS\Vehicles\Images\Trucks\ATS\VolvoVNL18\mudflaps.pntw_aero.jpg",
                    Description =
                        "See screenshot for location.\\n\\n" +
                        "Flow Below (white text) with Black MF (white text).\\n\\n" +
                        "Located under mudflaps in game."
                },
                new ListItem {
                    Group = "Wheel Fairings",
                    Value = "mudflaps.pntw_aero_l",
                    Text = "Flow Below (Aero, Paint only)",
                    Image =
                        @"\Data\ModData\SCS\Vehicles\Images\Trucks\ATS\VolvoVNL18\mudflaps.pntw_aero_l.jpg",
                    Description =
                        "See screenshot for location.\\n\\n" +
                        "Flow Below (white text) with Black MF (white logo, black text).\\n\\n" +
                        "Located under mudflaps in game."
                },
                new ListItem {
                    Group = "Wheel Fairings",
                    Value = "mudflaps.pntw_aero_w",
                    Text = "Flow Below (Aero, Paint only)",
                    Image =
                        @"\Data\ModData\SCS\Vehicles\Images\Trucks\ATS\VolvoVNL18\mudflaps.pntw_aero_w.jpg",
                    Description =
                        "See screenshot for location.\\n\\n" +
                        "Flow Below (white text) with White MF (black text).\\n\\n" +
                        "Located under mudflaps in game."
                },
                new ListItem {
                    Group = "Wheel Fairings",
                    Value = "mudflaps.pnt2b_aero",
                    Text = "Flow Below (Aero, Paint and Plastic)",
                    Image =
                        @"\Data\ModData\SCS\Vehicles\Images\Trucks\ATS\VolvoVNL18\mudflaps.pnt2b_aero.jpg",
                    Description =
                        "See screenshot for location.\\n\\n" +
                        "Flow Below (black text) with Black MF (white text).\\n\\n" +
                        "Located under mudflaps in game."
                },
                new ListItem {
                    Group = "Wheel Fairings",
                    Value = "mudflaps.pnt2b_aero_l",
                    Text = "Flow Below (Aero, Paint and Plastic)",
                    Image =
                        @"\Data\ModData\SCS\Vehicles\Images\Trucks\ATS\VolvoVNL18\mudflaps.pnt2b_aero_l.jpg",
                    Description =
                        "See screenshot for location.\\n\\n" +
                        "Flow Below (black text) with Black MF (white logo, black text).\\n\\n" +
                        "Located under mudflaps in game."
                },
                new ListItem {
                    Group = "Wheel Fairings",
                    Value = "mudflaps.pnt2b_aero_w",
                    Text = "Flow Below (Aero, Paint and Plastic)",
                    Image =
                        @"\Data\ModData\SCS\Vehicles\Images\Trucks\ATS\VolvoVNL18\mudflaps.pnt2b_aero_w.jpg",
                    Description =
                        "See screenshot for location.\\n\\n" +
                        "Flow Below (black text) with White MF (black text).\\n\\n" +
                        "Located under mudflaps in game."
                },
                new ListItem {
                    Group = "Wheel Fairings",
                    Value = "mudflaps.pnt2w_aero",
                    Text = "Flow Below (Aero, Paint and Plastic)",
                    Image =
                        @"\Data\ModData\SCS\Vehicles\Images\Trucks\ATS\VolvoVNL18\mudflaps.pnt2w_aero.jpg",
                    Description =
                        "See screenshot for location.\\n\\n" +
                        "Flow Below (white text) with Black MF (white text).\\n\\n" +
                        "Located under mudflaps in game."
                },
                new ListItem {
                    Group = "Wheel Fairings",
                    Value = "mudflaps.pnt2w_aero_l",
                    Text = "Flow Below (Aero, Paint and Plastic)",
                    Image =
                        @"\Data\ModData\SCS\Vehicles\Images\Trucks\ATS\VolvoVNL18\mudflaps.pnt2w_aero_l.jpg",
                    Description =
                        "See screenshot for location.\\n\\n" +
                        "Flow Below (white text) with Black MF (white logo, black text).\\n\\n" +
                        "Located under mudflaps in game."
                },
                new ListItem {
                    Group = "Wheel Fairings",
                    Value = "mudflaps.pnt2w_aero_w",
                    Text = "Flow Below (Aero, Paint and Plastic)",
                    Image =
                        @"\Data\ModData\SCS\Vehicles\Images\Trucks\ATS\VolvoVNL18\mudflaps.pnt2w_aero_w.jpg",
                    Description =
                        "See screenshot for location.\\n\\n" +
                        "Flow Below (white text) with White MF (black text).\\n\\n" +
                        "Located under mudflaps in game."
                }
            ]
        });
        // Entry with six variants, the most in this method, pairing each cab size with an sb form.
        // Its eight accessories sit under Hood, Front Bumper and a grill group, with Value written
        // first in each initializer.
        vehicleSdkList.Add(new ScsVehicleVariable {
            InternalName = "westernstar.49x",
            VehicleName = "Western Star|49x",
            VehicleAuthor = "SCS Software",
            VehicleImage =
                @"Data\ModData\SCS\Vehicles\Images\TruckCabs\SCSWest49X\ws_sfa_72.jpg",
            VehicleType = ScsVehicleType.NewTrucks,
            Game = ScsGame.ATS,
            XmlDefinitionAuthor = "Weldetro and cydara",
            SoundItems = [new ListItem {
                Group = "SCS Software", Text = "Default sound", Value = "sound"
            }],
            VehicleVariants = [new Variant {
                    // Prefixes day, s48 and s72 each have a twin with sb appended, giving daysb,
                    // s48sb and s72sb. Plain variants use files tagged ws_sfa and the sb twins use
                    // files tagged ws_sba, each with the same cab suffix. The main image is the
                    // plain s72 picture rather than the last variant's, so the main image is the
                    // image of some variant, not always the final one.
                    InternalName = "day.westernstar.49x.cabin",
                    Name = "Day Cab",
                    Image =
                        @"Data\ModData\SCS\Vehicles\Images\TruckCabs\SCSWest49X\ws_sfa_dc.jpg"
                },
                new Variant {
                    InternalName = "daysb.westernstar.49x.cabin",
                    Name = "Day Cab sb",
                    Image =
                        @"Data\ModData\SCS\Vehicles\Images\TruckCabs\SCSWest49X\ws_sba_dc.jpg"
                },
                new Variant {
                    InternalName = "s48.westernstar.49x.cabin",
                    Name = "48 Sleeper",
                    Image =
                        @"Data\ModData\SCS\Vehicles\Images\TruckCabs\SCSWest49X\ws_sfa_48.jpg"
                },
                new Variant {
                    InternalName = "s48sb.westernstar.49x.cabin",
                    Name = "48sb  Sleeper",
                    Image =
                        @"Data\ModData\SCS\Vehicles\Images\TruckCabs\SCSWest49X\ws_sba_48.jpg"
                },
                new Variant {
                    InternalName = "s72.westernstar.49x.cabin",
                    Name = "72 Sleeper",
                    Image =
                        @"Data\ModData\SCS\Vehicles\Images\TruckCabs\SCSWest49X\ws_sfa_72.jpg"
                },
                new Variant {
                    InternalName = "s72sb.westernstar.49x.cabin",
                    Name = "72sb Sleeper",
                    Image =
                        @"Data\ModData\SCS\Vehicles\Images\TruckCabs\SCSWest49X\ws_sba_72.jpg"
                }
            ],
            AccessoryItems = [
                new ListItem {
                    // Four bumper keys end in _sb, the tag the twin cabs above carry in their
                    // prefixes. No field links an accessory to a variant, though, so which cabs an
                    // item fits is not checked anywhere in this method.
                    Value = "hood.power",
                    Text = "Power",
                    Group = "Hood",
                    Image =
                        @"\Data\ModData\SCS\Vehicles\Images\Trucks\ATS\WestStar49x\hood.power.jpg",
                    Description = "See screenshot for location."
                },
                new ListItem {
                    Value = "bumper.paint",
                    Text = "Painted Normal",
                    Group = "Front Bumper",
                    Image =
                        @"\Data\ModData\SCS\Vehicles\Images\Trucks\ATS\WestStar49x\bumper.paint.jpg",
                    Description = "See screenshot for location."
                },
                new ListItem {
                    Value = "bumper.pnt_log",
                    Text = "Painted Logger Bumper",
                    Group = "Front Bumper",
                    Image =
                        @"\Data\ModData\SCS\Vehicles\Images\Trucks\ATS\WestStar49x\bumper.pnt_log.jpg",
                    Description = "See screenshot for location."
                },
                new ListItem {
                    Value = "bumper.paint_sb",
                    Text = "Painted Bumper Short Hood",
                    Group = "Front Bumper",
                    Image =
                        @"\Data\ModData\SCS\Vehicles\Images\Trucks\ATS\WestStar49x\bumper.paint_sb.jpg",
                    Description = "See screenshot for location."
                },
                new ListItem {
                    Value = "bumper.paint2_sb",
                    Text = "Painted Bumper 2 Short hood",
                    Group = "Front Bumper",
                    Image =
                        @"\Data\ModData\SCS\Vehicles\Images\Trucks\ATS\WestStar49x\bumper.paint2_sb.jpg",
                    Description = "See screenshot for location."
                },
                new ListItem {
                    Value = "bumper.pnt_log_sb",
                    Text = "Painted Logger Bumper ",
                    Group = "Front Bumper",
                    Image =
                        @"\Data\ModData\SCS\Vehicles\Images\Trucks\ATS\WestStar49x\bumper.pnt_log_sb.jpg",
                    Description = "See screenshot for location."
                },
                new ListItem {
                    Value = "bumper.pnt2_log_sb",
                    Text = "Painted Logger Bumper 2",
                    Group = "Front Bumper",
                    Image =
                        @"\Data\ModData\SCS\Vehicles\Images\Trucks\ATS\WestStar49x\bumper.pnt2_log_sb.jpg",
                    Description = "See screenshot for location."
                },
                new ListItem {
                    Value = "f_grill.paint",
                    Text = "Front Bull Bar Painted",
                    Group = "Front Grill ",
                    Image =
                        @"\Data\ModData\SCS\Vehicles\Images\Trucks\ATS\WestStar49x\f_grill.paint.jpg",
                    Description = "See screenshot for location."
                }
            ]
        });
        // Entry with only two variants, a day cab and a 72 sleeper keyed s72_rr, and twenty-three
        // accessories across eight groups. The s72_rr prefix is also used by two earlier entries,
        // but each variant key includes its own entry's InternalName, so the three keys stay
        // distinct.
        vehicleSdkList.Add(new ScsVehicleVariable {
            InternalName = "westernstar.57x",
            VehicleName = "Western Star|57x",
            VehicleAuthor = "SCS Software",
            VehicleImage =
                @"Data\ModData\SCS\Vehicles\Images\TruckCabs\SCSWest57X\s72rr.jpg",
            VehicleType = ScsVehicleType.NewTrucks,
            Game = ScsGame.ATS,
            XmlDefinitionAuthor = "Weldetro and cydara",
            SoundItems = [new ListItem {
                Group = "SCS Software", Text = "Default sound", Value = "sound"
            }],
            VehicleVariants = [new Variant {
                    // File names are day.jpg and s72rr.jpg, the second being the prefix with its
                    // underscore dropped; that picture is also the main image.
                    InternalName = "day.westernstar.57x.cabin",
                    Name = "Day Cab",
                    Image =
                        @"Data\ModData\SCS\Vehicles\Images\TruckCabs\SCSWest57X\day.jpg"
                },
                new Variant {
                    InternalName = "s72_rr.westernstar.57x.cabin",
                    Name = "72 Sleeper",
                    Image =
                        @"Data\ModData\SCS\Vehicles\Images\TruckCabs\SCSWest57X\s72rr.jpg"
                }
            ],
            AccessoryItems = [
                new ListItem {
                    // Several items reuse another item's preview. 'Day Aero II' in both the cabin
                    // and side deflector groups points at the file of the 'Day Aero' item beside
                    // it. The left and right hood mirrors share one file per finish, with the fl_
                    // or fr_ start of Value the only difference. Sideskirt Text strings carry
                    // fitting notes such as tank size, and Group names the cab, '(72 Sleeper)' or
                    // '(Day)'; as elsewhere, these are labels, not checks.
                    Value = "bumper.paint",
                    Text = "Paint",
                    Group = "Front Bumper",
                    Image =
                        @"\Data\ModData\SCS\Vehicles\Images\Trucks\ATS\WestStar57x\bumper.paint.jpg",
                    Description = "See screenshot for location."
                },
                new ListItem {
                    Value = "cabdefl.day_std",
                    Text = "Day Standard",
                    Group = "Cabin Deflectors",
                    Image =
                        @"\Data\ModData\SCS\Vehicles\Images\Trucks\ATS\WestStar57x\cabdefl.day_std.jpg",
                    Description = "See screenshot for location."
                },
                new ListItem {
                    Value = "cabdefl.day_aero",
                    Text = "Day Aero",
                    Group = "Cabin Deflectors",
                    Image =
                        @"\Data\ModData\SCS\Vehicles\Images\Trucks\ATS\WestStar57x\cabdefl.day_aero.jpg",
                    Description = "See screenshot for location."
                },
                new ListItem {
                    Value = "cabdefl.day_aero2",
                    Text = "Day Aero II",
                    Group = "Cabin Deflectors",
                    Image =
                        @"\Data\ModData\SCS\Vehicles\Images\Trucks\ATS\WestStar57x\cabdefl.day_aero.jpg",
                    Description = "See screenshot for location."
                },
                new ListItem {
                    Value = "cabdefl.s72_rr_a",
                    Text = "72 Sleeper Aero",
                    Group = "Cabin Deflectors",
                    Image =
                        @"\Data\ModData\SCS\Vehicles\Images\Trucks\ATS\WestStar57x\cabdefl.s72_rr_a.jpg",
                    Description = "See screenshot for location."
                },
                new ListItem {
                    Value = "cabdefl.s72_rr_ax",
                    Text = "72 Sleeper AeroX",
                    Group = "Cabin Deflectors",
                    Image =
                        @"\Data\ModData\SCS\Vehicles\Images\Trucks\ATS\WestStar57x\cabdefl.s72_rr_ax.jpg",
                    Description = "See screenshot for location."
                },
                new ListItem {
                    Value = "sunshield.stock",
                    Text = "Standard Sunshield",
                    Group = "Sun Visor",
                    Image =
                        @"\Data\ModData\SCS\Vehicles\Images\Trucks\ATS\WestStar57x\sunshield.stock.jpg",
                    Description = "See screenshot for location."
                },
                new ListItem {
                    Value = "s_deflector.day_aero",
                    Text = "Day Aero",
                    Group = "Side Deflectors",
                    Image =
                        @"\Data\ModData\SCS\Vehicles\Images\Trucks\ATS\WestStar57x\s_deflector.day_aero.jpg",
                    Description = "See screenshot for location."
                },
                new ListItem {
                    Value = "s_deflector.day_aero2",
                    Text = "Day Aero II",
                    Group = "Side Deflectors",
                    Image =
                        @"\Data\ModData\SCS\Vehicles\Images\Trucks\ATS\WestStar57x\s_deflector.day_aero.jpg",
                    Description = "See screenshot for location."
                },
                new ListItem {
                    Value = "s_deflector.s72_a",
                    Text = "72 Sleeper Aero",
                    Group = "Side Deflectors",
                    Image =
                        @"\Data\ModData\SCS\Vehicles\Images\Trucks\ATS\WestStar57x\s_deflector.s72_a.jpg",
                    Description = "See screenshot for location."
                },
                new ListItem {
                    Value = "s_deflector.s72_ax",
                    Text = "72 Sleeper AeroX",
                    Group = "Side Deflectors",
                    Image =
                        @"\Data\ModData\SCS\Vehicles\Images\Trucks\ATS\WestStar57x\s_deflector.s72_ax.jpg",
                    Description = "See screenshot for location."
                },
                new ListItem {
                    Value = "mirror.paint",
                    Text = "Paint",
                    Group = "Main Mirrors",
                    Image =
                        @"\Data\ModData\SCS\Vehicles\Images\Trucks\ATS\WestStar57x\mirror.paint.jpg",
                    Description = "See screenshot for location."
                },
                new ListItem {
                    Value = "fl_mirror.paint",
                    Text = "Front Left Paint",
                    Group = "Front Mirrors (hood mirrors)",
                    Image =
                        @"\Data\ModData\SCS\Vehicles\Images\Trucks\ATS\WestStar57x\f_mirror.paint.jpg",
                    Description = "See screenshot for location."
                },
                new ListItem {
                    Value = "fl_mirror.paint_chrome",
                    Text = "Front Left Paint and Chrome",
                    Group = "Front Mirrors (hood mirrors)",
                    Image =
                        @"\Data\ModData\SCS\Vehicles\Images\Trucks\ATS\WestStar57x\f_mirror.paint_chrome.jpg",
                    Description = "See screenshot for location."
                },
                new ListItem {
                    Value = "fr_mirror.paint",
                    Text = "Front Right Paint",
                    Group = "Front Mirrors (hood mirrors)",
                    Image =
                        @"\Data\ModData\SCS\Vehicles\Images\Trucks\ATS\WestStar57x\f_mirror.paint.jpg",
                    Description = "See screenshot for location."
                },
                new ListItem {
                    Value = "fr_mirror.paint_chrome",
                    Text = "Front Right Paint and Chrome",
                    Group = "Front Mirrors (hood mirrors)",
                    Image =
                        @"\Data\ModData\SCS\Vehicles\Images\Trucks\ATS\WestStar57x\f_mirror.paint_chrome.jpg",
                    Description = "See screenshot for location."
                },
                new ListItem {
                    Value = "sideskirt.lng_fnd_pt",
                    Text = "Duty Paint (rear of front fenders only, all tanks)",
                    Group = "Sideskirts (72 Sleeper)",
                    Image =
                        @"\Data\ModData\SCS\Vehicles\Images\Trucks\ATS\WestStar57x\sideskirt.lng_fnd_pt.jpg",
                    Description = "See screenshot for location."
                },
                new ListItem {
                    Value = "sideskirt.lng_hlf_pt",
                    Text = "Paint (half length, all tanks)",
                    Group = "Sideskirts (72 Sleeper)",
                    Image =
                        @"\Data\ModData\SCS\Vehicles\Images\Trucks\ATS\WestStar57x\sideskirt.lng_hlf_pt.jpg",
                    Description = "See screenshot for location."
                },
                new ListItem {
                    Value = "sideskirt.lng20_pt",
                    Text = "Paint (full length, 200gal tanks)",
                    Group = "Sideskirts (72 Sleeper)",
                    Image =
                        @"\Data\ModData\SCS\Vehicles\Images\Trucks\ATS\WestStar57x\sideskirt.lng20_pt.jpg",
                    Description = "See screenshot for location."
                },
                new ListItem {
                    Value = "sideskirt.lng24_pt",
                    Text = "Paint (full length, 240gal tanks)",
                    Group = "Sideskirts (72 Sleeper)",
                    Image =
                        @"\Data\ModData\SCS\Vehicles\Images\Trucks\ATS\WestStar57x\sideskirt.lng24_pt.jpg",
                    Description = "See screenshot for location."
                },
                new ListItem {
                    Value = "sideskirt.shr_pt",
                    Text = "Paint (full length, 120gal alum tank no steps only)",
                    Group = "Sideskirts (Day)",
                    Image =
                        @"\Data\ModData\SCS\Vehicles\Images\Trucks\ATS\WestStar57x\sideskirt.shr_pt.jpg",
                    Description = "See screenshot for location."
                },
                new ListItem {
                    Value = "sideskirt.shr12_fnd_pt",
                    Text = "Duty Paint (rear of front fenders, 120gal tanks)",
                    Group = "Sideskirts (Day)",
                    Image =
                        @"\Data\ModData\SCS\Vehicles\Images\Trucks\ATS\WestStar57x\sideskirt.shr12_fnd_pt.jpg",
                    Description = "See screenshot for location."
                },
                new ListItem {
                    Value = "sideskirt.shr16_fnd_pt",
                    Text = "Duty Paint (rear of front fenders, 160gal tanks)",
                    Group = "Sideskirts (Day)",
                    Image =
                        @"\Data\ModData\SCS\Vehicles\Images\Trucks\ATS\WestStar57x\sideskirt.shr16_fnd_pt.jpg",
                    Description = "See screenshot for location."
                }
            ]
        });
        // Last entry added to the list, with three variants and ten accessories. The sideskirt
        // keys day, s54 and s82 match the variant prefixes one for one, and some Text strings name
        // the cab an item suits, such as 'Sleeper 54 Cab'.
        vehicleSdkList.Add(new ScsVehicleVariable {
            InternalName = "westernstar.5700xe",
            VehicleName = "Western Star|5700XE",
            VehicleAuthor = "SCS Software",
            VehicleImage =
                @"Data\ModData\SCS\Vehicles\Images\TruckCabs\SCSWest5700XE\s82.jpg",
            VehicleType = ScsVehicleType.NewTrucks,
            Game = ScsGame.ATS,
            XmlDefinitionAuthor = "cydara",
            SoundItems = [new ListItem {
                Group = "SCS Software", Text = "Default sound", Value = "sound"
            }],
            VehicleVariants = [new Variant {
                    // Prefixes day, s54 and s82 map to files day.jpg, s54.jpg and s82.jpg, so here
                    // every variant file name equals its prefix. The s82 picture also supplies the
                    // main image.
                    InternalName = "day.westernstar.5700xe.cabin",
                    Name = "Day Cab",
                    Image =
                        @"Data\ModData\SCS\Vehicles\Images\TruckCabs\SCSWest5700XE\day.jpg"
                },
                new Variant {
                    InternalName = "s54.westernstar.5700xe.cabin",
                    Name = "54 Sleeper",
                    Image =
                        @"Data\ModData\SCS\Vehicles\Images\TruckCabs\SCSWest5700XE\s54.jpg"
                },
                new Variant {
                    InternalName = "s82.westernstar.5700xe.cabin",
                    Name = "82 Sleeper",
                    Image =
                        @"Data\ModData\SCS\Vehicles\Images\TruckCabs\SCSWest5700XE\s82.jpg"
                }
            ],
            AccessoryItems = [
                new ListItem {
                    // The sun visor keys split day and sleeper cabs through the _day and _slp
                    // suffixes. For all ten items in this list the preview file name is exactly
                    // the Value plus '.jpg', so the preview path of a new item here can be built
                    // from its key.
                    Value = "cabdefl.s82",
                    Text = "Sleeper 82 Cab",
                    Group = "Cabin Deflectors",
                    Image =
                        @"\Data\ModData\SCS\Vehicles\Images\Trucks\ATS\WestStar5700xe\cabdefl.s82.jpg",
                    Description = "See screenshot for location."
                },
                new ListItem {
                    Value = "f_fender.stock",
                    Text = "Standard (all cabs)",
                    Group = "Front Fender",
                    Image =
                        @"\Data\ModData\SCS\Vehicles\Images\Trucks\ATS\WestStar5700xe\f_fender.stock.jpg",
                    Description = "See screenshot for location."
                },
                new ListItem {
                    Value = "sunshield.stock_day",
                    Text = "Day Cab",
                    Group = "Sun Visor",
                    Image =
                        @"\Data\ModData\SCS\Vehicles\Images\Trucks\ATS\WestStar5700xe\sunshield.stock_day.jpg",
                    Description = "See screenshot for location."
                },
                new ListItem {
                    Value = "sunshield.stock_slp",
                    Text = "Sleeper Cabs",
                    Group = "Sun Visor",
                    Image =
                        @"\Data\ModData\SCS\Vehicles\Images\Trucks\ATS\WestStar5700xe\sunshield.stock_slp.jpg",
                    Description = "See screenshot for location."
                },
                new ListItem {
                    Value = "bumper.duty",
                    Text = "Duty",
                    Group = "Bumper",
                    Image =
                        @"\Data\ModData\SCS\Vehicles\Images\Trucks\ATS\WestStar5700xe\bumper.duty.jpg",
                    Description = "See screenshot for location."
                },
                new ListItem {
                    Value = "bumper.stock",
                    Text = "Stock",
                    Group = "Bumper",
                    Image =
                        @"\Data\ModData\SCS\Vehicles\Images\Trucks\ATS\WestStar5700xe\bumper.stock.jpg",
                    Description = "See screenshot for location."
                },
                new ListItem {
                    Value = "bumper.highway",
                    Text = "Exclusive",
                    Group = "Bumper",
                    Image =
                        @"\Data\ModData\SCS\Vehicles\Images\Trucks\ATS\WestStar5700xe\bumper.highway.jpg",
                    Description = "See screenshot for location."
                },
                new ListItem {
                    Value = "sideskirt.day",
                    Text = "Day Cab",
                    Group = "Sideskirts",
                    Image =
                        @"\Data\ModData\SCS\Vehicles\Images\Trucks\ATS\WestStar5700xe\sideskirt.day.jpg",
                    Description = "See screenshot for location."
                },
                new ListItem {
                    Value = "sideskirt.s54",
                    Text = "Sleeper 54 Cab",
                    Group = "Sideskirts",
                    Image =
                        @"\Data\ModData\SCS\Vehicles\Images\Trucks\ATS\WestStar5700xe\sideskirt.s54.jpg",
                    Description = "See screenshot for location."
                },
                new ListItem {
                    Value = "sideskirt.s82",
                    Text = "Sleeper 82 Cab",
                    Group = "Sideskirts",
                    Image =
                        @"\Data\ModData\SCS\Vehicles\Images\Trucks\ATS\WestStar5700xe\sideskirt.s82.jpg",
                    Description = "See screenshot for location."
                }
            ]
        });
        // Hands back the list built above itself, not a copy, so the caller owns it. The next call
        // constructs a new list and new entries, so changes made through this reference never show
        // up in later results.
        return vehicleSdkList;
    }
}
