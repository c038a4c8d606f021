/*
 * Builds fixed catalogues of trailer definitions, one list per game, from literal data alone. Each
 * of the two static methods creates a new List<ScsVehicleVariable>, appends fully initialised
 * entries in a set order using object and collection initializers, and returns that list. There is
 * no input, no branching, no caching and no shared state, so every call yields the same content as
 * new objects. Each entry carries its game, VehicleType.Trailers, a list of selectable body
 * variants and a list of accessory items, where Value holds a dotted part string and Text, Group,
 * Image and Description hold accompanying strings. To add a trailer, add one more Add call before
 * the return in the matching method.
 */
using System.Collections.Generic;
using ModsStudio2Library.Models.ScsMod.Variables;

namespace ModsStudio2Library.Models.ScsMod.Data
{
    /// <summary>
    /// The class has no fields. The two methods therefore never affect one another and can be
    /// called in any order. Each call constructs its objects with new, so a caller can change the
    /// list or its entries it gets back without changing what a later call returns.
    /// </summary>
    public static class ModTrailers
    {
        /// <summary>
        /// Returns the five trailers tagged ScsGame.ATS, in the order they are added below. Their
        /// variant and accessory counts are 1/0, 6/25, 2/0, 2/23 and 2/25. Every entry here sets
        /// XmlDefinitionAuthor and leaves VehicleImage as an empty string. Nothing is conditional,
        /// so Count is always 5 and each entry's index is stable from call to call. Any code that
        /// picks an entry by position rather than by InternalName depends on this order.
        /// </summary>
        public static List<ScsVehicleVariable> ModAtsTrailers()
        {
            // A fresh list on every call. Entries are appended one at a time, so List<T> keeps
            // them in source order. No sorting or deduplication is applied to trailers, variants
            // or accessory items.
            var Trailers = new List<ScsVehicleVariable>();

            // The simplest entry. Its single variant reuses the trailer's own InternalName instead
            // of the dotted body.name form used by the others, and it has no accessory items. The
            // empty collection initializer still creates a non-null list with Count 0, so code
            // that iterates AccessoryItems needs no null check for this entry.
            Trailers.Add(new ScsVehicleVariable
            {
                InternalName = "atlaspm",
                VehicleName = "Harbor Forge|Atlas trailer",
                VehicleAuthor = "harbor forge",
                VehicleImage = "",
                VehicleType = ScsVehicleType.Trailers,
                XmlDefinitionAuthor = "Branerix",
                Game = ScsGame.ATS,
                VehicleVariants = new List<Variant>
                {   new Variant(){ InternalName = "atlaspm", Name = "Atlas trailer" }
                },
                AccessoryItems = new List<ListItem>
                {
                }
            });

            // Six variants arranged as three pairs: 422ax/422axp, 423ax/423axp and 50d/50dp. The
            // second of each pair differs only by a trailing p in InternalName and the word
            // Painted in its Name. The 25 accessory items form three runs by Value prefix: 13
            // under fenders or fenders2, 4 under hosecolor and 8 under chasspaint. The fender
            // items use three distinct Group strings, two of which differ only in their
            // parenthesised suffix, so an exact string comparison treats all three as separate
            // groups. Items whose Value repeats are kept as separate list entries.
            Trailers.Add(new ScsVehicleVariable
            {
                InternalName = "erjo.d3tim",
                VehicleName = "Harbor Forge|Timpte Super Hopper",
                VehicleAuthor = "harbor forge",
                VehicleImage = "",
                VehicleType = ScsVehicleType.Trailers,
                XmlDefinitionAuthor = "Branerix",
                Game = ScsGame.ATS,
                VehicleVariants = new List<Variant>
                {   new Variant(){ InternalName = "body.hop422ax", Name = "46ft Tandem Black Tarp" },
                    new Variant(){ InternalName = "body.hop422axp", Name = "46ft Tandem Painted Tarp" },
                    new Variant(){ InternalName = "body.hop423ax", Name = "46ft Spread/Tri Black Tarp" },
                    new Variant(){ InternalName = "body.hop423axp", Name = "46ft Spread/Tri Painted Tarp" },
                    new Variant(){ InternalName = "body.hop50d", Name = "50ft Black Tarp" },
                    new Variant(){ InternalName = "body.hop50dp", Name = "50ft Painted Tarp" }
                },
                AccessoryItems = new List<ListItem>
                {
                    new ListItem(){ Value = "fenders.shape10" , Text = "Custom Painted Fenders", Group = "Custom Painted Rear Fenders ( with Mudflaps )", Image = "", Description = ""},
                    new ListItem(){ Value = "fenders.shape13" , Text = "Custom Painted Fenders", Group = "Custom Painted Rear Fenders ( without Mudflaps )", Image = "", Description = ""},
                    new ListItem(){ Value = "fenders.shape14" , Text = "Custom Painted Fenders ", Group = "Custom Painted Rear Fenders ( without Mudflaps )", Image = "", Description = ""},
                    new ListItem(){ Value = "fenders.shape18" , Text = "Custom Painted Fenders", Group = "Custom Painted Rear Fenders", Image = "", Description = ""},
                    new ListItem(){ Value = "fenders.shape19" , Text = "Custom Painted Fenders ", Group = "Custom Painted Rear Fenders ( without Mudflaps )", Image = "", Description = ""},
                    new ListItem(){ Value = "fenders.shape2" , Text = "Custom Painted Fenders", Group = "Custom Painted Rear Fenders", Image = "", Description = ""},
                    new ListItem(){ Value = "fenders.shape22" , Text = "Custom Painted Fenders ", Group = "Custom Painted Rear Fenders ( without Mudflaps )", Image = "", Description = ""},
                    new ListItem(){ Value = "fenders.shape3" , Text = "Custom Painted Fenders ", Group = "Custom Painted Rear Fenders ( with Mudflaps )", Image = "", Description = ""},
                    new ListItem(){ Value = "fenders.shape6" , Text = "Custom Painted Fenders ", Group = "Custom Painted Rear Fenders ( with Mudflaps )", Image = "", Description = ""},
                    new ListItem(){ Value = "fenders.shape7" , Text = "Custom Painted Fenders ", Group = "Custom Painted Rear Fenders ( with Mudflaps )", Image = "", Description = ""},
                    new ListItem(){ Value = "fenders2.shape5" , Text = "Custom Painted Fenders ", Group = "Custom Painted Rear Fenders ( without Mudflaps )", Image = "", Description = ""},
                    new ListItem(){ Value = "fenders2.shape8" , Text = "Custom Painted Fenders ", Group = "Custom Painted Rear Fenders ( with Mudflaps )", Image = "", Description = ""},
                    new ListItem(){ Value = "fenders2.shape6" , Text = "Custom Painted Fenders ", Group = "Custom Painted Rear Fenders ( with Mudflaps )", Image = "", Description = ""},

                    new ListItem(){ Value = "hosecolor.shape12" , Text = "Paintable Hoses", Group = "Painted Hoses 50ft Trailer (use 4x4 colour)", Image = "", Description = ""},
                    new ListItem(){ Value = "hosecolor.shape14" , Text = "Paintable Hoses", Group = "Painted Hoses 50ft Trailer (use 4x4 colour)", Image = "", Description = ""},
                    new ListItem(){ Value = "hosecolor.shape14" , Text = "Paintable Hoses", Group = "Painted Hoses 50ft Trailer (use 4x4 colour)", Image = "", Description = ""},
                    new ListItem(){ Value = "hosecolor.shape20" , Text = "Paintable Hoses", Group = "Painted Hoses 50ft Trailer (use 4x4 colour)", Image = "", Description = ""},

                    new ListItem(){ Value = "chasspaint.shape8" , Text = "Painted Chassis", Group = "Painted 46ft Chassis (use a 4x4 colour)", Image = "", Description = ""},
                    new ListItem(){ Value = "chasspaint.shape4" , Text = "Painted Chassis", Group = "Painted 46ft Chassis (use a 4x4 colour)", Image = "", Description = ""},
                    new ListItem(){ Value = "chasspaint.shape2" , Text = "Painted Chassis", Group = "Painted 46ft Chassis (use a 4x4 colour)", Image = "", Description = ""},
                    new ListItem(){ Value = "chasspaint.shape6" , Text = "Painted Chassis", Group = "Painted 46ft Chassis (use a 4x4 colour)", Image = "", Description = ""},
                    new ListItem(){ Value = "chasspaint.shape16" , Text = "Painted Chassis", Group = "Painted 50ft Chassis (use a 4x4 colour)", Image = "", Description = ""},
                    new ListItem(){ Value = "chasspaint.shape10" , Text = "Painted Chassis", Group = "Painted 50ft Chassis (use a 4x4 colour)", Image = "", Description = ""},
                    new ListItem(){ Value = "chasspaint.shape12" , Text = "Painted Chassis", Group = "Painted 50ft Chassis (use a 4x4 colour)", Image = "", Description = ""},
                    new ListItem(){ Value = "chasspaint.shape14" , Text = "Painted Chassis", Group = "Painted 50ft Chassis (use a 4x4 colour)", Image = "", Description = ""},
                }
            });

            // Two variants, plain and painted, again told apart by a trailing p on the body
            // InternalName. The entry has no accessory items: the AccessoryItems initializer holds
            // only a blank line, so it produces an empty, non-null list, just like the first
            // entry.
            Trailers.Add(new ScsVehicleVariable
            {
                InternalName = "pizzwilson",
                VehicleName = "Harbor Forge|Wilson Commander",
                VehicleAuthor = "Harbor Forge",
                VehicleImage = "",
                VehicleType = ScsVehicleType.Trailers,
                XmlDefinitionAuthor = "Branerix",
                Game = ScsGame.ATS,
                VehicleVariants = new List<Variant>
                {   new Variant(){ InternalName = "body.wilbody", Name = "Wilson Commander" },
                    new Variant(){ InternalName = "body.wilbodyp", Name = "Painted Tarp Wilson Commander" }
                },
                AccessoryItems = new List<ListItem>
                {

                }
            });

            // Two body variants and 23 accessory items covering bulkhead, body rails, light panel,
            // doors, fenders, ladders, walls, mudflaps, shovel and tarp parts. The Value suffixes
            // do not follow one pattern: most end in shape3, but others end in fenders2, fenders9,
            // lightp, mudflaps2, shape2, shape4 or shape6. Each Value must therefore be copied
            // exactly rather than derived. The two light-panel items share one Value and differ
            // only in Text, so Value is not a unique key within this AccessoryItems list, and a
            // search by Value here can return more than one item.
            Trailers.Add(new ScsVehicleVariable
            {
                InternalName = "temisko.dump",
                VehicleName = "Harbor Forge|Temsiko End Dump",
                VehicleAuthor = "harbor forge",
                VehicleImage = "",
                VehicleType = ScsVehicleType.Trailers,
                XmlDefinitionAuthor = "Branerix",
                Game = ScsGame.ATS,
                VehicleVariants = new List<Variant>
                {   new Variant(){ InternalName = "body.body_brush", Name = "End Dump Body" },
                    new Variant(){ InternalName = "body.body_wot", Name = "WOT End Dump - DO NOT OPEN TARP" }
                },
                AccessoryItems = new List<ListItem>
                {
                    new ListItem(){ Value = "blkheadframe.shape3" , Text = "Painted Bulkhead Frame", Group = "Painted bulkhead", Image = "", Description = ""},
                    new ListItem(){ Value = "blkheadwall.shape3" , Text = "Painted Bulkhead Wall", Group = "Painted bulkhead", Image = "", Description = ""},
                    new ListItem(){ Value = "bodyrails.shape3" , Text = "Painted Body Rails", Group = "Painted body rails", Image = "", Description = ""},
                    new ListItem(){ Value = "chasslight.lightp" , Text = "Axle Painted Light Panel", Group = "Painted axle light panel", Image = "", Description = ""},
                    new ListItem(){ Value = "chasslight.lightp" , Text = "Axle Painted Light Panel Slots", Group = "Painted axle light panel", Image = "", Description = ""},
                    new ListItem(){ Value = "doorhandles.shape3" , Text = "Painted Front Door Handles", Group = "Painted doors", Image = "", Description = ""},
                    new ListItem(){ Value = "fenders.fenders2" , Text = "Hogebuilt Quarter Fenders Painted", Group = "Painted fenders", Image = "", Description = ""},
                    new ListItem(){ Value = "fenders.fenders3" , Text = "Hogebuilt Quarter Fenders Painted 2", Group = "Painted fenders", Image = "", Description = ""},
                    new ListItem(){ Value = "fenders.fenders7" , Text = "Plastic Fenders W/ Painted Bracket", Group = "Painted brackets", Image = "", Description = ""},
                    new ListItem(){ Value = "fenders.fenders9" , Text = "Skinnable Mudflap Hangers", Group = "Painted hangers", Image = "", Description = ""},
                    new ListItem(){ Value = "frontdoor.shape3" , Text = "Painted Front Doors", Group = "Painted doors", Image = "", Description = ""},
                    new ListItem(){ Value = "frontladder.shape3" , Text = "Painted Front Ladder", Group = "Painted ladder", Image = "", Description = ""},
                    new ListItem(){ Value = "frontwall.shape3" , Text = "Painted Front Wall Panels", Group = "Painted panels", Image = "", Description = ""},
                    new ListItem(){ Value = "mudflap.shape2" , Text = "Mudflap Hangers Skinnable", Group = "Painted hangers", Image = "", Description = ""},
                    new ListItem(){ Value = "mudflaps.mudflaps2" , Text = "Stock Mudflaps Skinnable", Group = "Painted mudflaps", Image = "", Description = ""},
                    new ListItem(){ Value = "rearladder.shape3" , Text = "Painted Rear Ladder", Group = "Painted ladder", Image = "", Description = ""},
                    new ListItem(){ Value = "rearwall.shape3" , Text = "Painted Rear Wall", Group = "Painted panels", Image = "", Description = ""},
                    new ListItem(){ Value = "shovel.shape3" , Text = "Shovel W/ Painted Bracket", Group = "Painted brackets", Image = "", Description = ""},
                    new ListItem(){ Value = "shovel.shape6" , Text = "Shovel Position 2 W/ Painted Bracket", Group = "Painted brackets", Image = "", Description = ""},
                    new ListItem(){ Value = "sidewalls.shape3" , Text = "Painted Side Wall Panels", Group = "Painted panels", Image = "", Description = ""},
                    new ListItem(){ Value = "smldoorframe.shape3" , Text = "Painted Small Rear Door Frame", Group = "Painted doors", Image = "", Description = ""},
                    new ListItem(){ Value = "tarp.shape3" , Text = "E-Cargo Painted Manual Crank Tarp System", Group = "Painted crank", Image = "", Description = ""},
                    new ListItem(){ Value = "tarp.shape4" , Text = "E-Cargo Painted Manual Crank Tarp System Open", Group = "Painted crank", Image = "", Description = ""},
                }
            });


            // Two variants and 25 accessory items. First come 16 mudflap shapes, then three
            // toolbox prefixes (s_toolbox, toolbox and toolbox_r), each contributing shape7,
            // shape8 and shape9 with the same three Text strings and one shared Group. The
            // mudflaps are split across three Group strings: 8 items in the general paintable
            // group, 4 for spread axle and 4 for triaxle. They are written in string order of
            // Value (shape1, shape10 to shape16, then shape2 to shape9), not numeric order. A new
            // shape goes wherever it is typed, because the list keeps the written order.
            Trailers.Add(new ScsVehicleVariable
            {
                InternalName = "wade.53",
                VehicleName = "Harbor Forge|Wade 53ft Stepdeck",
                VehicleAuthor = "harbor forge ",
                VehicleImage = "",
                VehicleType = ScsVehicleType.Trailers,
                XmlDefinitionAuthor = "Branerix",
                Game = ScsGame.ATS,
                VehicleVariants = new List<Variant>
                {   new Variant(){ InternalName = "body.curtain", Name = "Curtain Side Wade Stepdeck 53FT" },
                    new Variant(){ InternalName = "body.lightwood", Name = "Wade Stepdeck 53FT" }
                },
                AccessoryItems = new List<ListItem>
                {
                    new ListItem(){ Value = "mudflap.shape1" , Text = "Wade Mudflaps", Group = "Paintable Mudflaps", Image = "", Description = ""},
                    new ListItem(){ Value = "mudflap.shape10" , Text = "Custom 3 Wade Mudflaps", Group = "Paintable Mudflaps", Image = "", Description = ""},
                    new ListItem(){ Value = "mudflap.shape11" , Text = "Custom 3 Spread Wade Mudflaps", Group = "Spread axle mudflaps", Image = "", Description = ""},
                    new ListItem(){ Value = "mudflap.shape12" , Text = "Custom 3 Triaxle Wade Mudflaps", Group = "Triaxle mudflaps", Image = "", Description = ""},
                    new ListItem(){ Value = "mudflap.shape13" , Text = "Wade Mudflaps", Group = "Paintable Mudflaps", Image = "", Description = ""},
                    new ListItem(){ Value = "mudflap.shape14" , Text = "Custom Wade Mudflaps", Group = "Paintable Mudflaps", Image = "", Description = ""},
                    new ListItem(){ Value = "mudflap.shape15" , Text = "Custom Wade Mudflaps 2", Group = "Paintable Mudflaps", Image = "", Description = ""},
                    new ListItem(){ Value = "mudflap.shape16" , Text = "Custom Wade Mudflaps 3", Group = "Paintable Mudflaps", Image = "", Description = ""},
                    new ListItem(){ Value = "mudflap.shape2" , Text = "Triaxle Wade Mudflaps", Group = "Triaxle mudflaps", Image = "", Description = ""},
                    new ListItem(){ Value = "mudflap.shape3" , Text = "Spread Wade Mudflaps", Group = "Spread axle mudflaps", Image = "", Description = ""},
                    new ListItem(){ Value = "mudflap.shape4" , Text = "Custom Wade Mudflaps", Group = "Paintable Mudflaps", Image = "", Description = ""},
                    new ListItem(){ Value = "mudflap.shape5" , Text = "Custom Spread Wade Mudflaps", Group = "Spread axle mudflaps", Image = "", Description = ""},
                    new ListItem(){ Value = "mudflap.shape6" , Text = "Custom Triaxle Wade Mudflaps", Group = "Triaxle mudflaps", Image = "", Description = ""},
                    new ListItem(){ Value = "mudflap.shape7" , Text = "Custom 2 Wade Mudflaps", Group = "Paintable Mudflaps", Image = "", Description = ""},
                    new ListItem(){ Value = "mudflap.shape8" , Text = "Custom 2 Spread Wade Mudflaps", Group = "Spread axle mudflaps", Image = "", Description = ""},
                    new ListItem(){ Value = "mudflap.shape9" , Text = "Custom 2 Triaxle Wade Mudflaps", Group = "Triaxle mudflaps", Image = "", Description = ""},

                    new ListItem(){ Value = "s_toolbox.shape7" , Text = "Left Side Chome Toolbox Painted Handles", Group = "Painted toolbox handles (use a 4x4 colour)", Image = "", Description = ""},
                    new ListItem(){ Value = "s_toolbox.shape8" , Text = "Right Side Chome Toolbox Painted Handles", Group = "Painted toolbox handles (use a 4x4 colour)", Image = "", Description = ""},
                    new ListItem(){ Value = "s_toolbox.shape9" , Text = "Chome Toolbox Painted Handles", Group = "Painted toolbox handles (use a 4x4 colour)", Image = "", Description = ""},

                    new ListItem(){ Value = "toolbox.shape7" , Text = "Left Side Chome Toolbox Painted Handles", Group = "Painted toolbox handles (use a 4x4 colour)", Image = "", Description = ""},
                    new ListItem(){ Value = "toolbox.shape8" , Text = "Right Side Chome Toolbox Painted Handles", Group = "Painted toolbox handles (use a 4x4 colour)", Image = "", Description = ""},
                    new ListItem(){ Value = "toolbox.shape9" , Text = "Chome Toolbox Painted Handles", Group = "Painted toolbox handles (use a 4x4 colour)", Image = "", Description = ""},

                    new ListItem(){ Value = "toolbox_r.shape7" , Text = "Left Side Chome Toolbox Painted Handles", Group = "Painted toolbox handles (use a 4x4 colour)", Image = "", Description = ""},
                    new ListItem(){ Value = "toolbox_r.shape8" , Text = "Right Side Chome Toolbox Painted Handles", Group = "Painted toolbox handles (use a 4x4 colour)", Image = "", Description = ""},
                    new ListItem(){ Value = "toolbox_r.shape9" , Text = "Chome Toolbox Painted Handles", Group = "Painted toolbox handles (use a 4x4 colour)", Image = "", Description = ""},
                }
            });


            // Returns the list just built. With the five Add calls above, its Count is 5, and none
            // of these objects is handed out again by a later call.
            return Trailers;
        }

