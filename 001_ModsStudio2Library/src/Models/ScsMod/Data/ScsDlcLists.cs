/*
 * Builds default catalogues of downloadable-content packs as lists of ListItemVariable entries,
 * each carrying a Value key, display Text, a Group label and, for most entries, an Image path.
 * ScsAtsDlcList.Default holds the ATS entries as a literal table. ScsDlcList.Default makes one
 * combined list by calling the ATS factory and then the ETS2 factory and appending their results
 * in that order. No state is shared between calls, since every factory call constructs new list
 * and item objects, so there is no required call order.
 */
using ModsStudio2Library.Models.Variables;

namespace ModsStudio2Library.Models.ScsMod.Data;

/// <summary>
/// This Class contain the list of all Current DLC's (WIP)
/// </summary>
public class ScsDlcList : List<ListItemVariable>
{
    /// <summary>
    /// Returns a fresh combined list whose order is fixed: all ATS entries first, then all entries
    /// from ScsEts2DlcList.Default, each block keeping its own internal order. Callers that look up
    /// an item by Value will meet the ATS entry first if the same key ever occurs in both blocks,
    /// and nothing here removes such duplicates. The result is a new object on every call, so
    /// adding, removing or editing items affects only that caller's copy.
    /// </summary>
    public static ScsDlcList Default()
    {
        // An empty ScsDlcList created directly, so the return type is the combined list class
        // rather than either game-specific subclass, even though it holds items from both.
        var data = new ScsDlcList();
        // AddRange appends the items of a newly built ATS list in order. The temporary ATS list
        // itself is not kept; only its ListItemVariable objects are shared into the combined list.
        data.AddRange(ScsAtsDlcList.Default());
        // ETS2 entries are appended after the ATS block, so their indices start at the count of
        // ATS entries. For example, if the ATS factory yields n items, the first ETS2 item sits at
        // index n.
        data.AddRange(ScsEts2DlcList.Default());
        return data;
    }
}

