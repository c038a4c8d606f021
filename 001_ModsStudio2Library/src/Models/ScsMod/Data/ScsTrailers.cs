/*
 * Builds the built-in catalogue of trailer definitions for the ScsGame.ATS game as a list of
 * ScsVehicleVariable objects. DefaultAtsTrailers creates a new list and appends sixteen hard-coded
 * entries in a fixed order. Each entry carries an InternalName key, a display name, a preview
 * image path, a set of body variants and, for all but one entry, a list of accessory items with
 * their keys, labels, groups and notes. Nothing is read from disk or cached, and no state is
 * shared between calls.
 */
using System;
using System.Collections.Generic;
using ModsStudio2Library.Models.ScsMod.Variables;

namespace ModsStudio2Library.Models.ScsMod.Data;

public partial class ScsTrailers
{
    /// <summary>
    /// Takes no input and has no branches, so its result depends only on the literals below. Every
    /// call allocates a fresh list and fresh entry, variant and accessory objects. A caller can
    /// therefore edit or sort what it gets without changing what the next call returns. All sixteen
    /// entries set VehicleType to ScsVehicleType.Trailers and Game to ScsGame.ATS. Their
    /// InternalName values are all distinct, from scs.bottomdumper to prestige.distinction, so
    /// InternalName can pick out one trailer. The list index only reflects the order of the Add
    /// calls.
    /// </summary>
    public static List<ScsVehicleVariable> DefaultAtsTrailers()
    {
        // The list starts empty and grows by one for each of the sixteen Add calls below. No call
        // adds null. To add a trailer, append another Add before the return. Its index in the
        // result is then its position among these calls. Consumers that keep list order will show
        // it in that place.
        var returnTrailers = new List<ScsVehicleVariable>();

        #region SCS Bottom Dumper
        // The bottom dumper entry has four body variants, split evenly between a horizontal group
        // and a vertical group, and sixteen accessory items. Its VehicleImage points at the same
        // file as the first variant's Image, so the entry preview and the Horizontal 28 preview
        // are one picture. The Group labels of both variants and accessories carry a painting
        // constraint in parentheses, such as solid colour only or skin template. That is the only
        // place this entry records that constraint; no separate flag holds it.
        returnTrailers.Add(
            new()
            {
                InternalName = "scs.bottomdumper",
                VehicleName = "SCS|Bottom Dumper",
                VehicleAuthor = "SCS Software",
                VehicleImage = @"Data\ModData\SCS\Vehicles\Images\TrailerPreviews\ATS\SCSBotDumper\horiz28.jpg",
                VehicleType = ScsVehicleType.Trailers,
                Game = ScsGame.ATS,
                XmlDefinitionAuthor = "Weldetro",
                VehicleVariants =
                [
                    new()
                    {
                        // Variant objects pair a key with display data. InternalName holds the
                        // body key with a body. prefix, Name is the human label, Group gathers
                        // variants under a shared heading, and Image is that variant's own
                        // preview. For example, body.vert_45 has the Name "Vertical 45", sits
                        // under the vertical group, and uses vert45.jpg. The image file names drop
                        // the underscore found in the keys. This means an image path cannot be
                        // built from the key and has to be written out for each variant.
                        InternalName = "body.horiz_28",
                        Name = "Horizontal 28",
                        Group = "Horizontal Bottom Dumper (Solid Colour only)",
                        Image = @"Data\ModData\SCS\Vehicles\Images\TrailerPreviews\ATS\SCSBotDumper\horiz28.jpg"
                    },
                    new()
                    {
                        InternalName = "body.horiz_45",
                        Name = "Horizontal 45",
                        Group = "Horizontal Bottom Dumper (Solid Colour only)",
                        Image = @"Data\ModData\SCS\Vehicles\Images\TrailerPreviews\ATS\SCSBotDumper\horiz45.jpg"
                    },
                    new()
                    {
                        InternalName = "body.vert_28",
                        Name = "Vertical 28",
                        Group = "Vertical Bottom Dumper (Solid Colour only)",
                        Image = @"Data\ModData\SCS\Vehicles\Images\TrailerPreviews\ATS\SCSBotDumper\vert28.jpg"
                    },
                    new()
                    {
                        InternalName = "body.vert_45",
                        Name = "Vertical 45",
                        Group = "Vertical Bottom Dumper (Solid Colour only)",
                        Image = @"Data\ModData\SCS\Vehicles\Images\TrailerPreviews\ATS\SCSBotDumper\vert45.jpg"
                    }
                ],
                AccessoryItems = [
                    new()
                    {
                        // Accessory items use Value as the part key, Text as the label, Group as
                        // the heading, and an optional Description. The key prefix before the dot
                        // does not decide the heading. chassis.ch_28 and the other ch_ keys sit
                        // under "Chassis (Skin Template)", while chassis.dolly and
                        // chassis.dolly_conv2a, which share the chassis prefix, sit under a
                        // separate dolly group. All ten chassis items, dollies included, carry the
                        // same Description string. The fender, mudflap and bumper items have no
                        // Description.
                        Value = "f_fender.paint_28",
                        Text = "Painted 28",
                        Group = "Front Fender (Solid Colour only)"
                    },
                    new()
                    {
                        Value = "f_fender.paint_45",
                        Text = "Painted 45",
                        Group = "Front Fender (Solid Colour only)"
                    },
                    new()
                    {
                        Value = "f_mudflap.simple",
                        Text = "Standard",
                        Group = "Front Mudflaps (Solid Colour only)"
                    },
                    new()
                    {
                        Value = "f_mudflap.exclusive",
                        Text = "Exclusive",
                        Group = "Front Mudflaps (Solid Colour only)"
                    },

                    new()
                    {
                        Value = "chassis.ch_28",
                        Text = "28 Single",
                        Group = "Chassis (Skin Template)",
                        Description = "Chassis includes rear fenders, rear mudflap and rear bumper."
                    },
                    new() {
                        Value = "chassis.ch_28_d",
                        Text = "28 (Double and Roucky Mountain Double)",
                        Group = "Chassis (Skin Template)",
                        Description = "Chassis includes rear fenders, rear mudflap and rear bumper."
                    },
                    new() {
                        Value = "chassis.ch_28_dh",
                        Text = "28 Double (with hook)",
                        Group = "Chassis (Skin Template)",
                        Description = "Chassis includes rear fenders, rear mudflap and rear bumper."
                    },
                    new() {
                        Value = "chassis.ch_28_h",
                        Text = "28 Single (Double config)",
                        Group = "Chassis (Skin Template)",
                        Description = "Chassis includes rear fenders, rear mudflap and rear bumper."
                    },
                    new() {
                        Value = "chassis.ch_40_2a",
                        Text = "40 2 axel (Single and Turnpike Double)",
                        Group = "Chassis (Skin Template)",
                        Description = "Chassis includes rear fenders, rear mudflap and rear bumper."
                    },
                    new() {
                        Value = "chassis.ch_40_2a_h",
                        Text = "40 2 axel (Double and Turnpike Double)",
                        Group = "Chassis (Skin Template)",
                        Description = "Chassis includes rear fenders, rear mudflap and rear bumper."
                    },
                    new() {
                        Value = "chassis.ch_45_3a",
                        Text = "45 Single 3 axel",
                        Group = "Chassis (Skin Template)",
                        Description = "Chassis includes rear fenders, rear mudflap and rear bumper."
                    },
                    new() {
                        Value = "chassis.ch_45_3a_h",
                        Text = "45 3 axel (Double config)",
                        Group = "Chassis (Skin Template)",
                        Description = "Chassis includes rear fenders, rear mudflap and rear bumper."
                    },
                    new() {
                        Value = "chassis.dolly",
                        Text = "Dolly (Double and Rocky Mountain Double)",
                        Group = "Dolly Chassis (Skin Template)",
                        Description = "Chassis includes rear fenders, rear mudflap and rear bumper."
                    },
                    new() {
                        Value = "chassis.dolly_conv2a",
                        Text = "Dolly 2 axel (Turnpike Double)",
                        Group = "Dolly Chassis (Skin Template)",
                        Description = "Chassis includes rear fenders, rear mudflap and rear bumper."
                    },

                    new() {
                        Value = "r_bumper.simple",
                        Text = "Standard",
                        Group = "Rear Bumper"
                    },
                    new() {
                        Value = "r_bumper.exclusive",
                        Text = "Exclusive",
                        Group = "Rear Bumper"
                    }
                    ]
            }
            );

        #endregion

        #region SCS Box Trailer
        // The box trailer entry lists fifteen body variants, made of three groups (dry van,
        // insulated, refrigerated) with five lengths each: 28, 32, 45, 48 and 53 ft. It also lists
        // twenty accessory items. VehicleImage reuses the Dry Van 45ft variant's image. Because
        // each variant is written out in full, adding a length to one group does not add it to the
        // others. Each group's five entries must be kept in step by hand if the lengths are meant
        // to match.
        returnTrailers.Add(
            new()
            {
                InternalName = "scs.box",
                VehicleName = "SCS|Box Trailer",
                VehicleAuthor = "SCS Software",
                VehicleImage = @"Data\ModData\SCS\Vehicles\Images\TrailerPreviews\ATS\SCSBox\drybox_45.jpg",
                VehicleType = ScsVehicleType.Trailers,
                Game = ScsGame.ATS,
                XmlDefinitionAuthor = "Branerix",
                VehicleVariants =
                [
                    new()
                    {
                        // The keys follow body.<kind>_<length> and the Names follow "<Kind>
                        // <length>ft", so body.reefer_48 is "Reefer 48ft". The image file names
                        // use different stems: drybox_ for the dryvan keys and insul_ for the
                        // insulated keys, while only reefer_ matches. A new variant's Image
                        // therefore cannot be derived from its key and must be set by hand. The
                        // trailing comma after this first variant's Image is allowed in C# object
                        // initializers and has no effect.
                        InternalName = "body.dryvan_28",
                        Name = "Dry Van 28ft",
                        Group = "Dry Van",
                        Image = @"Data\ModData\SCS\Vehicles\Images\TrailerPreviews\ATS\SCSBox\drybox_28.jpg",
                    },
                    new()
                    {
                        InternalName = "body.dryvan_32",
                        Name = "Dry Van 32ft",
                        Group = "Dry Van",
                        Image = @"Data\ModData\SCS\Vehicles\Images\TrailerPreviews\ATS\SCSBox\drybox_32.jpg"
                    },
                    new()
                    {
                        InternalName = "body.dryvan_45",
                        Name = "Dry Van 45ft",
                        Group = "Dry Van",
                        Image = @"Data\ModData\SCS\Vehicles\Images\TrailerPreviews\ATS\SCSBox\drybox_45.jpg"
                    },

                    new()
                    {
                        InternalName = "body.dryvan_48",
                        Name = "Dry Van 48ft",
                        Group = "Dry Van",
                        Image = @"Data\ModData\SCS\Vehicles\Images\TrailerPreviews\ATS\SCSBox\drybox_48.jpg"
                    },

                    new()
                    {
                        InternalName = "body.dryvan_53",
                        Name = "Dry Van 53ft",
                        Group = "Dry Van",
                        Image = @"Data\ModData\SCS\Vehicles\Images\TrailerPreviews\ATS\SCSBox\drybox_53.jpg"
                    },

                    new()
                    {
                        InternalName = "body.insulated_28",
                        Name = "Insulated 28ft",
                        Group = "Insulated",
                        Image = @"Data\ModData\SCS\Vehicles\Images\TrailerPreviews\ATS\SCSBox\insul_28.jpg"
                    },
                    new()
                    {
                        InternalName = "body.insulated_32",
                        Name = "Insulated 32ft",
                        Group = "Insulated",
                        Image = @"Data\ModData\SCS\Vehicles\Images\TrailerPreviews\ATS\SCSBox\insul_32.jpg"
                    },
                    new()
                    {
                        InternalName = "body.insulated_45",
                        Name = "Insulated 45ft",
                        Group = "Insulated",
                        Image = @"Data\ModData\SCS\Vehicles\Images\TrailerPreviews\ATS\SCSBox\insul_45.jpg"
                    },
                    new()
                    {
                        InternalName = "body.insulated_48",
                        Name = "Insulated 48ft",
                        Group = "Insulated",
                        Image = @"Data\ModData\SCS\Vehicles\Images\TrailerPreviews\ATS\SCSBox\insul_48.jpg"
                    },
                    new()
                    {
                        InternalName = "body.insulated_53",
                        Name = "Insulated 53ft",
                        Group = "Insulated",
                        Image = @"Data\ModData\SCS\Vehicles\Images\TrailerPreviews\ATS\SCSBox\insul_53.jpg"
                    },

                    new()
                    {
                        InternalName = "body.reefer_28",
                        Name = "Reefer 28ft",
                        Group = "Refrigerated",
                        Image = @"Data\ModData\SCS\Vehicles\Images\TrailerPreviews\ATS\SCSBox\reefer_28.jpg"
                    },
                    new()
                    {
                        InternalName = "body.reefer_32",
                        Name = "Reefer 32ft",
                        Group = "Refrigerated",
                        Image = @"Data\ModData\SCS\Vehicles\Images\TrailerPreviews\ATS\SCSBox\reefer_32.jpg"
                    },
                    new()
                    {
                        InternalName = "body.reefer_45",
                        Name = "Reefer 45ft",
                        Group = "Refrigerated",
                        Image = @"Data\ModData\SCS\Vehicles\Images\TrailerPreviews\ATS\SCSBox\reefer_45.jpg"
                    },
                    new()
                    {
                        InternalName = "body.reefer_48",
                        Name = "Reefer 48ft",
                        Group = "Refrigerated",
                        Image = @"Data\ModData\SCS\Vehicles\Images\TrailerPreviews\ATS\SCSBox\reefer_48.jpg"
                    },
                    new()
                    {
                        InternalName = "body.reefer_53",
                        Name = "Reefer 53ft",
                        Group = "Refrigerated",
                        Image = @"Data\ModData\SCS\Vehicles\Images\TrailerPreviews\ATS\SCSBox\reefer_53.jpg"
                    },

                ],
                AccessoryItems = [
                    new()
                    {
                        // The key prefix f_body spans two Groups here. The three cooler items go
                        // under Fridge Units and two items go under Trailer Front, so grouping
                        // comes only from the Group string. The Trailer Rear group has four door
                        // options. The left sideskirt group lists seven items, including three
                        // keys ending in h whose Text says "with hole". The right group lists
                        // four. The Text "Painted Aero Sideskirt" appears in both side groups, so
                        // only Value (chs_f_l versus chs_f_r) tells those two items apart.
                        Value = "f_body.ch_unit",
                        Text = "Chromed Cooler",
                        Group = "Fridge Units"
                    },
                    new()
                    {
                        Value = "f_body.cooler",
                        Text = "Cooler",
                        Group = "Fridge Units"
                    },
                    new()
                    {
                        Value = "f_body.king",
                        Text = "Turbo Cooler",
                        Group = "Fridge Units"
                    },
                    new()
                    {
                        Value = "f_body.paint",
                        Text = "Painted",
                        Group = "Trailer Front"
                    },
                    new()
                    {
                        Value = "f_body.wind_def",
                        Text = "Wind Deflector",
                        Group = "Trailer Front"
                    },
                    new()
                    {
                        Value = "rear_body.simple",
                        Text = "Standard Door",
                        Group = "Trailer Rear"
                    },
                    new()
                    {
                        Value = "rear_body.simple_a",
                        Text = "Standard Door With Deflector",
                        Group = "Trailer Rear"
                    },
                    new()
                    {
                        Value = "rear_body.roll_up",
                        Text = "Roll Up Door",
                        Group = "Trailer Rear"
                    },
                    new()
                    {
                        Value = "rear_body.roll_up_g",
                        Text = "Roll Up Door,Lift Gate",
                        Group = "Trailer Rear"
                    },

                    new()
                    {
                        Value = "chs_f_l.aero",
                        Text = "Painted Aero Sideskirt",
                        Group = "Painted SideSkirts Left Side"
                    },
                    new()
                    {
                        Value = "chs_f_l.paint_28",
                        Text = "Painted Sideskirt 28",
                        Group = "Painted SideSkirts Left Side"
                    },
                    new()
                    {
                        Value = "chs_f_l.paint_28h",
                        Text = "Painted Sideskirt 28 with hole",
                        Group = "Painted SideSkirts Left Side"
                    },
                    new()
                    {
                        Value = "chs_f_l.paint_45",
                        Text = "Painted Sideskirt 45",
                        Group = "Painted SideSkirts Left Side"
                    },
                    new()
                    {
                        Value = "chs_f_l.paint_45h",
                        Text = "Painted Sideskirt 45 with hole",
                        Group = "Painted SideSkirts Left Side"
                    },
                    new()
                    {
                        Value = "chs_f_l.paint_53",
                        Text = "Painted Sideskirt 53",
                        Group = "Painted SideSkirts Left Side"
                    },
                    new()
                    {
                        Value = "chs_f_l.paint_53h",
                        Text = "Painted Sideskirt 53 with hole",
                        Group = "Painted SideSkirts Left Side"
                    },
                    new()
                    {
                        Value = "chs_f_r.aero",
                        Text = "Painted Aero Sideskirt",
                        Group = "Painted SideSkirts Right Side"
                    },
                    new()
                    {
                        Value = "chs_f_r.paint_28",
                        Text = "Painted Sideskirt 28",
                        Group = "Painted SideSkirts Right Side"
                    },
                    new()
                    {
                        Value = "chs_f_r.paint_45",
                        Text = "Painted Sideskirt 45",
                        Group = "Painted SideSkirts Right Side"
                    },
                    new()
                    {
                        Value = "chs_f_r.paint_53",
                        Text = "Painted Sideskirt 53",
                        Group = "Painted SideSkirts Right Side"
                    }
                    ]
            }
            );

        #endregion

        #region SCS Bulk Feed
        // The bulk feed entry has a single body variant and eleven accessory items. Every one of
        // the eleven accessories carries the same Description, "Use a 4x4 pixel colour only." This
        // includes the markers, bumper and mudflap items, not just the chassis.
        // XmlDefinitionAuthor holds two contributors joined by "and" in one plain string, so code
        // reading that property gets the combined text, not a list. VehicleImage is the same file
        // as the single variant's Image.
        returnTrailers.Add(
            new()
            {
                InternalName = "scs.bulkfeed",
                VehicleName = "SCS|Bulk Feed",
                VehicleAuthor = "SCS Software",
                VehicleImage = @"Data\ModData\SCS\Vehicles\Images\TrailerPreviews\ATS\SCSBFeed\bf45.jpg",
                VehicleType = ScsVehicleType.Trailers,
                Game = ScsGame.ATS,
                XmlDefinitionAuthor = "Weldetro and cydara",
                VehicleVariants =
                [
                    new()
                    {
                        // This is the only variant here, and its initializer sets no Group. Group
                        // therefore keeps whatever value a new ScsVehicleVariable variant object
                        // starts with, instead of a heading string like the other entries' grouped
                        // variants. This entry shows that Group is optional on variants. Any code
                        // that groups variants has to cope with an unset Group, which also happens
                        // in the chip van and food tanker entries.
                        InternalName = "body.bulkfeed_45",
                        Name = "Bulk Feed 45",
                        Image = @"Data\ModData\SCS\Vehicles\Images\TrailerPreviews\ATS\SCSBFeed\bf45.jpg"
                    }
                ],
                AccessoryItems = [
                    new()
                    {
                        // The five chassis keys all start with chassis.ch_45 and differ only in
                        // their suffix. The Text labels (steerable, rear, spread, single rear) are
                        // what tell them apart on screen. The markers, rear bumper and rear
                        // mudflap groups each hold a Standard and an Exclusive pair. The bumper
                        // keys r_bumper.simple and r_bumper.exclusive are the same strings as the
                        // bottom dumper's. Since each entry builds its own objects, changing the
                        // label here does not change the other trailer. The trailing commas after
                        // the last initializer members are legal and ignored.
                        Value = "chassis.ch_45_3a",
                        Text = "3 axels",
                        Description = "Use a 4x4 pixel colour only.",
                        Group = "Chassis (colour only)",
                    },

                    new()
                    {
                        Value = "chassis.ch_45_3a2",
                        Text = "3 axels (single rear)",
                        Description = "Use a 4x4 pixel colour only.",
                        Group = "Chassis (colour only)",
                    },

                    new()
                    {
                        Value = "chassis.ch_45_3as",
                        Text = "3 axels Steerable",
                        Description = "Use a 4x4 pixel colour only.",
                        Group = "Chassis (colour only)",
                    },

                    new()
                    {
                        Value = "chassis.ch_45_r",
                        Text = "3 axels Rear",
                        Description = "Use a 4x4 pixel colour only.",
                        Group = "Chassis (colour only)",
                    },

                    new()
                    {
                        Value = "chassis.ch_45_sp",
                        Text = "3 axels Spread",
                        Description = "Use a 4x4 pixel colour only.",
                        Group = "Chassis (colour only)",
                    },

                    new()
                    {
                        Value = "markers.box_45",
                        Text = "Standard",
                        Description = "Use a 4x4 pixel colour only.",
                        Group = "Markers",
                    },

                    new()
                    {
                        Value = "markers.box_45_us",
                        Text = "Exclusive",
                        Description = "Use a 4x4 pixel colour only.",
                        Group = "Markers",
                    },

                    new()
                    {
                        Value = "r_bumper.simple",
                        Text = "Standard",
                        Description = "Use a 4x4 pixel colour only.",
                        Group = "Rear Bumper",
                    },

                    new()
                    {
                        Value = "r_bumper.exclusive",
                        Text = "Exclusive",
                        Description = "Use a 4x4 pixel colour only.",
                        Group = "Rear Bumper",
                    },

                    new()
                    {
                        Value = "r_mudflap.simple",
                        Text = "Standard",
                        Description = "Use a 4x4 pixel colour only.",
                        Group = "Rear Mudflap",
                    },

                    new()
                    {
                        Value = "r_mudflap.exclusive",
                        Text = "Exclusive",
                        Description = "Use a 4x4 pixel colour only.",
                        Group = "Rear Mudflap",
                    },

                    ]
            }
            );
        #endregion

        #region SCS Dry Bulk
        // The dry bulk entry has four hopper variants (22, 32, 42 and 48) and thirteen chassis
        // accessory items. The accessories are spread over four Groups, one for each length: three
        // items for 22, three for 32, four for 42 and three for 48. VehicleImage uses the Dry Bulk
        // 32 image, dryb32.jpg, which is the same file as the second variant's Image, not the
        // first's.
        returnTrailers.Add(
            new()
            {
                InternalName = "scs.drybulk",
                VehicleName = "SCS|Dry Bulk",
                VehicleAuthor = "SCS Software",
                VehicleImage = @"Data\ModData\SCS\Vehicles\Images\TrailerPreviews\ATS\SCSDryBulk\dryb32.jpg",
                VehicleType = ScsVehicleType.Trailers,
                Game = ScsGame.ATS,
                XmlDefinitionAuthor = "cydara",
                VehicleVariants =
                [
                    new()
                    {
                        // All four variants share one Group string, and that string is a painting
                        // instruction rather than a category. Any display grouped by Group puts
                        // them under a single heading that reads as the instruction. Name, key
                        // suffix and image file use the same number: body.hopper_42 is "Dry Bulk
                        // 42" with dryb42.jpg. Here, unlike the box trailer, the image path could
                        // be read off the key's number, although it is still written out.
                        InternalName = "body.hopper_22",
                        Group = "Use a 4x4 pixel colour only",
                        Name = "Dry Bulk 22",
                        Image = @"Data\ModData\SCS\Vehicles\Images\TrailerPreviews\ATS\SCSDryBulk\dryb22.jpg"
                    },
                    new()
                    {
                        InternalName = "body.hopper_32",
                        Group = "Use a 4x4 pixel colour only",
                        Name = "Dry Bulk 32",
                        Image = @"Data\ModData\SCS\Vehicles\Images\TrailerPreviews\ATS\SCSDryBulk\dryb32.jpg"
                    },
                    new()
                    {
                        InternalName = "body.hopper_42",
                        Group = "Use a 4x4 pixel colour only",
                        Name = "Dry Bulk 42",
                        Image = @"Data\ModData\SCS\Vehicles\Images\TrailerPreviews\ATS\SCSDryBulk\dryb42.jpg"
                    },
                    new()
                    {
                        InternalName = "body.hopper_48",
                        Group = "Use a 4x4 pixel colour only",
                        Name = "Dry Bulk 48",
                        Image = @"Data\ModData\SCS\Vehicles\Images\TrailerPreviews\ATS\SCSDryBulk\dryb48.jpg"
                    }
                ],
                AccessoryItems = [
                    new()
                    {
                        // Each Group collects the chassis keys for one length. The Text gives the
                        // role and axle count, and the Description records where and how often the
                        // part appears. For example, chassis.ch_42_3a's Description says it
                        // appears once in the single 42 and once in the Turnpike Double, so one
                        // key covers two configurations. In this entry the key suffixes line up
                        // with the Text: _h goes with Hook, _p with "B Double Pull", _bd with "B
                        // Double", and _d with Double.
                        Value = "chassis.ch_22_1a",
                        Group = "22 Chassis Skin",
                        Text = "22 Single",
                        Description = "1x Single 22."
                    },
                    new()
                    {
                        Value = "chassis.ch_22_1a_d",
                        Group = "22 Chassis Skin",
                        Text = "22 Double",
                        Description = "1x in STAA Double and 1x in Rocky Mountain Double (including 5 axel)."
                    },
                    new()
                    {
                        Value = "chassis.ch_22_1a_h",
                        Group = "22 Chassis Skin",
                        Text = "22 Hook",
                        Description = "1x in STAA Double."
                    },
                    new()
                    {
                        Value = "chassis.ch_32_2a",
                        Group = "32 Chassis Skin",
                        Text = "32 Single (2 axel)",
                        Description = "1x 32 Single."
                    },
                    new()
                    {
                        Value = "chassis.ch_32_2a_p",
                        Group = "32 Chassis Skin",
                        Text = "32 B Double Pull (2 axel)",
                        Description = "1x in B Double."
                    },
                    new()
                    {
                        Value = "chassis.ch_32_3a_bd",
                        Group = "32 Chassis Skin",
                        Text = "32 B Double (3 axel)",
                        Description = "1x in B Double."
                    },
                    new()
                    {
                        Value = "chassis.ch_42_2a",
                        Group = "42 Chassis Skin",
                        Text = "42 Single (2 axel)",
                        Description = "1x Single 42."
                    },
                    new()
                    {
                        Value = "chassis.ch_42_2a_h",
                        Group = "42 Chassis Skin",
                        Text = "42 Hook (2 axel)",
                        Description = "1x in Rocky Mountain Double."
                    },
                    new()
                    {
                        Value = "chassis.ch_42_3a",
                        Group = "42 Chassis Skin",
                        Text = "42 Single (3 axel)",
                        Description = "1x Single 42 and 1x in Turnpike Double."
                    },
                    new()
                    {
                        Value = "chassis.ch_42_3a_h",
                        Group = "42 Chassis Skin",
                        Text = "42 Hook (3 axel)",
                        Description = "1x in Rocky Mountain Double (5 axel only) and 1x in Turnpike Double."
                    },
                    new()
                    {
                        Value = "chassis.ch_48_2a",
                        Group = "48 Chassis Skin",
                        Text = "48 Single (2 axel)",
                        Description = "1x Single 48."
                    },
                    new()
                    {
                        Value = "chassis.ch_48_3a",
                        Group = "48 Chassis Skin",
                        Text = "48 Single (3 axel)",
                        Description = "1x Single 48."
                    },
                    new()
                    {
                        Value = "chassis.ch_48_4a",
                        Group = "48 Chassis Skin",
                        Text = "48 Single (4 axel)",
                        Description = "1x Single 48."
                    },
                    ]
            }
            );
        #endregion

        #region SCS Chemical Tanker
        // The chemical tanker entry has six body variants, three D-shaped and three deep-drop
        // tanks. It is the only one of the sixteen entries whose initializer does not assign
        // AccessoryItems. That property therefore keeps whatever value a new ScsVehicleVariable
        // starts with, so code that walks accessory lists has to handle this entry. VehicleImage
        // reuses the D Shaped Tank 48 image, chem_48d.jpg.
        returnTrailers.Add(
            new()
            {
                InternalName = "scs.chemtank",
                VehicleName = "SCS|Chemical Tanker",
                VehicleAuthor = "SCS Software",
                VehicleImage = @"Data\ModData\SCS\Vehicles\Images\TrailerPreviews\ATS\SCSChemTank\chem_48d.jpg",
                VehicleType = ScsVehicleType.Trailers,
                Game = ScsGame.ATS,
                XmlDefinitionAuthor = "Weldetro",
                VehicleVariants =
                [
                    new()
                    {
                        // The two groups repeat the same three Names: "Tank 43", "Tank 48" and
                        // "Tank 53" each appear twice, once per group. A Name alone is therefore
                        // ambiguous here. Only Name together with Group, or the InternalName key,
                        // picks out one variant. The key suffix tracks the group: _ds goes with D
                        // Shaped Tank and _dd with Deep Drop Tank. The image files follow the same
                        // split, for example chem_43d.jpg versus chem_43dd.jpg.
                        InternalName = "body.tank_43_ds",
                        Group = "D Shaped Tank",
                        Name = "Tank 43",
                        Image = @"Data\ModData\SCS\Vehicles\Images\TrailerPreviews\ATS\SCSChemTank\chem_43d.jpg"
                    },
                    new()
                    {
                        InternalName = "body.tank_48_ds",
                        Group = "D Shaped Tank",
                        Name = "Tank 48",
                        Image = @"Data\ModData\SCS\Vehicles\Images\TrailerPreviews\ATS\SCSChemTank\chem_48d.jpg"
                    },
                    new()
                    {
                        InternalName = "body.tank_53_ds",
                        Group = "D Shaped Tank",
                        Name = "Tank 53",
                        Image = @"Data\ModData\SCS\Vehicles\Images\TrailerPreviews\ATS\SCSChemTank\chem_53d.jpg"
                    },
                    new()
                    {
                        InternalName = "body.tank_43_dd",
                        Group = "Deep Drop Tank",
                        Name = "Tank 43",
                        Image = @"Data\ModData\SCS\Vehicles\Images\TrailerPreviews\ATS\SCSChemTank\chem_43dd.jpg"
                    },
                    new()
                    {
                        InternalName = "body.tank_48_dd",
                        Group = "Deep Drop Tank",
                        Name = "Tank 48",
                        Image = @"Data\ModData\SCS\Vehicles\Images\TrailerPreviews\ATS\SCSChemTank\chem_48dd.jpg"
                    },
                    new()
                    {
                        InternalName = "body.tank_53_dd",
                        Group = "Deep Drop Tank",
                        Name = "Tank 53",
                        Image = @"Data\ModData\SCS\Vehicles\Images\TrailerPreviews\ATS\SCSChemTank\chem_53dd.jpg"
                    }                    
                ]
            }
            );
        #endregion

        #region SCS Chip Van
        // The chip van entry has three 48-foot body variants and six accessory items. None of its
        // variants or accessories sets a Group, and none of its accessories sets a Description.
        // VehicleImage is the same chipvan.jpg used by the first variant, body.van_48.
        returnTrailers.Add(
            new()
            {
                InternalName = "scs.chipvan",
                VehicleName = "SCS|Chip Van",
                VehicleAuthor = "SCS Software",
                VehicleImage = @"Data\ModData\SCS\Vehicles\Images\TrailerPreviews\ATS\SCSChip\chipvan.jpg",
                VehicleType = ScsVehicleType.Trailers,
                Game = ScsGame.ATS,
                XmlDefinitionAuthor = "ZalreTra",
                VehicleVariants =
                [
                    new()
                    {
                        // The three keys differ only in the part before _48: van, m_floor and
                        // belly_van. Each has its own image. The m_floor and belly_van image files
                        // start with chip_, while the plain van uses chipvan.jpg. No Group is set
                        // on any of them, so they carry no shared heading. Each keeps the variant
                        // type's starting Group value.
                        InternalName = "body.van_48",
                        Name = "48 feet",
                        Image = @"Data\ModData\SCS\Vehicles\Images\TrailerPreviews\ATS\SCSChip\chipvan.jpg"
                    },
                    new()
                    {
                        InternalName = "body.m_floor_48",
                        Name = "Moving Floor 48 feet",
                        Image = @"Data\ModData\SCS\Vehicles\Images\TrailerPreviews\ATS\SCSChip\chip_m_floor.jpg"
                    },
                    new()
                    {
                        InternalName = "body.belly_van_48",
                        Name = "Belly Van 48 feet",
                        Image = @"Data\ModData\SCS\Vehicles\Images\TrailerPreviews\ATS\SCSChip\chip_belly.jpg"
                    }
                ],
                AccessoryItems = [
                    new()
                    {
                        // Each of these six items sets Text to the same string as Value, with no
                        // Group or Description. The label shown for them is therefore the raw key,
                        // such as "chs_f_l.aero". All six keys also appear in the box trailer's
                        // accessories, where the same Value strings have readable Text and Groups.
                        // Labels are stored per vehicle entry, so the two entries do not share
                        // them.
                        Value = "f_body.paint",
                        Text = "f_body.paint"
                    },
                    new()
                    {
                        Value = "chs_f_l.aero",
                        Text = "chs_f_l.aero"
                    },
                    new()
                    {
                        Value = "chs_f_r.aero",
                        Text = "chs_f_r.aero"
                    },
                    new()
                    {
                        Value = "chs_f_l.paint_45",
                        Text = "chs_f_l.paint_45"
                    },
                    new()
                    {
                        Value = "chs_f_r.paint_45",
                        Text = "chs_f_r.paint_45"
                    },
                    new()
                    {
                        Value = "rear_body.simple",
                        Text = "rear_body.simple"
                    }
                    ]
            }
            );
        #endregion

        #region SCS Dumper
        // The dumper entry holds seven body variants in three groups and eleven accessory items.
        // Two variants are end dumpers, two are live floor and three are side dumpers. The
        // accessories are seven chassis items and four rear-body items. VehicleImage is end30.jpg,
        // the same file as the first variant, End Dumper 30.
        returnTrailers.Add(
            new()
            {
                InternalName = "scs.dumper",
                VehicleName = "SCS|Dumper",
                VehicleAuthor = "SCS Software",
                VehicleImage = @"Data\ModData\SCS\Vehicles\Images\TrailerPreviews\ATS\SCSDumper\end30.jpg",
                VehicleType = ScsVehicleType.Trailers,
                Game = ScsGame.ATS,
                XmlDefinitionAuthor = "cydara",
                VehicleVariants =
                [
                    new()
                    {
                        // Two of the image file names do not follow the key. The lfloor keys use
                        // images starting with live, and body.side_30bd uses bdouble.jpg, which
                        // has no length in its name. Its Name, "Side Dumper B Double 30", is the
                        // only place that links it to the 30-foot length. The side group is the
                        // only one with three members, because of this B Double entry.
                        InternalName = "body.end_30",
                        Name = "End Dumper 30",
                        Group = "End Dumper",
                        Image = @"Data\ModData\SCS\Vehicles\Images\TrailerPreviews\ATS\SCSDumper\end30.jpg"
                    },
                    new()
                    {
                        InternalName = "body.end_36",
                        Name = "End Dumper 36",
                        Group = "End Dumper",
                        Image = @"Data\ModData\SCS\Vehicles\Images\TrailerPreviews\ATS\SCSDumper\end36.jpg"
                    },
                    new()
                    {
                        InternalName = "body.lfloor_30",
                        Name = "Live Floor Dumper 30",
                        Group = "Live Floor Dumper",
                        Image = @"Data\ModData\SCS\Vehicles\Images\TrailerPreviews\ATS\SCSDumper\live30.jpg"
                    },
                    new()
                    {
                        InternalName = "body.lfloor_36",
                        Name = "Live Floor Dumper 36",
                        Group = "Live Floor Dumper",
                        Image = @"Data\ModData\SCS\Vehicles\Images\TrailerPreviews\ATS\SCSDumper\live36.jpg"
                    },
                    new()
                    {
                        InternalName = "body.side_30",
                        Name = "Side Dumper 30",
                        Group = "Side Dumper",
                        Image = @"Data\ModData\SCS\Vehicles\Images\TrailerPreviews\ATS\SCSDumper\side30.jpg"
                    },
                    new()
                    {
                        InternalName = "body.side_30bd",
                        Name = "Side Dumper B Double 30",
                        Group = "Side Dumper",
                        Image = @"Data\ModData\SCS\Vehicles\Images\TrailerPreviews\ATS\SCSDumper\bdouble.jpg"
                    },
                    new()
                    {
                        InternalName = "body.side_36",
                        Name = "Side Dumper 36",
                        Group = "Side Dumper",
                        Image = @"Data\ModData\SCS\Vehicles\Images\TrailerPreviews\ATS\SCSDumper\side36.jpg"
                    }
                    ],
                AccessoryItems = [
                    new()
                    {
                        // These Descriptions are ordinary, non-verbatim strings, so each "\\n"
                        // holds a backslash followed by the letter n, not a line break. The text
                        // is an instruction, then "\\n\\n", then "Present in:" and one "1x" line
                        // per configuration. chassis.ch_30 lists three such lines: the 30 single,
                        // the B Double and the Turnpike Double. The Chassis group also holds
                        // chassis.dolly_conv2a, so the dolly is grouped with the other chassis
                        // parts here, unlike in the bottom dumper entry.
                        Value = "chassis.ch_30",
                        Text = "30 Single 2 axels",
                        Group = "Chassis",
                        Description = "Use a 4x4 pixel colour only.\\n\\nPresent in:\\n1x 30 Single 2 axels\\n1x B Double 2 axels\\n1x Turnpike Double"
                    },

                    new()
                    {
                        Value = "chassis.ch_30_hook",
                        Text = "30 Single 2 axels with hook",
                        Group = "Chassis",
                        Description = "Use a 4x4 pixel colour only.\\n\\nPresent in:\\n1x Turnpike Double"
                    },

                    new()
                    {
                        Value = "chassis.ch_36",
                        Text = "36 Single 2 axels",
                        Group = "Chassis",
                        Description = "Use a 4x4 pixel colour only.\\n\\nPresent in:\\n1x 36 Single 2 axels"
                    },

                    new()
                    {
                        Value = "chassis.ch_36_3",
                        Text = "36 Single 3 axels",
                        Group = "Chassis",
                        Description = "Use a 4x4 pixel colour only.\\n\\nPresent in:\\n1x 36 Single 3 axels"
                    },

                    new()
                    {
                        Value = "chassis.ch_36_bd",
                        Text = "36 Single (B Double 2 axels)",
                        Group = "Chassis",
                        Description = "Use a 4x4 pixel colour only.\\n\\nPresent in:\\n1x B Double 2 axels"
                    },

                    new()
                    {
                        Value = "chassis.ch_36_bd_3",
                        Text = "36 Single (B Double 3 axel)",
                        Group = "Chassis",
                        Description = "Use a 4x4 pixel colour only.\\n\\nPresent in:\\n1x B Double 3 axels"
                    },

                    new()
                    {
                        Value = "chassis.dolly_conv2a",
                        Text = "Dolly 2 axels",
                        Group = "Chassis",
                        Description = "Use a 4x4 pixel colour only.\\n\\nPresent in:\\n1x Turnpike Double"
                    },

                    new()
                    {
                        Value = "rear_body.simple",
                        Text = "Standard (End Dumper)",
                        Group = "Trailer Rear"
                    },

                    new()
                    {
                        Value = "rear_body.exclusive",
                        Text = "Exclusive (End Dumper)",
                        Group = "Trailer Rear"
                    },

                    new()
                    {
                        Value = "rear_body.simple_2",
                        Text = "Standard (Side Dumper)",
                        Group = "Trailer Rear"
                    },

                    new()
                    {
                        Value = "rear_body.exclusive_2",
                        Text = "Exclusive (Side Dumper)",
                        Group = "Trailer Rear"
                    },

                    ]
            }
            );
        #endregion

        #region SCS Food Tankers

        // The food tanker entry has five body variants and five accessory items. The accessories
        // are one dolly fender item and four axle fender items split between 48- and 53-foot
        // chassis. None of the variants sets a Group. VehicleImage is food_43.jpg, the same file
        // as the Tank 43 variant's Image.
        returnTrailers.Add(
            new()
            {
                InternalName = "scs.foodtank",
                VehicleName = "SCS|Food Tanker",
                VehicleAuthor = "SCS Software",
                VehicleImage = @"Data\ModData\SCS\Vehicles\Images\TrailerPreviews\ATS\SCSFoodTank\food_43.jpg",
                VehicleType = ScsVehicleType.Trailers,
                Game = ScsGame.ATS,
                XmlDefinitionAuthor = "Weldetro",
                VehicleVariants =
                [
                    new()
                    {
                        // body.tank_28 and body.tank_28_d are separate keys with different Names,
                        // "Tank 28" and "Tank 28 Doubles", but they point at the same file,
                        // food_28.jpg. Changing one Image string does not change the other,
                        // because each variant holds its own literal. The other three variants
                        // each use the image matching their number: 43, 48 and 53.
                        InternalName = "body.tank_28",
                        Name = "Tank 28",
                        Image = @"Data\ModData\SCS\Vehicles\Images\TrailerPreviews\ATS\SCSFoodTank\food_28.jpg"
                    },
                    new()
                    {
                        InternalName = "body.tank_28_d",
                        Name = "Tank 28 Doubles",
                        Image = @"Data\ModData\SCS\Vehicles\Images\TrailerPreviews\ATS\SCSFoodTank\food_28.jpg"
                    },
                    new()
                    {
                        InternalName = "body.tank_43",
                        Name = "Tank 43",
                        Image = @"Data\ModData\SCS\Vehicles\Images\TrailerPreviews\ATS\SCSFoodTank\food_43.jpg"
                    },
                    new()
                    {
                        InternalName = "body.tank_48",
                        Name = "Tank 48",
                        Image = @"Data\ModData\SCS\Vehicles\Images\TrailerPreviews\ATS\SCSFoodTank\food_48.jpg"
                    },
                    new()
                    {
                        InternalName = "body.tank_53",
                        Name = "Tank 53",
                        Image = @"Data\ModData\SCS\Vehicles\Images\TrailerPreviews\ATS\SCSFoodTank\food_53.jpg"
                    }
                    ],
                AccessoryItems = [
                    new()
                    {
                        // chassis.dolly is also a key in the bottom dumper entry, where it has a
                        // different Text and Group. This shows that labels and headings belong to
                        // the vehicle entry, not to the key. The key chassis.ch_48_3a is likewise
                        // reused, in the fuel tanker and LP gas tank entries, each with its own
                        // label. The two blank lines before the closing bracket have no effect on
                        // the list.
                        Value = "chassis.dolly",
                        Text = "Dolly Fenders",
                        Group = "Dolly Fenders"
                    },

                    new()
                    {
                        Value = "chassis.ch_48_3a",
                        Text = "Fenders 48 3 axle",
                        Group = "Axle Fenders"
                    },

                    new()
                    {
                        Value = "chassis.ch_48_sp",
                        Text = "Fenders 48 Spread Axle",
                        Group = "Axle Fenders"
                    },

                    new()
                    {
                        Value = "chassis.ch_53_4a",
                        Text = "Fenders 53 4 Axle",
                        Group = "Axle Fenders"
                    },

                    new()
                    {
                        Value = "chassis.ch_53_4s",
                        Text = "Fenders 53 4 Steer Axle",
                        Group = "Axle Fenders"
                    }


                    ]
            }
            );
        #endregion

        #region SCS Fuel Tankers

        // The fuel tanker entry has eight tank variants and ten chassis accessory items. Five
        // variants are single-compartment tanks (28, 32, 43, 48, 53) and three are
        // four-compartment tanks (43, 48, 53). The accessories fall into five length Groups: 28,
        // 32, 43, 48 and 53. VehicleImage is fuel48.jpg, the same file as the single-compartment
        // 48 variant.
        returnTrailers.Add(
            new()
            {
                InternalName = "scs.fueltank",
                VehicleName = "SCS|Fuel Tanker",
                VehicleAuthor = "SCS Software",
                VehicleImage = @"Data\ModData\SCS\Vehicles\Images\TrailerPreviews\ATS\SCSFuelTank\fuel48.jpg",
                VehicleType = ScsVehicleType.Trailers,
                Game = ScsGame.ATS,
                XmlDefinitionAuthor = "cydara",
                VehicleVariants =
                [
                    new()
                    {
                        // Unlike most variants, these carry a Description as well as a Group. The
                        // list is ordered by length, not by group, so the two Groups interleave:
                        // 1, 1, 1, 4, 1, 4, 1, 4 compartments in list order. Code that gathers
                        // variants by the Group value still gets five and three members. Code that
                        // starts a new heading whenever Group changes from one item to the next
                        // would produce six headings instead. The four-compartment images use the
                        // fuel4_ prefix, for example fuel4_43.jpg.
                        InternalName = "body.tank_28_c1",
                        Group = "1 Compartment (colour only)",
                        Name = "Fuel Tank 28",
                        Description = "Use a 4x4 pixel colour only.",
                        Image = @"Data\ModData\SCS\Vehicles\Images\TrailerPreviews\ATS\SCSFuelTank\fuel28.jpg"
                    },
                    new()
                    {
                        InternalName = "body.tank_32_c1",
                        Group = "1 Compartment (colour only)",
                        Name = "Fuel Tank 32",
                        Description = "Use a 4x4 pixel colour only.",
                        Image = @"Data\ModData\SCS\Vehicles\Images\TrailerPreviews\ATS\SCSFuelTank\fuel32.jpg"
                    },
                    new()
                    {
                        InternalName = "body.tank_43_c1",
                        Group = "1 Compartment (colour only)",
                        Name = "Fuel Tank 43",
                        Description = "Use a 4x4 pixel colour only.",
                        Image = @"Data\ModData\SCS\Vehicles\Images\TrailerPreviews\ATS\SCSFuelTank\fuel43.jpg"
                    },
                    new()
                    {
                        InternalName = "body.tank_43_c4",
                        Group = "4 Compartments (colour only)",
                        Name = "Fuel Tank 43",
                        Description = "Use a 4x4 pixel colour only.",
                        Image = @"Data\ModData\SCS\Vehicles\Images\TrailerPreviews\ATS\SCSFuelTank\fuel4_43.jpg"
                    },
                    new()
                    {
                        InternalName = "body.tank_48_c1",
                        Group = "1 Compartment (colour only)",
                        Name = "Fuel Tank 48",
                        Description = "Use a 4x4 pixel colour only.",
                        Image = @"Data\ModData\SCS\Vehicles\Images\TrailerPreviews\ATS\SCSFuelTank\fuel48.jpg"
                    },
                    new()
                    {
                        InternalName = "body.tank_48_c4",
                        Group = "4 Compartments (colour only)",
                        Name = "Fuel Tank 48",
                        Description = "Use a 4x4 pixel colour only.",
                        Image = @"Data\ModData\SCS\Vehicles\Images\TrailerPreviews\ATS\SCSFuelTank\fuel4_48.jpg"
                    },
                    new()
                    {
                        InternalName = "body.tank_53_c1",
                        Group = "1 Compartment (colour only)",
                        Name = "Fuel Tank 53",
                        Description = "Use a 4x4 pixel colour only.",
                        Image = @"Data\ModData\SCS\Vehicles\Images\TrailerPreviews\ATS\SCSFuelTank\fuel53.jpg"
                    },
                    new()
                    {
                        InternalName = "body.tank_53_c4",
                        Group = "4 Compartments (colour only)",
                        Name = "Fuel Tank 53",
                        Description = "Use a 4x4 pixel colour only.",
                        Image = @"Data\ModData\SCS\Vehicles\Images\TrailerPreviews\ATS\SCSFuelTank\fuel4_53.jpg"
                    },
                    ],
                AccessoryItems = [
                    new()
                    {
                        // The Descriptions count how many times each key appears, configuration by
                        // configuration. For chassis.ch_28_hook that is once in the STAA Double,
                        // once in the STAA Double Pup, once in the triple and twice in the triple
                        // pup. That makes five placements across four configurations for one key.
                        // chassis.ch_43_r is the only key in its group whose Text adds "Rear". The
                        // trailing comma after the last item and the blank line before the bracket
                        // are legal and ignored.
                        Value = "chassis.ch_28",
                        Group = "28 Chassis Skin",
                        Text = "28 Single",
                        Description = "1x Single 28, 1x in STAA Double Pup, 1x in Rocky Mountain Double Pup and 1x in Tripple Pup."
                    },
                    new()
                    {
                        Value = "chassis.ch_28_d",
                        Group = "28 Chassis Skin",
                        Text = "28 Double",
                        Description = "1x in STAA Double, 1x in Rocky Mountain Double and 2x in Tripple."
                    },
                    new()
                    {
                        Value = "chassis.ch_28_hook",
                        Group = "28 Chassis Skin",
                        Text = "28 Hook",
                        Description = "1x in STAA Double, 1x STAA Double Pup, 1x in Tripple and 2x in Tripple Pup."
                    },
                    new()
                    {
                        Value = "chassis.ch_32",
                        Group = "32 Chassis Skin",
                        Text = "32 Single",
                        Description = "1x Single 32 and 1x in B Double."
                    },
                    new()
                    {
                        Value = "chassis.ch_32_bd",
                        Group = "32 Chassis Skin",
                        Text = "32 B Double",
                        Description = "1x in B Double."
                    },
                    new()
                    {
                        Value = "chassis.ch_43_hook",
                        Group = "43 Chassis Skin",
                        Text = "43 Hook",
                        Description = "1x in Rocky Mountain Double, 1x in Rocky Mountain Double Pup and 1x in Turnpike Double (including 6 axel)."
                    },
                    new()
                    {
                        Value = "chassis.ch_43_r",
                        Group = "43 Chassis Skin",
                        Text = "43 Single Rear",
                        Description = "1x Single 43 (Rear) and 1x in Turnpike Double (including 6 axel)."
                    },
                    new()
                    {
                        Value = "chassis.ch_48_3a",
                        Group = "48 Chassis Skin",
                        Text = "48 Single 3 axels",
                        Description = "1x Single 48 (3 axels)."
                    },
                    new()
                    {
                        Value = "chassis.ch_53_4a",
                        Group = "53 Chassis Skin",
                        Text = "53 Single 4 axels",
                        Description = "1x Single 53 (4 axels)."
                    },
                    new()
                    {
                        Value = "chassis.ch_53_4s",
                        Group = "53 Chassis Skin",
                        Text = "53 Single 4th axel steerable",
                        Description = "1x Single 53 (4th axel steerable)."
                    },
                    
                    ]
            }
            );
        #endregion

        #region SCS Gasoline Tankers

        // The LP gas tank entry has four tank variants, 32, 43, 48 and 53 feet, and fifty-two
        // accessory items, the longest accessory list in this method. It is one of only three
        // entries whose accessories carry an Image; the other two are the sliding tarp trailers.
        // Those images sit under a Trailers folder tree, separate from the TrailerPreviews tree
        // used for variant and vehicle previews. VehicleImage is gas43.jpg, the same file as the
        // 43 variant's Image.
        returnTrailers.Add(
            new()
            {
                InternalName = "scs.gastank",
                VehicleName = "SCS|LP Gas Tank",
                VehicleAuthor = "SCS Software",
                VehicleImage = @"Data\ModData\SCS\Vehicles\Images\TrailerPreviews\ATS\SCSGasTank\gas43.jpg",
                VehicleType = ScsVehicleType.Trailers,
                Game = ScsGame.ATS,
                XmlDefinitionAuthor = "cydara",
                VehicleVariants =
                [
                    new()
                    {
                        // All four variants share the single "LP Gas Tank" Group. Each Description
                        // states the length as plain text, such as "43ft long". The number in the
                        // key, the Name and the image file agree for every variant: body.tank_53
                        // has the Name "Gas Tank 53" and uses gas53.jpg. Description is
                        // descriptive text only; it is not parsed anywhere in this method.
                        InternalName = "body.tank_32",
                        Group = "LP Gas Tank",
                        Name = "Gas Tank 32",
                        Description = "32ft long",
                        Image = @"Data\ModData\SCS\Vehicles\Images\TrailerPreviews\ATS\SCSGasTank\gas32.jpg"
                    },
                    new()
                    {
                        InternalName = "body.tank_43",
                        Group = "LP Gas Tank",
                        Name = "Gas Tank 43",
                        Description = "43ft long",
                        Image = @"Data\ModData\SCS\Vehicles\Images\TrailerPreviews\ATS\SCSGasTank\gas43.jpg"
                    },
                    new()
                    {
                        InternalName = "body.tank_48",
                        Group = "LP Gas Tank",
                        Name = "Gas Tank 48",
                        Description = "48ft long",
                        Image = @"Data\ModData\SCS\Vehicles\Images\TrailerPreviews\ATS\SCSGasTank\gas48.jpg"
                    },
                    new()
                    {
                        InternalName = "body.tank_53",
                        Group = "LP Gas Tank",
                        Name = "Gas Tank 53",
                        Description = "53ft long",
                        Image = @"Data\ModData\SCS\Vehicles\Images\TrailerPreviews\ATS\SCSGasTank\gas53.jpg"
                    },
                    ],
                AccessoryItems = [
                    new()
                    {
                        // Most accessory images are named after their Value plus .jpg, as
                        // chassis.ch_32_2a uses chassis.ch_32_2a.jpg. Several are not. Both 53
                        // chassis keys share chassis.ch_53_4.jpg. The 43, 48 and 53 marker and
                        // hose items reuse the 32 image and say so with "Note: 32ft shown" in the
                        // Description. The paths must therefore be written out, not computed. The
                        // two B-Double chassis items sit between items of the plain Chassis Group.
                        // Each "\\n" in a Description is a backslash and n, not a line break.
                        Value = "chassis.ch_32_2a",
                        Group = "Chassis (colour only)",
                        Text = "32 Single",
                        Image = @"Data\ModData\SCS\Vehicles\Images\Trailers\ATS\SCSGasTank\chassis.ch_32_2a.jpg",
                        Description = "Single 32ft long.\\nUse a 4x4 pixel coloured square here."
                    },
                    new()
                    {
                        Value = "chassis.ch_32_2a_p",
                        Group = "Chassis B-Double (colour only)",
                        Text = "Rear 32 Single",
                        Image = @"Data\ModData\SCS\Vehicles\Images\Trailers\ATS\SCSGasTank\chassis.ch_32_2a_p.jpg",
                        Description = "Rear Single 32ft long.\\nUse a 4x4 pixel coloured square here."
                    },
                    new()
                    {
                        Value = "chassis.ch_32_3a_bd",
                        Group = "Chassis B-Double (colour only)",
                        Text = "Front 32 Single",
                        Image = @"Data\ModData\SCS\Vehicles\Images\Trailers\ATS\SCSGasTank\chassis.ch_32_3a_bd.jpg",
                        Description = "Front Single 32ft long.\\nUse a 4x4 pixel coloured square here."
                    },
                    new()
                    {
                        Value = "chassis.ch_43_2a",
                        Group = "Chassis (colour only)",
                        Text = "43 Single",
                        Image = @"Data\ModData\SCS\Vehicles\Images\Trailers\ATS\SCSGasTank\chassis.ch_43_2a.jpg",
                        Description = "Single 43ft long.\\nUse a 4x4 pixel coloured square here."
                    },
                    new()
                    {
                        Value = "chassis.ch_48_3a",
                        Group = "Chassis (colour only)",
                        Text = "48 Single",
                        Image = @"Data\ModData\SCS\Vehicles\Images\Trailers\ATS\SCSGasTank\chassis.ch_48_3a.jpg",
                        Description = "Single 48ft long.\\nUse a 4x4 pixel coloured square here."
                    },
                    new()
                    {
                        Value = "chassis.ch_53_4a",
                        Group = "Chassis (colour only)",
                        Text = "53 Single",
                        Image = @"Data\ModData\SCS\Vehicles\Images\Trailers\ATS\SCSGasTank\chassis.ch_53_4.jpg",
                        Description = "Single 53ft long.\\nUse a 4x4 pixel coloured square here."
                    },
                    new()
                    {
                        Value = "chassis.ch_53_4s",
                        Group = "Chassis (colour only)",
                        Text = "53 Single 4th axel steerable",
                        Image = @"Data\ModData\SCS\Vehicles\Images\Trailers\ATS\SCSGasTank\chassis.ch_53_4.jpg",
                        Description = "Single 53ft long (4th axel steerable).\\nUse a 4x4 pixel coloured square here."
                    },
                    new()
                    {
                        Value = "f_fender.paint",
                        Group = "Front Fender",
                        Text = "Paint",
                        Image = @"Data\ModData\SCS\Vehicles\Images\Trailers\ATS\SCSGasTank\f_fender.paint.jpg",
                        Description = "The same on all chassis types."
                    },
                    new()
                    {
                        Value = "markers.exc_p_32",
                        Group = "Markers",
                        Text = "Exclusive 32",
                        Image = @"Data\ModData\SCS\Vehicles\Images\Trailers\ATS\SCSGasTank\markers.exc_p_32.jpg",
                        Description = "Exclusive markers for the 32ft trailer."
                    },
                    new()
                    {
                        Value = "markers.exc_p_43",
                        Group = "Markers",
                        Text = "Exclusive 43",
                        Image = @"Data\ModData\SCS\Vehicles\Images\Trailers\ATS\SCSGasTank\markers.exc_p_32.jpg",
                        Description = "Exclusive markers for the 43ft trailer.\\nNote: 32ft shown."
                    },
                    new()
                    {
                        Value = "markers.exc_p_48",
                        Group = "Markers",
                        Text = "Exclusive 48",
                        Image = @"Data\ModData\SCS\Vehicles\Images\Trailers\ATS\SCSGasTank\markers.exc_p_32.jpg",
                        Description = "Exclusive markers for the 48ft trailer.\\nNote: 32ft shown."
                    },
                    new()
                    {
                        Value = "markers.exc_p_53",
                        Group = "Markers",
                        Text = "Exclusive 53",
                        Image = @"Data\ModData\SCS\Vehicles\Images\Trailers\ATS\SCSGasTank\markers.exc_p_32.jpg",
                        Description = "Exclusive markers for the 53ft trailer.\\nNote: 32ft shown."
                    },
                    new()
                    {
                        Value = "markers.sim_p_32",
                        Group = "Markers",
                        Text = "Standard 32",
                        Image = @"Data\ModData\SCS\Vehicles\Images\Trailers\ATS\SCSGasTank\markers.sim_p_32.jpg",
                        Description = "Standard markers for the 32ft trailer."
                    },
                    new()
                    {
                        Value = "markers.sim_p_43",
                        Group = "Markers",
                        Text = "Standard 43",
                        Image = @"Data\ModData\SCS\Vehicles\Images\Trailers\ATS\SCSGasTank\markers.sim_p_32.jpg",
                        Description = "Standard markers for the 43ft trailer.\\nNote: 32ft shown."
                    },
                    new()
                    {
                        Value = "markers.sim_p_48",
                        Group = "Markers",
                        Text = "Standard 48",
                        Image = @"Data\ModData\SCS\Vehicles\Images\Trailers\ATS\SCSGasTank\markers.sim_p_32.jpg",
                        Description = "Standard markers for the 48ft trailer.\\nNote: 32ft shown."
                    },
                    new()
                    {
                        Value = "markers.sim_p_53",
                        Group = "Markers",
                        Text = "Standard 53",
                        Image = @"Data\ModData\SCS\Vehicles\Images\Trailers\ATS\SCSGasTank\markers.sim_p_32.jpg",
                        Description = "Standard markers for the 53ft trailer.\\nNote: 32ft shown."
                    },
                    new()
                    {
                        Value = "chs_f_l.pgpn",
                        Group = "Left Chassis Front",
                        Text = "Pipeguard Paint",
                        Image = @"Data\ModData\SCS\Vehicles\Images\Trailers\ATS\SCSGasTank\chs_f_l.pgpn.jpg",
                        Description = "Present on all chassis types."
                    },
                    new()
                    {
                        Value = "chs_f_l.pgpn_ext",
                        Group = "Left Chassis Front",
                        Text = "Pipeguard Paint + Fire Extinguisher",
                        Image = @"Data\ModData\SCS\Vehicles\Images\Trailers\ATS\SCSGasTank\chs_f_l.pgpn_ext.jpg",
                        Description = "Present on all chassis types."
                    },
                    new()
                    {
                        Value = "chs_f_l.pgpn_albox",
                        Group = "Left Chassis Front",
                        Text = "Pipeguard Paint + Aluminium Box",
                        Image = @"Data\ModData\SCS\Vehicles\Images\Trailers\ATS\SCSGasTank\chs_f_l.pgpn_albox.jpg",
                        Description = "Present on chassis 43ft and above only."
                    },
                    new()
                    {
                        Value = "chs_f_l.pgpn_chbox",
                        Group = "Left Chassis Front",
                        Text = "Pipeguard Paint + Chrome Box",
                        Image = @"Data\ModData\SCS\Vehicles\Images\Trailers\ATS\SCSGasTank\chs_f_l.pgpn_chbox.jpg",
                        Description = "Present on chassis 43ft and above only"
                    },
                    new()
                    {
                        Value = "chs_f_r.pgpn",
                        Group = "Right Chassis Front",
                        Text = "Pipeguard Paint",
                        Image = @"Data\ModData\SCS\Vehicles\Images\Trailers\ATS\SCSGasTank\chs_f_r.pgpn.jpg",
                        Description = "Present on all chassis types."
                    },
                    new()
                    {
                        Value = "chs_f_r.pgpn_ext",
                        Group = "Right Chassis Front",
                        Text = "Pipeguard Paint + Fire Extinguisher",
                        Image = @"Data\ModData\SCS\Vehicles\Images\Trailers\ATS\SCSGasTank\chs_f_r.pgpn_ext.jpg",
                        Description = "Present on all chassis types."
                    },
                    new()
                    {
                        Value = "chs_f_r.pgpn_albox",
                        Group = "Right Chassis Front",
                        Text = "Pipeguard Paint + Aluminium Box",
                        Image = @"Data\ModData\SCS\Vehicles\Images\Trailers\ATS\SCSGasTank\chs_f_r.pgpn_albox.jpg",
                        Description = "Present on chassis 43ft and above only."
                    },
                    new()
                    {
                        Value = "chs_f_r.pgpn_chbox",
                        Group = "Right Chassis Front",
                        Text = "Pipeguard Paint + Chrome Box",
                        Image = @"Data\ModData\SCS\Vehicles\Images\Trailers\ATS\SCSGasTank\chs_f_r.pgpn_chbox.jpg",
                        Description = "Present on chassis 43ft and above only."
                    },
                    new()
                    {
                        Value = "l_body.hose2_pn_32",
                        Group = "Trailer Left",
                        Text = "Hose Paint 2x, 32",
                        Image = @"Data\ModData\SCS\Vehicles\Images\Trailers\ATS\SCSGasTank\l_body.hose2_pn_32.jpg",
                        Description = "32ft trailers only."
                    },
                    new()
                    {
                        Value = "l_body.hose2_pn_43",
                        Group = "Trailer Left",
                        Text = "Hose Paint 2x, 43",
                        Image = @"Data\ModData\SCS\Vehicles\Images\Trailers\ATS\SCSGasTank\l_body.hose2_pn_32.jpg",
                        Description = "43ft trailers only.\\nNote: 32ft shown."
                    },
                    new()
                    {
                        Value = "l_body.hose2_pn_48",
                        Group = "Trailer Left",
                        Text = "Hose Paint 2x, 48",
                        Image = @"Data\ModData\SCS\Vehicles\Images\Trailers\ATS\SCSGasTank\l_body.hose2_pn_32.jpg",
                        Description = "48ft trailers only.\\nNote: 32ft shown."
                    },
                    new()
                    {
                        Value = "l_body.hose2_pn_53",
                        Group = "Trailer Left",
                        Text = "Hose Paint 2x, 53",
                        Image = @"Data\ModData\SCS\Vehicles\Images\Trailers\ATS\SCSGasTank\l_body.hose2_pn_32.jpg",
                        Description = "53ft trailers only.\\nNote: 32ft shown."
                    },
                    new()
                    {
                        Value = "l_body.hose1_pn_32",
                        Group = "Trailer Left",
                        Text = "Hose Paint, 32",
                        Image = @"Data\ModData\SCS\Vehicles\Images\Trailers\ATS\SCSGasTank\l_body.hose1_pn_32.jpg",
                        Description = "32ft trailers only."
                    },
                    new()
                    {
                        Value = "l_body.hose1_pn_43",
                        Group = "Trailer Left",
                        Text = "Hose Paint, 43",
                        Image = @"Data\ModData\SCS\Vehicles\Images\Trailers\ATS\SCSGasTank\l_body.hose1_pn_32.jpg",
                        Description = "43ft trailers only.\\nNote: 32ft shown."
                    },
                    new()
                    {
                        Value = "l_body.hose1_pn_48",
                        Group = "Trailer Left",
                        Text = "Hose Paint, 48",
                        Image = @"Data\ModData\SCS\Vehicles\Images\Trailers\ATS\SCSGasTank\l_body.hose1_pn_32.jpg",
                        Description = "48ft trailers only.\\nNote: 32ft shown."
                    },
                    new()
                    {
                        Value = "l_body.hose1_pn_53",
                        Group = "Trailer Left",
                        Text = "Hose Paint, 53",
                        Image = @"Data\ModData\SCS\Vehicles\Images\Trailers\ATS\SCSGasTank\l_body.hose1_pn_32.jpg",
                        Description = "53ft trailers only.\\nNote: 32ft shown."
                    },
                    new()
                    {
                        Value = "r_body.hose2_pn_32",
                        Group = "Trailer Right",
                        Text = "Hose Paint 2x, 32",
                        Image = @"Data\ModData\SCS\Vehicles\Images\Trailers\ATS\SCSGasTank\r_body.hose2_pn_32.jpg",
                        Description = "32ft trailers only."
                    },
                    new()
                    {
                        Value = "r_body.hose2_pn_43",
                        Group = "Trailer Right",
                        Text = "Hose Paint 2x, 43",
                        Image = @"Data\ModData\SCS\Vehicles\Images\Trailers\ATS\SCSGasTank\r_body.hose2_pn_32.jpg",
                        Description = "43ft trailers only.\\nNote: 32ft shown."
                    },
                    new()
                    {
                        Value = "r_body.hose2_pn_48",
                        Group = "Trailer Right",
                        Text = "Hose Paint 2x, 48",
                        Image = @"Data\ModData\SCS\Vehicles\Images\Trailers\ATS\SCSGasTank\r_body.hose2_pn_32.jpg",
                        Description = "48ft trailers only.\\nNote: 32ft shown."
                    },
                    new()
                    {
                        Value = "r_body.hose2_pn_53",
                        Group = "Trailer Right",
                        Text = "Hose Paint 2x, 53",
                        Image = @"Data\ModData\SCS\Vehicles\Images\Trailers\ATS\SCSGasTank\r_body.hose2_pn_32.jpg",
                        Description = "53ft trailers only.\\nNote: 32ft shown."
                    },
                    new()
                    {
                        Value = "r_body.hose1_pn_32",
                        Group = "Trailer Right",
                        Text = "Hose Paint, 32",
                        Image = @"Data\ModData\SCS\Vehicles\Images\Trailers\ATS\SCSGasTank\r_body.hose1_pn_32.jpg",
                        Description = "32ft trailers only."
                    },
                    new()
                    {
                        Value = "r_body.hose1_pn_43",
                        Group = "Trailer Right",
                        Text = "Hose Paint, 43",
                        Image = @"Data\ModData\SCS\Vehicles\Images\Trailers\ATS\SCSGasTank\r_body.hose1_pn_32.jpg",
                        Description = "43ft trailers only.\\nNote: 32ft shown."
                    },
                    new()
                    {
                        Value = "r_body.hose1_pn_48",
                        Group = "Trailer Right",
                        Text = "Hose Paint, 48",
                        Image = @"Data\ModData\SCS\Vehicles\Images\Trailers\ATS\SCSGasTank\r_body.hose1_pn_32.jpg",
                        Description = "48ft trailers only.\\nNote: 32ft shown."
                    },
                    new()
                    {
                        Value = "r_body.hose1_pn_53",
                        Group = "Trailer Right",
                        Text = "Hose Paint, 53",
                        Image = @"Data\ModData\SCS\Vehicles\Images\Trailers\ATS\SCSGasTank\r_body.hose1_pn_32.jpg",
                        Description = "53ft trailers only.\\nNote: 32ft shown."
                    },
                    new()
                    {
                        Value = "r_fender.pnt_mult_2",
                        Group = "Rear Fender",
                        Text = "Multi Cover - Paint 2 axels",
                        Image = @"Data\ModData\SCS\Vehicles\Images\Trailers\ATS\SCSGasTank\r_fender.pnt_mult_2.jpg",
                        Description = "Each axel is covered.\\n2 axel chassis types only."
                    },
                    new()
                    {
                        Value = "r_fender.pnt_mult_3",
                        Group = "Rear Fender",
                        Text = "Multi Cover - Paint 3 axels",
                        Image = @"Data\ModData\SCS\Vehicles\Images\Trailers\ATS\SCSGasTank\r_fender.pnt_mult_3.jpg",
                        Description = "Each axel is covered.\\n3 axel chassis types only."
                    },
                    new()
                    {
                        Value = "r_fender.pnt_mult_4",
                        Group = "Rear Fender",
                        Text = "Multi Cover - Paint 4 axels",
                        Image = @"Data\ModData\SCS\Vehicles\Images\Trailers\ATS\SCSGasTank\r_fender.pnt_mult_4.jpg",
                        Description = "Each axel is covered.\\n4 axel chassis types only."
                    },
                    new()
                    {
                        Value = "r_fender.pnt_sin_2",
                        Group = "Rear Fender",
                        Text = "Single Cover - Paint 2 axels",
                        Image = @"Data\ModData\SCS\Vehicles\Images\Trailers\ATS\SCSGasTank\r_fender.pnt_sin_2.jpg",
                        Description = "Single cover over all axels.\\n2 axel chassis types only."
                    },
                    new()
                    {
                        Value = "r_fender.pnt_sin_3",
                        Group = "Rear Fender",
                        Text = "Single Cover - Paint 3 axels",
                        Image = @"Data\ModData\SCS\Vehicles\Images\Trailers\ATS\SCSGasTank\r_fender.pnt_sin_3.jpg",
                        Description = "Single cover over all axels.\\n3 axel chassis types only."
                    },
                    new()
                    {
                        Value = "r_fender.pnt_sin_4",
                        Group = "Rear Fender",
                        Text = "Single Cover - Paint 4 axels",
                        Image = @"Data\ModData\SCS\Vehicles\Images\Trailers\ATS\SCSGasTank\r_fender.pnt_sin_4.jpg",
                        Description = "Single cover over all axels.\\n4 axel chassis types only."
                    },
                    new()
                    {
                        Value = "rear_body.light_pn",
                        Group = "Trailer Rear",
                        Text = "Standard Paint",
                        Image = @"Data\ModData\SCS\Vehicles\Images\Trailers\ATS\SCSGasTank\rear_body.light_pn.jpg",
                        Description = "The same on all chassis types."
                    },
                    new()
                    {
                        Value = "rear_body.side_lamp_pn",
                        Group = "Trailer Rear",
                        Text = "Exclusive Paint",
                        Image = @"Data\ModData\SCS\Vehicles\Images\Trailers\ATS\SCSGasTank\rear_body.side_lamp_pn.jpg",
                        Description = "The same on all chassis types."
                    },
                    new()
                    {
                        Value = "rear_body.str_lamp_pn",
                        Group = "Trailer Rear",
                        Text = "Strobe Paint",
                        Image = @"Data\ModData\SCS\Vehicles\Images\Trailers\ATS\SCSGasTank\rear_body.str_lamp_pn.jpg",
                        Description = "The same on all chassis types."
                    },
                    new()
                    {
                        Value = "rear_body.wing_01",
                        Group = "Trailer Rear",
                        Text = "Wing Paint",
                        Image = @"Data\ModData\SCS\Vehicles\Images\Trailers\ATS\SCSGasTank\rear_body.wing_01.jpg",
                        Description = "The same on all chassis types."
                    },
                    new()
                    {
                        Value = "r_bumper.exc_paint",
                        Group = "Rear Bumper",
                        Text = "Exclusive Paint",
                        Image = @"Data\ModData\SCS\Vehicles\Images\Trailers\ATS\SCSGasTank\r_bumper.exc_paint.jpg",
                        Description = "The same on all chassis types."
                    },
                    new()
                    {
                        Value = "r_bumper.sim_paint",
                        Group = "Rear Bumper",
                        Text = "Standard Paint",
                        Image = @"Data\ModData\SCS\Vehicles\Images\Trailers\ATS\SCSGasTank\r_bumper.sim_paint.jpg",
                        Description = "The same on all chassis types."
                    }

                ]
            }
            );

        #endregion

        #region SCS Grain Hopper

        // The grain hopper entry has five body variants in two groups, three hoppers and two
        // belts, and four accessory items. VehicleImage is grain_hopper_40.jpg, the same file as
        // the Hopper 40 feet variant. Like the chip van entry, its accessories are bare key
        // entries without labels or groups of their own.
        returnTrailers.Add(
            new()
            {
                InternalName = "scs.grainhopper",
                VehicleName = "SCS|Grain Hopper",
                VehicleAuthor = "SCS Software",
                VehicleImage = @"Data\ModData\SCS\Vehicles\Images\TrailerPreviews\ATS\SCSGrain\grain_hopper_40.jpg",
                VehicleType = ScsVehicleType.Trailers,
                Game = ScsGame.ATS,
                XmlDefinitionAuthor = "ZalreTra",
                VehicleVariants =
                [
                    new()
                    {
                        // The keys body.hopper_28, body.hopper_40 and body.hopper_50 are also used
                        // by variants of the last three entries in this list, each with its own
                        // Name and image. Variant keys are unique only within one vehicle entry. A
                        // lookup across the whole list needs the vehicle's InternalName first,
                        // then the variant key. Here the Group separates the two hopper shapes and
                        // the Belt group has no 28-foot member.
                        InternalName = "body.hopper_28",
                        Name = "Hopper 28 feet",
                        Group = "Hopper",
                        Image = @"Data\ModData\SCS\Vehicles\Images\TrailerPreviews\ATS\SCSGrain\grain_hopper_28.jpg"
                    },
                    new()
                    {
                        InternalName = "body.hopper_40",
                        Name = "Hopper 40 feet",
                        Group = "Hopper",
                        Image = @"Data\ModData\SCS\Vehicles\Images\TrailerPreviews\ATS\SCSGrain\grain_hopper_40.jpg"
                    },
                    new()
                    {
                        InternalName = "body.hopper_50",
                        Name = "Hopper 50 feet",
                        Group = "Hopper",
                        Image = @"Data\ModData\SCS\Vehicles\Images\TrailerPreviews\ATS\SCSGrain\grain_hopper_50.jpg"
                    },
                    new()
                    {
                        InternalName = "body.belt_40",
                        Name = "Belt 40 feet",
                        Group = "Belt",
                        Image = @"Data\ModData\SCS\Vehicles\Images\TrailerPreviews\ATS\SCSGrain\grain_belt_40.jpg"
                    },
                    new()
                    {
                        InternalName = "body.belt_50",
                        Name = "Belt 50 feet",
                        Group = "Belt",
                        Image = @"Data\ModData\SCS\Vehicles\Images\TrailerPreviews\ATS\SCSGrain\grain_belt_50.jpg"
                    }
                    ],
                AccessoryItems = [
                    new()
                    {
                        // As in the chip van entry, each Text repeats its Value. No Group or
                        // Description is set, so the label shown is the raw key. The three
                        // rear_body keys end in simple, simple1 and simple2. Only the key string
                        // tells them apart, because the Text copies the key.
                        Value = "f_body.paint",
                        Text = "f_body.paint"
                    },
                    new()
                    {
                        Value = "rear_body.simple",
                        Text = "rear_body.simple"
                    },
                    new()
                    {
                        Value = "rear_body.simple1",
                        Text = "rear_body.simple1"
                    },
                    new()
                    {
                        Value = "rear_body.simple2",
                        Text = "rear_body.simple2"
                    }

                    ]
            }
            );

        #endregion

        #region SCS Sliding Tarp Trailer (Drop Deck)

        // The drop deck sliding tarp entry has two body variants and one accessory item. Its
        // variant keys, body.curtain_48 and body.curtain_53, are the same strings as two of the
        // flatbed entry's variants. They are kept apart only by belonging to different vehicle
        // entries, and they point at different images: dd48 versus fb48, and dd53 versus fb53.
        returnTrailers.Add(
            new()
            {
                InternalName = "scs.dropdeck",
                VehicleName = "SCS|Sliding Tarp Trailer (Drop Deck)",
                VehicleAuthor = "SCS Software",
                VehicleImage = @"Data\ModData\SCS\Vehicles\Images\TrailerPreviews\ATS\SCSSlide\fb45.jpg",
                VehicleType = ScsVehicleType.Trailers,
                Game = ScsGame.ATS,
                XmlDefinitionAuthor = "cydara",
                VehicleVariants =
                [
                    new()
                    {
                        // Both variants sit under the single "Drop Deck" Group, and their Names
                        // state the length in feet. These keys match the flatbed's keys. Any
                        // feature that maps a variant key to its preview has to look inside the
                        // right vehicle entry; otherwise the drop deck and flatbed images for 48
                        // and 53 feet would be confused.
                        InternalName = "body.curtain_48",
                        Name = "Sliding Tarp 48ft",
                        Group = "Drop Deck",
                        Image = @"Data\ModData\SCS\Vehicles\Images\TrailerPreviews\ATS\SCSSlide\dd48.jpg"
                    },
                    new()
                    {
                        InternalName = "body.curtain_53",
                        Name = "Sliding Tarp 53ft",
                        Group = "Drop Deck",
                        Image = @"Data\ModData\SCS\Vehicles\Images\TrailerPreviews\ATS\SCSSlide\dd53.jpg"
                    }
                    ],
                AccessoryItems = [
                    new()
                    {
                        // This is the only accessory item in this entry. Its Value, Text, Group
                        // and Image are the same as the flatbed's only accessory, so both entries
                        // point at one image file under the Trailers tree. The objects are still
                        // built separately. Editing one entry's strings does not change the other,
                        // and changing the image itself affects both.
                        Value = "f_body.wind_def",
                        Text = "Wind Deflector",
                        Group = "Trailer Front",
                        Image = @"Data\ModData\SCS\Vehicles\Images\Trailers\ATS\SCSSlide\f_body.wind_def.jpg"
                    }
                    ]
            }
            );

        #endregion

        #region SCS Sliding Tarp Trailer (Flatbed)

        // The flatbed sliding tarp entry has six body variants and one accessory item.
        // VehicleImage is fb45.jpg, the same file as the Sliding Tarp 45ft variant. It shares its
        // single accessory definition with the drop deck entry above.
        returnTrailers.Add(
            new()
            {
                InternalName = "scs.flatbed",
                VehicleName = "SCS|Sliding Tarp Trailer (Flatbed)",
                VehicleAuthor = "SCS Software",
                VehicleImage = @"Data\ModData\SCS\Vehicles\Images\TrailerPreviews\ATS\SCSSlide\fb45.jpg",
                VehicleType = ScsVehicleType.Trailers,
                Game = ScsGame.ATS,
                XmlDefinitionAuthor = "cydara",
                VehicleVariants =
                [
                    new()
                    {
                        // All six variants sit under one Flatbed Group. Five follow
                        // body.curtain_<length> with a matching fb<length>.jpg image.
                        // body.curtain_28bd adds a bd suffix, which its Name expands to B-Double,
                        // and uses fb28bd.jpg. Because its key shares the body.curtain_28 prefix,
                        // code that matches keys by prefix rather than exact string would catch
                        // both.
                        InternalName = "body.curtain_28",
                        Name = "Sliding Tarp 28ft",
                        Group = "Flatbed",
                        Image = @"Data\ModData\SCS\Vehicles\Images\TrailerPreviews\ATS\SCSSlide\fb28.jpg"
                    },
                    new()
                    {
                        InternalName = "body.curtain_28bd",
                        Name = "Sliding Tarp 28ft B-Double",
                        Group = "Flatbed",
                        Image = @"Data\ModData\SCS\Vehicles\Images\TrailerPreviews\ATS\SCSSlide\fb28bd.jpg"
                    },
                    new()
                    {
                        InternalName = "body.curtain_32",
                        Name = "Sliding Tarp 32ft",
                        Group = "Flatbed",
                        Image = @"Data\ModData\SCS\Vehicles\Images\TrailerPreviews\ATS\SCSSlide\fb32.jpg"
                    },
                    new()
                    {
                        InternalName = "body.curtain_45",
                        Name = "Sliding Tarp 45ft",
                        Group = "Flatbed",
                        Image = @"Data\ModData\SCS\Vehicles\Images\TrailerPreviews\ATS\SCSSlide\fb45.jpg"
                    },
                    new()
                    {
                        InternalName = "body.curtain_48",
                        Name = "Sliding Tarp 48ft",
                        Group = "Flatbed",
                        Image = @"Data\ModData\SCS\Vehicles\Images\TrailerPreviews\ATS\SCSSlide\fb48.jpg"
                    },
                    new()
                    {
                        InternalName = "body.curtain_53",
                        Name = "Sliding Tarp 53ft",
                        Group = "Flatbed",
                        Image = @"Data\ModData\SCS\Vehicles\Images\TrailerPreviews\ATS\SCSSlide\fb53.jpg"
                    }
                    ],
                AccessoryItems = [
                    new()
                    {
                        // This item is identical in every field to the drop deck entry's only
                        // accessory: key f_body.wind_def, label Wind Deflector, group Trailer
                        // Front, and the same image path. The key f_body.wind_def also appears in
                        // the box trailer entry, which gives it the same Text and Group but no
                        // Image.
                        Value = "f_body.wind_def",
                        Text = "Wind Deflector",
                        Group = "Trailer Front",
                        Image = @"Data\ModData\SCS\Vehicles\Images\Trailers\ATS\SCSSlide\f_body.wind_def.jpg"
                    }
                    ]
            }
            );

        #endregion

        #region Lode King Distinction

        // This entry has two grain hopper variants, 40 and 50 feet, and four painted-wall
        // accessory items. Its VehicleAuthor string is the same one used by all sixteen entries in
        // this method. The last entry in the list repeats the same variant keys, Names, Groups and
        // accessory items. They differ only in InternalName, VehicleName and the folder their
        // images come from, and each is built separately.
        returnTrailers.Add(
            new()
            {
                InternalName = "lodeking.distinction",
                VehicleName = "Lode King|Distinction",
                VehicleAuthor = "SCS Software",
                VehicleImage = @"Data\ModData\SCS\Vehicles\Images\TrailerPreviews\ATS\LodeKing\distinction40.jpg",
                VehicleType = ScsVehicleType.Trailers,
                Game = ScsGame.ATS,
                XmlDefinitionAuthor = "cydara",
                VehicleVariants =
                [
                    new()
                    {
                        // Both variants sit under the "Grain Hopper" Group. The length in the key
                        // suffix matches the Name and the image file, distinction40.jpg and
                        // distinction50.jpg. body.hopper_40 and body.hopper_50 also appear in the
                        // earlier grain hopper entry and in the last entry. The key identifies a
                        // variant only inside one vehicle.
                        InternalName = "body.hopper_40",
                        Name = "Grain Hopper 40 feet",
                        Group = "Grain Hopper",
                        Image = @"Data\ModData\SCS\Vehicles\Images\TrailerPreviews\ATS\LodeKing\distinction40.jpg"
                    },
                    new()
                    {
                        InternalName = "body.hopper_50",
                        Name = "Grain Hopper 50 feet",
                        Group = "Grain Hopper",
                        Image = @"Data\ModData\SCS\Vehicles\Images\TrailerPreviews\ATS\LodeKing\distinction50.jpg"
                    }
                    ],
                AccessoryItems = [
                    new()
                    {
                        // There are two items per Group, front and rear painted walls, one for
                        // each variant length. The number after paint_ matches a variant length,
                        // so f_body.paint_40 goes with the 40-foot body. The two groups share Text
                        // strings, "40 Painted Wall" and "50 Painted Wall", so the key prefix
                        // f_body or rear_body is what separates front from rear.
                        Value = "f_body.paint_40",
                        Text = "40 Painted Wall",
                        Group = "Front Painted Wall"
                    },
                    new()
                    {
                        Value = "f_body.paint_50",
                        Text = "50 Painted Wall",
                        Group = "Front Painted Wall"
                    },
                    new()
                    {
                        Value = "rear_body.paint_40",
                        Text = "40 Painted Wall",
                        Group = "Rear Painted Wall"
                    },
                    new()
                    {
                        Value = "rear_body.paint_50",
                        Text = "50 Painted Wall",
                        Group = "Rear Painted Wall"
                    }
                    ]
            }
            );

        #endregion

        #region Lode King Prestige

        // This entry has three grain hopper variants and twenty-one accessory items. Six are
        // chassis items, three are front walls, nine are rear fenders and three are rear walls.
        // VehicleImage is prestige45.jpg, the same file as the 45 feet Single variant. Each
        // accessory group is built around the same three lengths as the variants: 28, 30 and 45.
        returnTrailers.Add(
            new()
            {
                InternalName = "lodeking.prestige",
                VehicleName = "Lode King|Prestige",
                VehicleAuthor = "SCS Software",
                VehicleImage = @"Data\ModData\SCS\Vehicles\Images\TrailerPreviews\ATS\LodeKing\prestige45.jpg",
                VehicleType = ScsVehicleType.Trailers,
                Game = ScsGame.ATS,
                XmlDefinitionAuthor = "cydara",
                VehicleVariants =
                [
                    new()
                    {
                        // The Names record each length's role. 28 is the front of a B Double, 30
                        // is the rear of a B Double, and 45 is a single trailer. The key only
                        // holds the number. body.hopper_28 matches a key in the earlier grain
                        // hopper entry, where its Name is "Hopper 28 feet". The two are unrelated
                        // objects with separate labels.
                        InternalName = "body.hopper_28",
                        Name = "28 feet Front B Double",
                        Group = "Grain Hopper",
                        Image = @"Data\ModData\SCS\Vehicles\Images\TrailerPreviews\ATS\LodeKing\prestige28.jpg"
                    },
                    new()
                    {
                        InternalName = "body.hopper_30",
                        Name = "30 feet Rear B Double",
                        Group = "Grain Hopper",
                        Image = @"Data\ModData\SCS\Vehicles\Images\TrailerPreviews\ATS\LodeKing\prestige30.jpg"
                    },
                    new()
                    {
                        InternalName = "body.hopper_45",
                        Name = "45 feet Single",
                        Group = "Grain Hopper",
                        Image = @"Data\ModData\SCS\Vehicles\Images\TrailerPreviews\ATS\LodeKing\prestige45.jpg"
                    }
                    ],
                AccessoryItems = [
                    new()
                    {
                        // These initializers assign Group, Text and Value in that order, unlike
                        // the other entries. The resulting values are the same; order would matter
                        // only if a setter had side effects. Each chassis length has a pair of
                        // keys, one with an _la suffix that the Text calls liftable axels. The
                        // nine Rear Fender items are three styles times three lengths: plast is
                        // Standard, alu is Aluminium and plate is Classic. For example,
                        // r_fender.alu_30 is "30 Aluminium".
                        Group = "Chassis (solid colour only)",
                        Text = "28 Front B Double",
                        Value = "chassis.ch_28_3a"
                    },
                    new()
                    {
                        Group = "Chassis (solid colour only)",
                        Text = "28 Front B Double (liftable axels)",
                        Value = "chassis.ch_28_3a_la"
                    },
                    new()
                    {
                        Group = "Chassis (solid colour only)",
                        Text = "30 Rear B Double",
                        Value = "chassis.ch_30_2a"
                    },
                    new()
                    {
                        Group = "Chassis (solid colour only)",
                        Text = "30 Rear B Double (liftable axels)",
                        Value = "chassis.ch_30_2a_la"
                    },
                    new()
                    {
                        Group = "Chassis (solid colour only)",
                        Text = "45 Single",
                        Value = "chassis.ch_45_3a"
                    },
                    new()
                    {
                        Group = "Chassis (solid colour only)",
                        Text = "45 Single (liftable axels)",
                        Value = "chassis.ch_45_3a_la"
                    },
                    new()
                    {
                        Group = "Front Painted Wall",
                        Text = "28 Painted Wall",
                        Value = "f_body.paint_28"
                    },
                    new()
                    {
                        Group = "Front Painted Wall",
                        Text = "30 Painted Wall",
                        Value = "f_body.paint_30"
                    },
                    new()
                    {
                        Group = "Front Painted Wall",
                        Text = "45 Painted Wall",
                        Value = "f_body.paint_45"
                    },
                    new()
                    {
                        Group = "Rear Fender",
                        Text = "28 Standard",
                        Value = "r_fender.plast_28"
                    },
                    new()
                    {
                        Group = "Rear Fender",
                        Text = "30 Standard",
                        Value = "r_fender.plast_30"
                    },
                    new()
                    {
                        Group = "Rear Fender",
                        Text = "45 Standard",
                        Value = "r_fender.plast_45"
                    },
                    new()
                    {
                        Group = "Rear Fender",
                        Text = "28 Aluminium",
                        Value = "r_fender.alu_28"
                    },
                    new()
                    {
                        Group = "Rear Fender",
                        Text = "30 Aluminium",
                        Value = "r_fender.alu_30"
                    },
                    new()
                    {
                        Group = "Rear Fender",
                        Text = "45 Aluminium",
                        Value = "r_fender.alu_45"
                    },
                    new()
                    {
                        Group = "Rear Fender",
                        Text = "28 Classic",
                        Value = "r_fender.plate_28"
                    },
                    new()
                    {
                        Group = "Rear Fender",
                        Text = "30 Classic",
                        Value = "r_fender.plate_30"
                    },
                    new()
                    {
                        Group = "Rear Fender",
                        Text = "45 Classic",
                        Value = "r_fender.plate_45"
                    },
                    new()
                    {
                        Group = "Rear Painted Wall",
                        Text = "28 Painted Wall",
                        Value = "rear_body.paint_28"
                    },
                    new()
                    {
                        Group = "Rear Painted Wall",
                        Text = "30 Painted Wall",
                        Value = "rear_body.paint_30"
                    },
                    new()
                    {
                        Group = "Rear Painted Wall",
                        Text = "45 Painted Wall",
                        Value = "rear_body.paint_45"
                    }
                    ]
            }
            );

        #endregion

        #region Prestige Trailers

        // This last entry is built like the painted-wall entry three positions above. It has the
        // same two variant keys and Names and the same four accessory Values, Texts and Groups.
        // Only InternalName, VehicleName and the image folder differ. Its InternalName is distinct
        // from all other entries, so code that looks trailers up by that key can tell the two
        // apart even though their contents match.
        returnTrailers.Add(
            new()
            {
                InternalName = "prestige.distinction",
                VehicleName = "Prestige|Distinction",
                VehicleAuthor = "SCS Software",
                VehicleImage = @"Data\ModData\SCS\Vehicles\Images\TrailerPreviews\ATS\Prestige\distinction40.jpg",
                VehicleType = ScsVehicleType.Trailers,
                Game = ScsGame.ATS,
                XmlDefinitionAuthor = "cydara",
                VehicleVariants =
                [
                    new()
                    {
                        // The two variants point at images in this entry's own folder. The file
                        // names, distinction40.jpg and distinction50.jpg, are the same as the
                        // earlier entry's, but the folder is different. The variant keys
                        // body.hopper_40 and body.hopper_50 are the third use of these strings in
                        // this method, which is why variant lookups must be scoped to one vehicle.
                        InternalName = "body.hopper_40",
                        Name = "Grain Hopper 40 feet",
                        Group = "Grain Hopper",
                        Image = @"Data\ModData\SCS\Vehicles\Images\TrailerPreviews\ATS\Prestige\distinction40.jpg"
                    },
                    new()
                    {
                        InternalName = "body.hopper_50",
                        Name = "Grain Hopper 50 feet",
                        Group = "Grain Hopper",
                        Image = @"Data\ModData\SCS\Vehicles\Images\TrailerPreviews\ATS\Prestige\distinction50.jpg"
                    }
                    ],
                AccessoryItems = [
                    new()
                    {
                        // These four items repeat the earlier entry's painted-wall accessories:
                        // f_body and rear_body keys for lengths 40 and 50, with the same Text and
                        // Group values. They are separate objects. If one entry's labels change,
                        // the matching strings here have to be changed by hand to keep the two
                        // entries in step.
                        Value = "f_body.paint_40",
                        Text = "40 Painted Wall",
                        Group = "Front Painted Wall"
                    },
                    new()
                    {
                        Value = "f_body.paint_50",
                        Text = "50 Painted Wall",
                        Group = "Front Painted Wall"
                    },
                    new()
                    {
                        Value = "rear_body.paint_40",
                        Text = "40 Painted Wall",
                        Group = "Rear Painted Wall"
                    },
                    new()
                    {
                        Value = "rear_body.paint_50",
                        Text = "50 Painted Wall",
                        Group = "Rear Painted Wall"
                    }
                    ]
            }
            );

        #endregion
        // Returns the list with all sixteen entries in the order they were added. It is never null
        // or empty. The caller gets a list no other code holds a reference to, so adding, removing
        // or editing entries changes only that caller's copy of the catalogue.
        return returnTrailers;
    }
}