        /// <summary>
        /// Returns the four trailers tagged ScsGame.ETS2, in this order, with variant and accessory
        /// counts of 3/17, 3/24, 1/16 and 1/23. Unlike ModAtsTrailers, none of these initializers
        /// sets XmlDefinitionAuthor, so it keeps whatever value the ScsVehicleVariable type assigns
        /// by default. Every accessory item here sets Image to the literal string x. Description is
        /// also x, except on the chassis items and the front and rear pallet-box items, which carry
        /// short text. Values recur across trailers; chassis_t.chs_137_p, for example, appears in
        /// all four, so a Value identifies a part only together with its owning trailer.
        /// </summary>
        public static List<ScsVehicleVariable> ModEts2Trailers()
        {
            // A separate fresh list, unrelated to the one ModAtsTrailers builds. The two methods
            // share no storage, so neither result ever contains the other game's entries.
            var Trailers = new List<ScsVehicleVariable>();

            // Three variants. The second variant's Name is an @@-delimited string rather than
            // plain text; it is stored exactly as written, and nothing in this method resolves it.
            // There are 17 accessory items: 2 chassis items, 7 left-side items, 7 right-side
            // items, then 1 rear bumper. The two side runs mirror each other, differing only by
            // the l or r letter in the Value prefix. Keeping the sides in step is manual, because
            // the list enforces no pairing.
            Trailers.Add(new ScsVehicleVariable
            {
                InternalName = "koegel.cargo",
                VehicleName = "Kögel|Cargo",
                VehicleAuthor = "Velmar",
                VehicleImage = "",
                VehicleType = ScsVehicleType.Trailers,
                Game = ScsGame.ETS2,
                VehicleVariants = new List<Variant>
                {   new Variant(){ InternalName = "body.curtain_137", Name = "Kögel CARGO" },
                    new Variant(){ InternalName = "body.curtain_137w", Name = "@@series_koegel_cargo@@" },
                    new Variant(){ InternalName = "body.curtain_152", Name = "Kögel CARGO" }
                },
                AccessoryItems = new List<ListItem>
                {
                    new ListItem(){ Value = "chassis_t.chs_137_p", Text = "Chassi 13.7m Paintable", Group = "CHASSIS", Image = "x",  Description = "13.7m Lenght"},
                    new ListItem(){ Value = "chassis_t.chs_152_p", Text = "Chassi 15.2m Paintable", Group = "CHASSIS", Image = "x", Description = "15.2m Lenght" },

                    new ListItem(){ Value = "chs_f_l.pallet02" , Text = "Pallet Box Paintable", Group = "CHASSI SIDEBOXES LEFT SIDE", Image = "x", Description = "Front Mounted"},
                    new ListItem(){ Value = "chs_f_l.sp2_p" , Text = "Skirt Big Paintable", Group = "CHASSI SIDEBOXES LEFT SIDE", Image = "x", Description = "x" },
                    new ListItem(){ Value = "chs_f_l.sp2_tire_p" , Text = "Skirt Big Paintable + Spare Tire ", Group = "CHASSI SIDEBOXES LEFT SIDE", Image = "x", Description = "x" },
                    new ListItem(){ Value = "chs_f_l.sp2_box_p" , Text = "Skirt Big + Store Box Paintable", Group = "CHASSI SIDEBOXES LEFT SIDE", Image = "x", Description = "x" },
                    new ListItem(){ Value = "chs_f_l.sp2_boxtir_p" , Text = "Skirt Big + Store Box Paintable + Spare Tire", Group = "CHASSI SIDEBOXES LEFT SIDE", Image = "x", Description = "x" },
                    new ListItem(){ Value = "chs_r_l.pal_p" , Text = "Pallet Box Paintable", Group = "CHASSI SIDEBOXES LEFT SIDE", Image = "x", Description = "Rear Mounted"},
                    new ListItem(){ Value = "chs_r_l.storepal_p" , Text = "Stow Box + Pallet Box Paintable", Group = "CHASSI SIDEBOXES LEFT SIDE", Image = "x", Description = "x" },

                    new ListItem(){ Value = "chs_f_r.pallet02" , Text = "Pallet Box Paintable", Group = "CHASSI SIDEBOXES RIGHT SIDE", Image = "x", Description = "Front Mounted"},
                    new ListItem(){ Value = "chs_f_r.sp2_p" , Text = "Skirt Big Paintable", Group = "CHASSI SIDEBOXES RIGHT SIDE", Image = "x", Description = "x" },
                    new ListItem(){ Value = "chs_f_r.sp2_tire_p" , Text = "Skirt Big Paintable + Spare Tire ", Group = "CHASSI SIDEBOXES RIGHT SIDE", Image = "x", Description = "x" },
                    new ListItem(){ Value = "chs_f_r.sp2_box_p" , Text = "Skirt Big + Store Box Paintable", Group = "CHASSI SIDEBOXES RIGHT SIDE", Image = "x", Description = "x" },
                    new ListItem(){ Value = "chs_f_r.sp2_boxtir_p" , Text = "Skirt Big + Store Box Paintable + Spare Tire", Group = "CHASSI SIDEBOXES RIGHT SIDE", Image = "x", Description = "x" },
                    new ListItem(){ Value = "chs_r_r.pal_p" , Text = "Pallet Box Paintable", Group = "CHASSI SIDEBOXES RIGHT SIDE", Image = "x", Description = "Rear Mounted"},
                    new ListItem(){ Value = "chs_r_r.storepal_p" , Text = "Stow Box + Pallet Box Paintable", Group = "CHASSI SIDEBOXES RIGHT SIDE", Image = "x", Description = "x" },

                    new ListItem(){ Value = "r_bumper.rbumper2" , Text = "Paintable Rear Bumper", Group = "REAR BUMPER", Image = "x", Description = "x" },
                }
            });
            
            // Same layout as the previous entry, but all three variants share one display Name, so
            // only InternalName tells them apart. The side-box runs add the small-skirt sp1 family
            // next to sp2, giving 10 items on the left and 11 on the right. The right run also
            // contains a stow-box plus pallet-box item, listed just before its rear pallet box.
            // The total is 24 accessory items: 2 chassis, 10 left, 11 right and 1 bumper.
            Trailers.Add(new ScsVehicleVariable
            {
                InternalName = "koegel.mega",
                VehicleName = "Kögel|Mega",
                VehicleAuthor = "Velmar",
                VehicleImage = "",
                VehicleType = ScsVehicleType.Trailers,
                Game = ScsGame.ETS2,
                VehicleVariants = new List<Variant>
                {   new Variant(){ InternalName = "body.curtain_137", Name = "Kögel MEGA" },
                    new Variant(){ InternalName = "body.curtain_137w", Name = "Kögel MEGA" },
                    new Variant(){ InternalName = "body.curtain_152", Name = "Kögel MEGA" }
                },
                AccessoryItems = new List<ListItem>
                {
                     new ListItem() { Value = "chassis_t.chs_137_p", Text = "Paintable Chassi", Group = "CHASSIS", Image = "x",  Description = "13.7m Lenght" },
                     new ListItem() { Value = "chassis_t.chs_152_p", Text = "Paintable Chassi", Group = "CHASSIS", Image = "x", Description = "15.2m Lenght" },

                     new ListItem() { Value = "chs_f_l.pallet02", Text = "Pallet Box Paintable", Group = "CHASSI SIDEBOXES LEFT SIDE", Image = "x", Description = "Front Mounted", },
                     new ListItem() { Value = "chs_f_l.sp1_box_p", Text = "Skirt Small + Store Box Paintable", Group = "CHASSI SIDEBOXES LEFT SIDE", Image = "x", Description = "x" },
                     new ListItem() { Value = "chs_f_l.sp1_boxtir_p", Text = "Skirt Small + Store Box Paintable + Spare Tire", Group = "CHASSI SIDEBOXES LEFT SIDE", Image = "x", Description = "x" },
                     new ListItem() { Value = "chs_f_l.sp1_p", Text = "Skirt Small Paintable", Group = "CHASSI SIDEBOXES LEFT SIDE", Image = "x", Description = "x" },
                     new ListItem() { Value = "chs_f_l.sp1_tire_p", Text = "Skirt Small Paintable + Spare Tire", Group = "CHASSI SIDEBOXES LEFT SIDE", Image = "x", Description = "x" },
                     new ListItem() { Value = "chs_f_l.sp2_box_p", Text = "Skirt Big + Store Box Paintable", Group = "CHASSI SIDEBOXES LEFT SIDE", Image = "x", Description = "x" },
                     new ListItem() { Value = "chs_f_l.sp2_boxtir_p", Text = "Skirt Big + Store Box Paintable + Spare Tire", Group = "CHASSI SIDEBOXES LEFT SIDE", Image = "x", Description = "x" },
                     new ListItem() { Value = "chs_f_l.sp2_p", Text = "Skirt Big Paintable", Group = "CHASSI SIDEBOXES LEFT SIDE", Image = "x", Description = "x" },
                     new ListItem() { Value = "chs_f_l.sp2_tire_p", Text = "Skirt Big paintable + Spare Tire", Group = "CHASSI SIDEBOXES LEFT SIDE", Image = "x", Description = "x" },
                     new ListItem() { Value = "chs_r_l.pal_p", Text = "Pallet Box Paintable", Group = "CHASSI SIDEBOXES LEFT SIDE", Image = "x", Description = "Rear Mounted"},

                     new ListItem() { Value = "chs_f_r.pallet02", Text = "Pallet Box Paintable", Group = "CHASSI SIDEBOXES RIGHT SIDE", Image = "x", Description = "Front Mounted"},
                     new ListItem() { Value = "chs_f_r.sp1_box_p", Text = "Skirt Small + Store Box Paintable", Group = "CHASSI SIDEBOXES RIGHT SIDE", Image = "x", Description = "x" },
                     new ListItem() { Value = "chs_f_r.sp1_boxtir_p", Text = "Skirt Small + Store Box Paintable + Spare Tire" , Group = "CHASSI SIDEBOXES RIGHT SIDE", Image = "x", Description = "x"},
                     new ListItem() { Value = "chs_f_r.sp1_p", Text = "Skirt Small Paintable" , Group = "CHASSI SIDEBOXES RIGHT SIDE", Image = "x", Description = "x"},
                     new ListItem() { Value = "chs_f_r.sp1_tire_p", Text = "Skirt Small Paintable + Spare Tire", Group = "CHASSI SIDEBOXES RIGHT SIDE", Image = "x", Description = "x" },
                     new ListItem() { Value = "chs_f_r.sp2_box_p", Text = "Skirt Big + Store Box Paintable" , Group = "CHASSI SIDEBOXES RIGHT SIDE", Image = "x", Description = "x"},
                     new ListItem() { Value = "chs_f_r.sp2_boxtir_p", Text = "Skirt Big + Store Box Paintable + Spare Tire", Group = "CHASSI SIDEBOXES RIGHT SIDE", Image = "x", Description = "x"},
                     new ListItem() { Value = "chs_f_r.sp2_p", Text = "Skirt Big Paintable", Group = "CHASSI SIDEBOXES RIGHT SIDE", Image = "x", Description = "x"},
                     new ListItem() { Value = "chs_f_r.sp2_tire_p", Text = "Skirt Big Paintable + Spare Tire", Group = "CHASSI SIDEBOXES RIGHT SIDE", Image = "x", Description = "x"},
                     new ListItem() { Value = "chs_r_r.storepal_p", Text = "Stow Box + Pallet Box Paintable", Group = "CHASSI SIDEBOXES RIGHT SIDE", Image = "x", Description = "x" },
                     new ListItem() { Value = "chs_r_r.pal_p", Text = "Pallet Box Paintable", Group = "CHASSI SIDEBOXES RIGHT SIDE", Image = "x", Description = "Rear Mounted"},

                     new ListItem() { Value = "r_bumper.rbumper2" , Text = "Paintable Rear Bumper" , Group = "REAR BUMPER", Image = "x", Description = "x"},
                }
            });

            // A single-variant trailer with one chassis item; no chs_152_p chassis item is offered
            // here. The side boxes use the big-skirt sp2 set, 7 items per side mirrored between
            // the l and r prefixes, plus the rear bumper, for 16 items. Its variant InternalName
            // is identical to the next entry's, and nothing here requires variant names to differ
            // between trailers.
            Trailers.Add(new ScsVehicleVariable
            {
                InternalName = "koegel.multi",
                VehicleName = "Kögel|MULTI",
                VehicleAuthor = "Velmar",
                VehicleImage = "",
                VehicleType = ScsVehicleType.Trailers,
                Game = ScsGame.ETS2,
                VehicleVariants = new List<Variant>
                {   new Variant(){ InternalName = "body.body_01", Name = "Kögel MULTI" }
                },
                AccessoryItems = new List<ListItem>
                {
                    new ListItem() { Value = "chassis_t.chs_137_p", Text = "Paintable Chassi" , Group = "CHASSIS", Image = "x",  Description = "13.7m Lenght"},

                    new ListItem(){ Value = "chs_f_l.pallet02", Text = "Pallet Box Paintable", Group = "CHASSI SIDEBOXES LEFT SIDE", Image = "x", Description = "Front Mounted" },
                    new ListItem(){ Value = "chs_f_l.sp2_box_p", Text = "Skirt Big + Store Box Paintable", Group = "CHASSI SIDEBOXES LEFT SIDE", Image = "x", Description = "x" },
                    new ListItem(){ Value = "chs_f_l.sp2_boxtir_p", Text = "Skirt Big + Store Box Paintable + Spare Tire", Group = "CHASSI SIDEBOXES LEFT SIDE", Image = "x", Description = "x" },
                    new ListItem(){ Value = "chs_f_l.sp2_p", Text = "Skirt Big Paintable", Group = "CHASSI SIDEBOXES LEFT SIDE", Image = "x", Description = "x" },
                    new ListItem(){ Value = "chs_f_l.sp2_tire_p", Text = "Skirt Big Paintable + Spare Tire", Group = "CHASSI SIDEBOXES LEFT SIDE", Image = "x", Description = "x" },
                    new ListItem(){ Value = "chs_r_l.pal_p", Text = "Pallet Box Paintable", Group = "CHASSI SIDEBOXES LEFT SIDE", Image = "x", Description = "Rear Mounted"},
                    new ListItem(){ Value = "chs_r_l.storepal_p", Text = "Stow Box + Pallet Box Paintable", Group = "CHASSI SIDEBOXES LEFT SIDE", Image = "x", Description = "x" },

                    new ListItem(){ Value = "chs_f_r.pallet02", Text = "Pallet Box Paintable", Group = "CHASSI SIDEBOXES RIGHT SIDE", Image = "x", Description = "Front Mounted"},
                    new ListItem(){ Value = "chs_f_r.sp2_box_p", Text = "Skirt Big + Store Box Paintable", Group = "CHASSI SIDEBOXES RIGHT SIDE", Image = "x", Description = "x" },
                    new ListItem(){ Value = "chs_f_r.sp2_boxtir_p", Text = "Skirt Big + Store Box Paintable + Spare Tire", Group = "CHASSI SIDEBOXES RIGHT SIDE", Image = "x", Description = "x" },
                    new ListItem(){ Value = "chs_f_r.sp2_p", Text = "Skirt Big Paintable" , Group = "CHASSI SIDEBOXES RIGHT SIDE", Image = "x", Description = "x"},
                    new ListItem(){ Value = "chs_f_r.sp2_tire_p", Text = "Skirt Big Paintable + Spare Tire" , Group = "CHASSI SIDEBOXES RIGHT SIDE", Image = "x", Description = "x"},
                    new ListItem(){ Value = "chs_r_r.pal_p", Text = "Pallet Box Paintable", Group = "CHASSI SIDEBOXES RIGHT SIDE", Image = "x", Description = "Rear Mounted"},
                    new ListItem(){ Value = "chs_r_r.storepal_p", Text = "Stow Box + Pallet Box Paintable", Group = "CHASSI SIDEBOXES RIGHT SIDE", Image = "x", Description = "x" },

                    new ListItem(){ Value = "r_bumper.rbumper2" , Text = "Rear Bumper Paintable", Group = "REAR BUMPER", Image = "x", Description = "x" },
                }
            });

            // A single variant and one chassis item, like the previous entry, but with both the
            // sp1 and sp2 side-box families. That gives 10 items on the left, 11 on the right and
            // 1 bumper, 23 in all. Compared with the second entry of this method, the last two
            // right-side items appear in the opposite order (pal_p before storepal_p). This only
            // matters to code that relies on list position.
            Trailers.Add(new ScsVehicleVariable
            {
                InternalName = "koegel.multi_mega",
                VehicleName = "Kögel|MULTI MEGA",
                VehicleAuthor = "Velmar",
                VehicleImage = "",
                VehicleType = ScsVehicleType.Trailers,
                Game = ScsGame.ETS2,
                VehicleVariants = new List<Variant>
                {   new Variant(){ InternalName = "body.body_01", Name = "Kögel MULTI MEGA" }
                },
                AccessoryItems = new List<ListItem>
                {
                    new ListItem() { Value = "chassis_t.chs_137_p", Text = "Paintable Chassi" , Group = "CHASSIS" , Image = "x", Description = "13.7m Lenght"},

                    new ListItem(){ Value = "chs_f_l.pallet02", Text = "Pallet Box Paintable", Group = "CHASSI SIDEBOXES LEFT SIDE", Image = "x", Description = "Front Mounted" },
                    new ListItem(){ Value = "chs_f_l.sp1_box_p", Text = "Skirt Small + Store Box Paintable", Group = "CHASSI SIDEBOXES LEFT SIDE", Image = "x", Description = "x" },
                    new ListItem(){ Value = "chs_f_l.sp1_boxtir_p", Text = "Skirt Small + Store Box Paintable + Spare Tire", Group = "CHASSI SIDEBOXES LEFT SIDE", Image = "x", Description = "x" },
                    new ListItem(){ Value = "chs_f_l.sp1_p", Text = "Skirt Small Paintable", Group = "CHASSI SIDEBOXES LEFT SIDE", Image = "x", Description = "x" },
                    new ListItem(){ Value = "chs_f_l.sp1_tire_p", Text = "Skirt Small Paintable + Spare Tire", Group = "CHASSI SIDEBOXES LEFT SIDE", Image = "x", Description = "x" },
                    new ListItem(){ Value = "chs_f_l.sp2_box_p", Text = "Skirt Big + Store Box Paintable", Group = "CHASSI SIDEBOXES LEFT SIDE", Image = "x", Description = "x" },
                    new ListItem(){ Value = "chs_f_l.sp2_boxtir_p", Text = "Skirt Big + Store Box Paintable + Spare Tire", Group = "CHASSI SIDEBOXES LEFT SIDE", Image = "x", Description = "x" },
                    new ListItem(){ Value = "chs_f_l.sp2_p", Text = "Skirt Big Paintable" , Group = "CHASSI SIDEBOXES LEFT SIDE", Image = "x", Description = "x"},
                    new ListItem(){ Value = "chs_f_l.sp2_tire_p", Text = "Skirt Big Paintable + Spare Tire", Group = "CHASSI SIDEBOXES LEFT SIDE", Image = "x", Description = "x" },
                    new ListItem(){ Value = "chs_r_l.pal_p", Text = "Pallet Box Paintable", Group = "CHASSI SIDEBOXES LEFT SIDE", Image = "x", Description = "Rear Mounted"},

                    new ListItem(){ Value = "chs_f_r.pallet02", Text = "Pallet Box Paintable", Group = "CHASSI SIDEBOXES RIGHT SIDE", Image = "x", Description = "Front Mounted"},
                    new ListItem(){ Value = "chs_f_r.sp1_box_p", Text = "Skirt Small + Store Box Paintable", Group = "CHASSI SIDEBOXES RIGHT SIDE", Image = "x", Description = "x" },
                    new ListItem(){ Value = "chs_f_r.sp1_boxtir_p", Text = "Skirt Small + Store Box Paintable + Spare Tire", Group = "CHASSI SIDEBOXES RIGHT SIDE", Image = "x", Description = "x" },
                    new ListItem(){ Value = "chs_f_r.sp1_p", Text = "Skirt Small Paintable" , Group = "CHASSI SIDEBOXES RIGHT SIDE", Image = "x", Description = "x"},
                    new ListItem(){ Value = "chs_f_r.sp1_tire_p", Text = "Skirt Small Paintable + Spare Tire" , Group = "CHASSI SIDEBOXES RIGHT SIDE", Image = "x", Description = "x"},
                    new ListItem(){ Value = "chs_f_r.sp2_box_p", Text = "Skirt Big + Store Box Paintable", Group = "CHASSI SIDEBOXES RIGHT SIDE", Image = "x", Description = "x" },
                    new ListItem(){ Value = "chs_f_r.sp2_boxtir_p", Text = "Skirt Big + Store Box Paintable + Spare Tire", Group = "CHASSI SIDEBOXES RIGHT SIDE", Image = "x", Description = "x" },
                    new ListItem(){ Value = "chs_f_r.sp2_p", Text = "Skirt Big Paintable", Group = "CHASSI SIDEBOXES RIGHT SIDE", Image = "x", Description = "x" },
                    new ListItem(){ Value = "chs_f_r.sp2_tire_p", Text = "Skirt Big Paintable + Spare Tire", Group = "CHASSI SIDEBOXES RIGHT SIDE", Image = "x", Description = "x" },
                    new ListItem(){ Value = "chs_r_r.pal_p", Text = "Pallet Box Paintable", Group = "CHASSI SIDEBOXES RIGHT SIDE", Image = "x", Description = "Rear Mounted"},
                    new ListItem(){ Value = "chs_r_r.storepal_p", Text = "Stow Box + Pallet Box Paintable", Group = "CHASSI SIDEBOXES RIGHT SIDE", Image = "x", Description = "x" },

                    new ListItem(){ Value = "r_bumper.rbumper2" , Text = "Rear Bumper Paintable", Group = "REAR BUMPER", Image = "x", Description = "x" },
                }
            });


            // Returns the four entries. As in ModAtsTrailers nothing is conditional, so Count is
            // always 4 and every call yields new objects that can be changed independently.
            return Trailers;
        }
    }
}