/// <summary>
/// This Class contain the list of all Current DLC's ATS (WIP)
/// </summary>
public class ScsAtsDlcList : List<ListItemVariable>
{
    /// <summary>
    /// Returns a new ATS list on every call, with new ListItemVariable objects, so a caller may
    /// edit an item's Text or Image without affecting later calls. Every Value in this table begins
    /// with "dlc_" and none repeats within it, so Value can serve as a key when searching this list
    /// alone.
    /// </summary>
    public static ScsAtsDlcList Default()
    {
        // The collection initializer calls Add once per entry in written order, giving contiguous
        // runs by Group: Cargo, then Paint jobs, Parts, Maps, a single Trailers entry, and Trucks.
        // Code that relies on index positions or groups items for display sees this order as
        // written. Group strings are compared as plain text, so a new entry must reuse an existing
        // label exactly, including case and the space in "Paint jobs", to land in the same group.
        // Some entries, such as the Bobcat, Krone, Illinois, Iowa and Louisiana ones, set no
        // Image, so Image keeps whatever default ListItemVariable gives it, and any consumer must
        // cope with that. Image paths are relative, backslash-separated verbatim strings. Most
        // point under Thumbnails\ats\dlc, but several truck entries point into
        // Vehicles\Images\TruckCabs instead, and Nevada reuses ats.jpg. Moving either folder
        // therefore means updating both kinds of path. Nothing here checks that a file exists, so
        // a mistyped path surfaces only where the image is loaded.
        return new ScsAtsDlcList
            {
                new ListItemVariable { Value = "dlc_bobcat", Text = "Bobcat Equipment Pack", Group = "Cargo" },
                new ListItemVariable { Value = "dlc_farm_machinery", Text = "Farm Machinery", Group = "Cargo", Image=@"Data\ModData\SCS\Thumbnails\ats\dlc\farm_machinery.jpg"},
                new ListItemVariable { Value = "dlc_forest_harvesting", Text = "Forest Machinery", Group = "Cargo", Image=@"Data\ModData\SCS\Thumbnails\ats\dlc\forest_machinery.jpg"},
                new ListItemVariable { Value = "dlc_heavy_cargo", Text = "Heavy Cargo Pack", Group = "Cargo", Image=@"Data\ModData\SCS\Thumbnails\ats\dlc\heavy_cargo.jpg" },
                new ListItemVariable { Value = "dlc_jcb", Text = "JCB Equipement Pack", Group = "Cargo", Image=@"Data\ModData\SCS\Thumbnails\ats\dlc\jcb.jpg" },
                new ListItemVariable { Value = "dlc_krone_agriculture", Text = "Krone Agriculture", Group = "Cargo" },
                new ListItemVariable { Value = "dlc_oversize", Text = "Special Transport", Group = "Cargo", Image=@"Data\ModData\SCS\Thumbnails\ats\dlc\special_transport.jpg" },
                new ListItemVariable { Value = "dlc_volvo_construction", Text = "Volvo Construction Equipment", Group = "Cargo", Image=@"Data\ModData\SCS\Thumbnails\ats\dlc\volvo_construction.jpg", },

                new ListItemVariable { Value = "dlc_stripes", Text = "Classic Stripes Paint Jobs Pack", Group = "Paint jobs", Image=@"Data\ModData\SCS\Thumbnails\ats\dlc\classic_stripes.jpg" },
                new ListItemVariable { Value = "dlc_christmas", Text = "Christmas Paint Jobs Pack", Group = "Paint jobs", Image=@"Data\ModData\SCS\Thumbnails\ats\dlc\christmas.jpg" },
                new ListItemVariable { Value = "dlc_dragon", Text = "Dragon Truck Design Pack", Group = "Paint jobs", Image=@"Data\ModData\SCS\Thumbnails\ats\dlc\dragon.jpg" },
                new ListItemVariable { Value = "dlc_halloween", Text = "Halloween Paint Jobs Pack", Group = "Paint jobs", Image=@"Data\ModData\SCS\Thumbnails\ats\dlc\halloween.jpg" },
                new ListItemVariable { Value = "dlc_pink_ribbon", Text = "Pink Ribbon Charity Pack", Group = "Paint jobs", Image=@"Data\ModData\SCS\Thumbnails\ats\dlc\pink_ribbon.jpg" },
                new ListItemVariable { Value = "dlc_neon", Text = "Retrowave Paintjob Pack", Group = "Paint jobs", Image=@"Data\ModData\SCS\Thumbnails\ats\dlc\retrowave.jpg" },
                new ListItemVariable { Value = "dlc_space", Text = "Space Paint Job Pack", Group = "Paint jobs", Image=@"Data\ModData\SCS\Thumbnails\ats\dlc\space.jpg" },
                new ListItemVariable { Value = "dlc_sports", Text = "Sports Paint Job Pack", Group = "Paint jobs", Image=@"Data\ModData\SCS\Thumbnails\ats\dlc\sports.jpg" },
                new ListItemVariable { Value = "dlc_steampunk", Text = "Steampunk Paint Jobs Pack", Group = "Paint jobs", Image=@"Data\ModData\SCS\Thumbnails\ats\dlc\steampunk.jpg" },
                new ListItemVariable { Value = "dlc_valentine", Text = "Valentine's Paint Jobs Pack", Group = "Paint jobs", Image=@"Data\ModData\SCS\Thumbnails\ats\dlc\valentines.jpg" },
                new ListItemVariable { Value = "dlc_western", Text = "Wild West Paint Jobs Pack", Group = "Paint jobs", Image=@"Data\ModData\SCS\Thumbnails\ats\dlc\wildwest.jpg" },

                new ListItemVariable { Value = "dlc_toys", Text = "Cabin Accessories", Group = "Parts", Image=@"Data\ModData\SCS\Thumbnails\ats\dlc\cabin_acc.jpg" },
                new ListItemVariable { Value = "dlc_goodyear", Text = "Goodyear Tires Pack", Group = "Parts", Image=@"Data\ModData\SCS\Thumbnails\ats\dlc\gdyr_tyres.jpg" },
                new ListItemVariable { Value = "dlc_michelin", Text = "Michelin Fan Pack", Group = "Parts", Image=@"Data\ModData\SCS\Thumbnails\ats\dlc\michelin_fan.jpg" },
                new ListItemVariable { Value = "dlc_sci_st_wheels", Text = "Steering Creations Pack", Group = "Parts", Image=@"Data\ModData\SCS\Thumbnails\ats\dlc\steering_creations.jpg" },
                new ListItemVariable { Value = "dlc_w900_tuning", Text = "W900 Tuning Pack", Group = "Parts", Image=@"Data\ModData\SCS\Thumbnails\ats\dlc\w900.jpg" },
                new ListItemVariable { Value = "dlc_rims", Text = "Wheel Tuning Pack", Group = "Parts", Image=@"Data\ModData\SCS\Thumbnails\ats\dlc\wheel_tuning.jpg" },

                new ListItemVariable { Value = "dlc_arizona", Text = "Arizona", Group = "Maps", Image=@"Data\ModData\SCS\Thumbnails\ats\dlc\arizona.jpg" },
                new ListItemVariable { Value = "dlc_ar", Text = "Arkansas", Group = "Maps", Image=@"Data\ModData\SCS\Thumbnails\ats\dlc\arkansas.jpg" },
                new ListItemVariable { Value = "dlc_co", Text = "Colorado", Group = "Maps", Image=@"Data\ModData\SCS\Thumbnails\ats\dlc\colorado.jpg" },
                new ListItemVariable { Value = "dlc_id", Text = "Idaho", Group = "Maps", Image=@"Data\ModData\SCS\Thumbnails\ats\dlc\idaho.jpg" },
                new ListItemVariable { Value = "dlc_il", Text = "Illinois", Group = "Maps" },
                new ListItemVariable { Value = "dlc_ia", Text = "Iowa", Group = "Maps" },
                new ListItemVariable { Value = "dlc_ks", Text = "Kansas", Group = "Maps", Image=@"Data\ModData\SCS\Thumbnails\ats\dlc\kansas.jpg" },
                new ListItemVariable { Value = "dlc_la", Text = "Louisiana", Group = "Maps" },
                new ListItemVariable { Value = "dlc_mo", Text = "Missouri", Group = "Maps", Image=@"Data\ModData\SCS\Thumbnails\ats\dlc\missouri.jpg" },
                new ListItemVariable { Value = "dlc_mt", Text = "Montana", Group = "Maps", Image=@"Data\ModData\SCS\Thumbnails\ats\dlc\montana.jpg" },
                new ListItemVariable { Value = "dlc_ne", Text = "Nebraska", Group = "Maps", Image=@"Data\ModData\SCS\Thumbnails\ats\dlc\nebraska.jpg" },
                new ListItemVariable { Value = "dlc_nevada", Text = "Nevada", Group = "Maps", Image=@"Data\ModData\SCS\Thumbnails\ats\dlc\ats.jpg" },
                new ListItemVariable { Value = "dlc_nm", Text = "New Mexico", Group = "Maps", Image=@"Data\ModData\SCS\Thumbnails\ats\dlc\new_mexico.jpg" },
                new ListItemVariable { Value = "dlc_ok", Text = "Oklahoma", Group = "Maps", Image=@"Data\ModData\SCS\Thumbnails\ats\dlc\oklahoma.jpg" },
                new ListItemVariable { Value = "dlc_or", Text = "Oregon", Group = "Maps", Image=@"Data\ModData\SCS\Thumbnails\ats\dlc\oregon.jpg" },
                new ListItemVariable { Value = "dlc_tx", Text = "Texas", Group = "Maps", Image=@"Data\ModData\SCS\Thumbnails\ats\dlc\texas.jpg" },
                new ListItemVariable { Value = "dlc_ut", Text = "Utah", Group = "Maps", Image=@"Data\ModData\SCS\Thumbnails\ats\dlc\utah.jpg" },
                new ListItemVariable { Value = "dlc_wa", Text = "Washington", Group = "Maps", Image=@"Data\ModData\SCS\Thumbnails\ats\dlc\washington.jpg" },
                new ListItemVariable { Value = "dlc_wy", Text = "Wyoming", Group = "Maps", Image=@"Data\ModData\SCS\Thumbnails\ats\dlc\wyoming.jpg" },

                new ListItemVariable { Value = "dlc_lodeking", Text = "Lode King & Prestige Trailers", Group = "Trailers", Image=@"Data\ModData\SCS\Thumbnails\ats\dlc\lodeking_prestige.jpg" },

                new ListItemVariable { Value = "dlc_freightliner_cascadia2019", Text = "Freightliner Cascadia 2019", Group = "Trucks", Image=@"Data\ModData\SCS\Thumbnails\ats\dlc\fl_cascadia.jpg"},
                new ListItemVariable { Value = "dlc_freightliner_cascadia2024", Text = "Freightliner Cascadia 2024", Group = "Trucks", Image=@"Data\ModData\SCS\Thumbnails\ats\dlc\fl_cascadia_2024.jpg"},
                new ListItemVariable { Value = "dlc_international_9900i", Text = "International 9900i Eagle", Group = "Trucks", Image=@"Data\ModData\SCS\Thumbnails\ats\dlc\int_9900i.jpg"},
                new ListItemVariable { Value = "dlc_international_lonestar", Text = "International Lonestar", Group = "Trucks", Image=@"Data\ModData\SCS\Vehicles\Images\TruckCabs\SCSIntLoneStar\lone_sky.jpg" },
                new ListItemVariable { Value = "dlc_international_lt", Text = "International LT", Group = "Trucks", Image=@"Data\ModData\SCS\Thumbnails\ats\dlc\int_lt.jpg" },
                new ListItemVariable { Value = "dlc_kenworth_t680", Text = "Kenworth T680", Group = "Trucks", Image=@"Data\ModData\SCS\Vehicles\Images\TruckCabs\SCSKenT680\680_hi.jpg" },
                new ListItemVariable { Value = "dlc_kenworth_t680_2022", Text = "Kenworth T680 2022", Group = "Trucks", Image=@"Data\ModData\SCS\Thumbnails\ats\dlc\kw_t680_2022.jpg"},
                new ListItemVariable { Value = "dlc_kenworth_w900", Text = "Kenworth W900", Group = "Trucks", Image=@"Data\ModData\SCS\Vehicles\Images\TruckCabs\SCSKenW900\w900_studio.jpg" },
                new ListItemVariable { Value = "dlc_mack_anthem", Text = "Mack Anthem", Group = "Trucks", Image=@"Data\ModData\SCS\Thumbnails\ats\dlc\mack_anthem.jpg"},
                new ListItemVariable { Value = "dlc_mack_pinnacle", Text = "Mack Pinnacle", Group = "Trucks", Image=@"Data\ModData\SCS\Thumbnails\ats\dlc\mack_pinnacle.jpg"},
                new ListItemVariable { Value = "dlc_peterbilt_389", Text = "Peterbilt 389", Group = "Trucks", Image=@"Data\ModData\SCS\Vehicles\Images\TruckCabs\SCSPet389\389_ultra.jpg" },
                new ListItemVariable { Value = "dlc_peterbilt_579", Text = "Peterbilt 579", Group = "Trucks", Image=@"Data\ModData\SCS\Vehicles\Images\TruckCabs\SCSPet579\579_hi.jpg" },
                new ListItemVariable { Value = "dlc_volvo_vnl", Text = "Volvo VNL", Group = "Trucks", Image=@"Data\ModData\SCS\Vehicles\Images\TruckCabs\SCSVolVNL\vnl_780.jpg" },
                new ListItemVariable { Value = "dlc_volvo_vnl2018", Text = "Volvo VNL 2018", Group = "Trucks", Image=@"Data\ModData\SCS\Thumbnails\ats\dlc\volvo_vnl.jpg"},
                new ListItemVariable { Value = "dlc_westernstar_49x", Text = "Western Star 49X", Group = "Trucks", Image=@"Data\ModData\SCS\Thumbnails\ats\dlc\west_49x.jpg" },
                new ListItemVariable { Value = "dlc_westernstar_57x", Text = "Western Star 57X", Group = "Trucks", Image=@"Data\ModData\SCS\Thumbnails\ats\dlc\west_57x.jpg" },
                new ListItemVariable { Value = "dlc_westernstar_5700xe", Text = "Western Star 5700XE", Group = "Trucks", Image=@"Data\ModData\SCS\Thumbnails\ats\dlc\west_5700xe.jpg" }
            };
    }
}
