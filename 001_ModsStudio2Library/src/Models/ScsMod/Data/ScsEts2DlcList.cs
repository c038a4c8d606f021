/*
 * Builds a fixed catalogue of downloadable-content choices as a list of items, each pairing an
 * identifier string with a display label, a group name and a relative thumbnail path under the
 * ets2 dlc thumbnail folder. The static factory is the only entry point, and it builds a new,
 * fully populated list on every call, so there is no shared state and no required call order.
 * Entries keep their source order. Each group forms one unbroken run, in this order: Cargo,
 * Country Paint Jobs, Paint Job Packs, Parts, Maps, Trailers, Trucks. A consumer that groups by
 * Group in first-seen order therefore gets the sections in that sequence.
 */
using System;
using System.Collections.Generic;
using ModsStudio2Library.Models.Variables;

namespace ModsStudio2Library.Models.ScsMod.Data
{
    /// <summary>
    /// The type adds no state or behaviour of its own beyond the factory. Every list operation
    /// (Add, Remove, Find, sorting) comes from List&lt;ListItemVariable&gt;. A returned catalogue
    /// can therefore be filtered, extended or reordered in place. Because the factory hands out a
    /// separate instance each time, those changes do not leak into later results of Default().
    /// </summary>
    public class ScsEts2DlcList : List<ListItemVariable>
    {
        /// <summary>
        /// Returns a new list of 97 entries each time it is called: 5 Cargo, 35 Country Paint Jobs,
        /// 17 Paint Job Packs, 15 Parts, 9 Maps, 8 Trailers and 8 Trucks. Nothing is cached, so two
        /// calls give two independent lists whose items are distinct objects with equal field
        /// values. Code that looks up a selected item should compare by Value rather than by
        /// reference, because an item taken from one call's result is never the same object as the
        /// matching item in another call's result.
        /// </summary>
        public static ScsEts2DlcList Default()
        {
            // The collection initializer calls Add once per element, top to bottom, so list index
            // follows source position. For example, index 0 is the "dlc_heavy_cargo" entry and the
            // last index is "dlc_volvo_fh_2024". Inserting a new entry in the middle of its group
            // shifts the indices of everything after it. Any caller that stores positions instead
            // of Value strings would then point at a different entry. To keep the grouping intact,
            // add a new entry inside its group's run.
            return new ScsEts2DlcList()
            {
                new ListItemVariable()
                {
                    // Every Value begins with "dlc_" and no two entries share one, so Value can
                    // serve as a unique key. Value and Text are independent strings, not derived
                    // from each other. For example, "dlc_north" is labelled "Scandinavia" and
                    // "dlc_flags_n" is labelled "Norwegian Paint Jobs", so mapping between them
                    // needs this list. Group names are repeated literals, and a one-character
                    // difference in any of them would start a separate group. Some labels, such as
                    // the Kässbohrer and Kögel trailer packs, contain non-ASCII letters, so the
                    // source file's encoding must preserve them.
                    Value = "dlc_heavy_cargo",
                    Text = "Heavy Cargo Pack",
                    Group = "Cargo",
                    Image = @"Data\ModData\SCS\Thumbnails\ets2\dlc\heavy_cargo.jpg"
                },
                new ListItemVariable()
                {
                    Value = "dlc_jcb",
                    Text = "JCB Equipement Pack",
                    Group = "Cargo",
                    Image = @"Data\ModData\SCS\Thumbnails\ets2\dlc\jcb.jpg"
                },
                new ListItemVariable()
                {
                    Value = "dlc_trailers",
                    Text = "High Power Cargo Pack",
                    Group = "Cargo",
                    Image = @"Data\ModData\SCS\Thumbnails\ets2\dlc\high_power.jpg"
                },
                new ListItemVariable()
                {
                    Value = "dlc_oversize",
                    Text = "Special Transport",
                    Group = "Cargo",
                    Image = @"Data\ModData\SCS\Thumbnails\ets2\dlc\special_transport.jpg"
                },
                new ListItemVariable()
                {
                    Value = "dlc_volvo_construction",
                    Text = "Volvo Construction Equipment",
                    Group = "Cargo",
                    Image = @"Data\ModData\SCS\Thumbnails\ets2\dlc\volvo_construction.jpg"
                },
                new ListItemVariable()
                {
                    Value = "dlc_flags_aus",
                    Text = "Australian Paint Jobs",
                    Group = "Country Paint Jobs",
                    Image = @"Data\ModData\SCS\Thumbnails\ets2\dlc\australian.jpg"
                },
                new ListItemVariable()
                {
                    Value = "dlc_flags_at",
                    Text = "Austrian Paint Jobs",
                    Group = "Country Paint Jobs",
                    Image = @"Data\ModData\SCS\Thumbnails\ets2\dlc\austrian.jpg"
                },
                new ListItemVariable()
                {
                    Value = "dlc_flags_be",
                    Text = "Belgian Paint Jobs",
                    Group = "Country Paint Jobs",
                    Image = @"Data\ModData\SCS\Thumbnails\ets2\dlc\belgian.jpg"
                },
                new ListItemVariable()
                {
                    Value = "dlc_flags_bz",
                    Text = "Brazilian Paint Jobs",
                    Group = "Country Paint Jobs",
                    Image = @"Data\ModData\SCS\Thumbnails\ets2\dlc\brazilian.jpg"
                },
                new ListItemVariable()
                {
                    Value = "dlc_flags_bg",
                    Text = "Bulgarian Paint Jobs",
                    Group = "Country Paint Jobs",
                    Image = @"Data\ModData\SCS\Thumbnails\ets2\dlc\bulgarian.jpg"
                },
                new ListItemVariable()
                {
                    Value = "dlc_flags_ca",
                    Text = "Canadian Paint Jobs",
                    Group = "Country Paint Jobs",
                    Image = @"Data\ModData\SCS\Thumbnails\ets2\dlc\canadian.jpg"
                },
                new ListItemVariable()
                {
                    Value = "dlc_flags_cn",
                    Text = "Chinese Paint Jobs",
                    Group = "Country Paint Jobs",
                    Image = @"Data\ModData\SCS\Thumbnails\ets2\dlc\chinese.jpg"
                },
                new ListItemVariable()
                {
                    Value = "dlc_flags_cz",
                    Text = "Czech Paint Jobs",
                    Group = "Country Paint Jobs",
                    Image = @"Data\ModData\SCS\Thumbnails\ets2\dlc\czech.jpg"
                },
                new ListItemVariable()
                {
                    Value = "dlc_flags_dk",
                    Text = "Danish Paint Jobs",
                    Group = "Country Paint Jobs",
                    Image = @"Data\ModData\SCS\Thumbnails\ets2\dlc\danish.jpg"
                },
                new ListItemVariable()
                {
                    Value = "dlc_flags_nl",
                    Text = "Dutch Paint Jobs",
                    Group = "Country Paint Jobs",
                    Image = @"Data\ModData\SCS\Thumbnails\ets2\dlc\dutch.jpg"
                },
                new ListItemVariable()
                {
                    Value = "dlc_flags_ee",
                    Text = "Estonian Paint Jobs",
                    Group = "Country Paint Jobs",
                    Image = @"Data\ModData\SCS\Thumbnails\ets2\dlc\estonian.jpg"
                },
                new ListItemVariable()
                {
                    Value = "dlc_flags_fr",
                    Text = "French Paint Jobs",
                    Group = "Country Paint Jobs",
                    Image = @"Data\ModData\SCS\Thumbnails\ets2\dlc\french.jpg"
                },
                new ListItemVariable()
                {
                    Value = "dlc_flags_fi",
                    Text = "Finnish Paint Jobs",
                    Group = "Country Paint Jobs",
                    Image = @"Data\ModData\SCS\Thumbnails\ets2\dlc\finnish.jpg"
                },
                new ListItemVariable()
                {
                    Value = "dlc_flags_de",
                    Text = "German Paint Jobs",
                    Group = "Country Paint Jobs",
                    Image = @"Data\ModData\SCS\Thumbnails\ets2\dlc\german.jpg"
                },
                new ListItemVariable()
                {
                    Value = "dlc_flags_hu",
                    Text = "Hungarian Paint Jobs",
                    Group = "Country Paint Jobs",
                    Image = @"Data\ModData\SCS\Thumbnails\ets2\dlc\hungarian.jpg"
                },
                new ListItemVariable()
                {
                    Value = "dlc_flags_ie",
                    Text = "Irish Paint Jobs",
                    Group = "Country Paint Jobs",
                    Image = @"Data\ModData\SCS\Thumbnails\ets2\dlc\irish.jpg"
                },
                new ListItemVariable()
                {
                    Value = "dlc_flags_it",
                    Text = "Italian Paint Jobs",
                    Group = "Country Paint Jobs",
                    Image = @"Data\ModData\SCS\Thumbnails\ets2\dlc\italian.jpg"
                },
                new ListItemVariable()
                {
                    Value = "dlc_flags_jp",
                    Text = "Japanese Paint Jobs",
                    Group = "Country Paint Jobs",
                    Image = @"Data\ModData\SCS\Thumbnails\ets2\dlc\japanese.jpg"
                },
                new ListItemVariable()
                {
                    Value = "dlc_flags_lv",
                    Text = "Latvian Paint Jobs",
                    Group = "Country Paint Jobs",
                    Image = @"Data\ModData\SCS\Thumbnails\ets2\dlc\latvian.jpg"
                },
                new ListItemVariable()
                {
                    Value = "dlc_flags_lt",
                    Text = "Lithuanian Paint Jobs",
                    Group = "Country Paint Jobs",
                    Image = @"Data\ModData\SCS\Thumbnails\ets2\dlc\lithuanian.jpg"
                },
                new ListItemVariable()
                {
                    Value = "dlc_flags_n",
                    Text = "Norwegian Paint Jobs",
                    Group = "Country Paint Jobs",
                    Image = @"Data\ModData\SCS\Thumbnails\ets2\dlc\norwegian.jpg"
                },
                new ListItemVariable()
                {
                    Value = "dlc_flags_pl",
                    Text = "Polish Paint Jobs",
                    Group = "Country Paint Jobs",
                    Image = @"Data\ModData\SCS\Thumbnails\ets2\dlc\polish.jpg"
                },
                new ListItemVariable()
                {
                    Value = "dlc_flags_pt",
                    Text = "Portuguese Paint Jobs",
                    Group = "Country Paint Jobs",
                    Image = @"Data\ModData\SCS\Thumbnails\ets2\dlc\portuguese.jpg"
                },
                new ListItemVariable()
                {
                    Value = "dlc_flags_ro",
                    Text = "Romanian Paint Jobs",
                    Group = "Country Paint Jobs",
                    Image = @"Data\ModData\SCS\Thumbnails\ets2\dlc\romanian.jpg"
                },
                new ListItemVariable()
                {
                    Value = "dlc_flags_ru",
                    Text = "Russian Paint Jobs",
                    Group = "Country Paint Jobs",
                    Image = @"Data\ModData\SCS\Thumbnails\ets2\dlc\russian.jpg"
                },
                new ListItemVariable()
                {
                    Value = "dlc_flags_sc",
                    Text = "Scottish Paint Jobs",
                    Group = "Country Paint Jobs",
                    Image = @"Data\ModData\SCS\Thumbnails\ets2\dlc\scottish.jpg"
                },
                new ListItemVariable()
                {
                    Value = "dlc_flags_sk",
                    Text = "Slovak Paint Jobs",
                    Group = "Country Paint Jobs",
                    Image = @"Data\ModData\SCS\Thumbnails\ets2\dlc\slovak.jpg"
                },
                new ListItemVariable()
                {
                    Value = "dlc_flags_es",
                    Text = "Spanish Paint Jobs",
                    Group = "Country Paint Jobs",
                    Image = @"Data\ModData\SCS\Thumbnails\ets2\dlc\spanish.jpg"
                },
                new ListItemVariable()
                {
                    Value = "dlc_flags_kr",
                    Text = "South Korean Paint Jobs",
                    Group = "Country Paint Jobs",
                    Image = @"Data\ModData\SCS\Thumbnails\ets2\dlc\south_korean.jpg"
                },
                new ListItemVariable()
                {
                    Value = "dlc_flags_s",
                    Text = "Swedish Paint Jobs",
                    Group = "Country Paint Jobs",
                    Image = @"Data\ModData\SCS\Thumbnails\ets2\dlc\swedish.jpg"
                },
                new ListItemVariable()
                {
                    Value = "dlc_flags_ch",
                    Text = "Swiss Paint Jobs",
                    Group = "Country Paint Jobs",
                    Image = @"Data\ModData\SCS\Thumbnails\ets2\dlc\swiss.jpg"
                },
                new ListItemVariable()
                {
                    Value = "dlc_flags_tr",
                    Text = "Turkish Paint Jobs",
                    Group = "Country Paint Jobs",
                    Image = @"Data\ModData\SCS\Thumbnails\ets2\dlc\turkish.jpg"
                },
                new ListItemVariable()
                {
                    Value = "dlc_flags_uk",
                    Text = "UK Paint Jobs",
                    Group = "Country Paint Jobs",
                    Image = @"Data\ModData\SCS\Thumbnails\ets2\dlc\uk.jpg"
                },
                new ListItemVariable()
                {
                    Value = "dlc_flags_ukr",
                    Text = "Ukraine Paint Jobs",
                    Group = "Country Paint Jobs",
                    Image = @"Data\ModData\SCS\Thumbnails\ets2\dlc\ukranian.jpg"
                },
                new ListItemVariable()
                {
                    Value = "dlc_flags_us",
                    Text = "USA Paint Jobs",
                    Group = "Country Paint Jobs",
                    Image = @"Data\ModData\SCS\Thumbnails\ets2\dlc\usa.jpg"
                },
                new ListItemVariable()
                {
                    Value = "dlc_christmas",
                    Text = "Christmas Paint Jobs",
                    Group = "Paint Job Packs",
                    Image = @"Data\ModData\SCS\Thumbnails\ets2\dlc\christmas.jpg"
                },
                new ListItemVariable()
                {
                    Value = "dlc_fantasy",
                    Text = "Fantasy Paint Jobs",
                    Group = "Paint Job Packs",
                    Image = @"Data\ModData\SCS\Thumbnails\ets2\dlc\fantasy.jpg"
                },
                new ListItemVariable()
                {
                    Value = "dlc_metallics2",
                    Text = "Flip Paint Designs",
                    Group = "Paint Job Packs",
                    Image = @"Data\ModData\SCS\Thumbnails\ets2\dlc\flip.jpg"
                },
                new ListItemVariable()
                {
                    Value = "dlc_nature",
                    Text = "Force of Nature",
                    Group = "Paint Job Packs",
                    Image = @"Data\ModData\SCS\Thumbnails\ets2\dlc\force_nature.jpg"
                },
                new ListItemVariable()
                {
                    Value = "dlc_halloween",
                    Text = "Halloween Paint Jobs",
                    Group = "Paint Job Packs",
                    Image = @"Data\ModData\SCS\Thumbnails\ets2\dlc\halloween.jpg"
                },
                new ListItemVariable()
                {
                    Value = "dlc_winter",
                    Text = "Ice Cold Paint Jobs",
                    Group = "Paint Job Packs",
                    Image = @"Data\ModData\SCS\Thumbnails\ets2\dlc\ice_cold.jpg"
                },
                new ListItemVariable()
                {
                    Value = "dlc_lunar_new_year",
                    Text = "Lunar New Year Pack",
                    Group = "Paint Job Packs",
                    Image = @"Data\ModData\SCS\Thumbnails\ets2\dlc\lunar.jpg"
                },
                new ListItemVariable()
                {
                    Value = "dlc_metallics",
                    Text = "Metallic Paint Jobs",
                    Group = "Paint Job Packs",
                    Image = @"Data\ModData\SCS\Thumbnails\ets2\dlc\metallic.jpg"
                },
                new ListItemVariable()
                {
                    Value = "dlc_lines",
                    Text = "Modern Lines Paint Jobs",
                    Group = "Paint Job Packs",
                    Image = @"Data\ModData\SCS\Thumbnails\ets2\dlc\modern_lines.jpg"
                },
                new ListItemVariable()
                {
                    Value = "dlc_pink_ribbon",
                    Text = "Pink Ribbon Charity Pack",
                    Group = "Paint Job Packs",
                    Image = @"Data\ModData\SCS\Thumbnails\ets2\dlc\pink_ribbon.jpg"
                },
                new ListItemVariable()
                {
                    Value = "dlc_pirates",
                    Text = "Pirate Paint Jobs",
                    Group = "Paint Job Packs",
                    Image = @"Data\ModData\SCS\Thumbnails\ets2\dlc\pirate.jpg"
                },
                new ListItemVariable()
                {
                    Value = "dlc_prehistoric",
                    Text = "Prehistoric Paint Jobs",
                    Group = "Paint Job Packs",
                    Image = @"Data\ModData\SCS\Thumbnails\ets2\dlc\prehistoric.jpg"
                },
                new ListItemVariable()
                {
                    Value = "dlc_space",
                    Text = "Space Paint Jobs",
                    Group = "Paint Job Packs",
                    Image = @"Data\ModData\SCS\Thumbnails\ets2\dlc\space.jpg"
                },
                new ListItemVariable()
                {
                    Value = "dlc_streetart",
                    Text = "Street Art Paint Jobs",
                    Group = "Paint Job Packs",
                    Image = @"Data\ModData\SCS\Thumbnails\ets2\dlc\streetart.jpg"
                },
                new ListItemVariable()
                {
                    Value = "dlc_super_stripes",
                    Text = "Super Stripes Paint Jobs",
                    Group = "Paint Job Packs",
                    Image = @"Data\ModData\SCS\Thumbnails\ets2\dlc\super_stripes.jpg"
                },
                new ListItemVariable()
                {
                    Value = "dlc_valentine",
                    Text = "Valentine's Paint Jobs",
                    Group = "Paint Job Packs",
                    Image = @"Data\ModData\SCS\Thumbnails\ets2\dlc\valentines.jpg"
                },
                new ListItemVariable()
                {
                    Value = "dlc_vikings",
                    Text = "Viking Legends",
                    Group = "Paint Job Packs",
                    Image = @"Data\ModData\SCS\Thumbnails\ets2\dlc\viking_legends.jpg"
                },
                new ListItemVariable()
                {
                    Value = "dlc_actros_tuning",
                    Text = "Actros Tuning Pack",
                    Group = "Parts",
                    Image = @"Data\ModData\SCS\Thumbnails\ets2\dlc\actros.jpg"
                },
                new ListItemVariable()
                {
                    Value = "dlc_toys",
                    Text = "Cabin Accessories",
                    Group = "Parts",
                    Image = @"Data\ModData\SCS\Thumbnails\ets2\dlc\cabin_acc.jpg"
                },
                new ListItemVariable()
                {
                    Value = "dlc_dragon",
                    Text = "Dragon Truck Design Pack",
                    Group = "Parts",
                    Image = @"Data\ModData\SCS\Thumbnails\ets2\dlc\dragon.jpg"
                },
                new ListItemVariable()
                {
                    Value = "dlc_volvo_tuning_pack",
                    Text = "FH Tuning Pack",
                    Group = "Parts",
                    Image = @"Data\ModData\SCS\Thumbnails\ets2\dlc\volvo_fh.jpg"
                },
                new ListItemVariable()
                {
                    Value = "dlc_goodyear",
                    Text = "Goodyear Tyres Pack",
                    Group = "Parts",
                    Image = @"Data\ModData\SCS\Thumbnails\ets2\dlc\gdyr_tyres.jpg"
                },
                new ListItemVariable()
                {
                    Value = "dlc_hs_schoch",
                    Text = "HS-Schoch Tuning Pack",
                    Group = "Parts",
                    Image = @"Data\ModData\SCS\Thumbnails\ets2\dlc\hs_schoch.jpg"
                },
                new ListItemVariable()
                {
                    Value = "dlc_michelin",
                    Text = "Michelin Fan Pack",
                    Group = "Parts",
                    Image = @"Data\ModData\SCS\Thumbnails\ets2\dlc\michelin_fan.jpg"
                },
                new ListItemVariable()
                {
                    Value = "dlc_mighty_griffin",
                    Text = "Mighty Griffin Pack",
                    Group = "Parts",
                    Image = @"Data\ModData\SCS\Thumbnails\ets2\dlc\mighty_griffin.jpg"
                },
                new ListItemVariable()
                {
                    Value = "dlc_pcg",
                    Text = "PC Gamer DLC",
                    Group = "Parts",
                    Image = @"Data\ModData\SCS\Thumbnails\ets2\dlc\pc_gamer.jpg"
                },
                new ListItemVariable()
                {
                    Value = "dlc_raven",
                    Text = "Raven Truck Design Pack",
                    Group = "Parts",
                    Image = @"Data\ModData\SCS\Thumbnails\ets2\dlc\raven.jpg"
                },
                new ListItemVariable()
                {
                    Value = "dlc_renault_t_tuning",
                    Text = "Renault Trucks T Tuning Pack",
                    Group = "Parts",
                    Image = @"Data\ModData\SCS\Thumbnails\ets2\dlc\renault_t.jpg"
                },
                new ListItemVariable()
                {
                    Value = "dlc_rims",
                    Text = "Wheel Tuning Pack",
                    Group = "Parts",
                    Image = @"Data\ModData\SCS\Thumbnails\ets2\dlc\wheel.jpg"
                },
                new ListItemVariable()
                {
                    Value = "dlc_rocket_league",
                    Text = "Rocket Leauge Promo",
                    Group = "Parts",
                    Image = @"Data\ModData\SCS\Thumbnails\ets2\dlc\rocketleague.jpg"
                },
                new ListItemVariable()
                {
                    Value = "dlc_daf_tuning_pack",
                    Text = "XF Tuning Pack",
                    Group = "Parts",
                    Image = @"Data\ModData\SCS\Thumbnails\ets2\dlc\daf_xf.jpg"
                },
                new ListItemVariable()
                {
                    Value = "dlc_phys_flags",
                    Text = "Window Flags",
                    Group = "Parts",
                    Image = @"Data\ModData\SCS\Thumbnails\ets2\dlc\window_flags.jpg"
                },
                new ListItemVariable()
                {
                    Value = "dlc_balkan_e",
                    Text = "Road To The Black Sea",
                    Group = "Maps",
                    Image = @"Data\ModData\SCS\Thumbnails\ets2\dlc\rd_black_sea.jpg"
                },
                new ListItemVariable()
                {
                    Value = "dlc_balt",
                    Text = "Beyond the Baltic Sea",
                    Group = "Maps",
                    Image = @"Data\ModData\SCS\Thumbnails\ets2\dlc\beyond_black_sea.jpg"
                },
                new ListItemVariable()
                {
                    Value = "dlc_east",
                    Text = "Going East!",
                    Group = "Maps",
                    Image = @"Data\ModData\SCS\Thumbnails\ets2\dlc\going_east.jpg"
                },
                new ListItemVariable()
                {
                    Value = "dlc_greece",
                    Text = "Greece",
                    Group = "Maps",
                    Image = @"Data\ModData\SCS\Thumbnails\ets2\dlc\greece.jpg"
                },
                new ListItemVariable()
                {
                    Value = "dlc_iberia",
                    Text = "Iberia",
                    Group = "Maps",
                    Image = @"Data\ModData\SCS\Thumbnails\ets2\dlc\iberia.jpg"
                },
                new ListItemVariable()
                {
                    Value = "dlc_it",
                    Text = "Italia",
                    Group = "Maps",
                    Image = @"Data\ModData\SCS\Thumbnails\ets2\dlc\italia.jpg"
                },
                new ListItemVariable()
                {
                    Value = "dlc_north",
                    Text = "Scandinavia",
                    Group = "Maps",
                    Image = @"Data\ModData\SCS\Thumbnails\ets2\dlc\scandinavia.jpg"
                },
                new ListItemVariable()
                {
                    Value = "dlc_fr",
                    Text = "Viva La France!",
                    Group = "Maps",
                    Image = @"Data\ModData\SCS\Thumbnails\ets2\dlc\france.jpg"
                },
                new ListItemVariable()
                {
                    Value = "dlc_balkan_w",
                    Text = "West Balkans",
                    Group = "Maps",
                    Image = @"Data\ModData\SCS\Thumbnails\ets2\dlc\west_balkans.jpg"
                },
                new ListItemVariable()
                {
                    Value = "dlc_feldbinder",
                    Text = "Feldbinder Trailer Pack",
                    Group = "Trailers",
                    Image = @"Data\ModData\SCS\Thumbnails\ets2\dlc\feldbinder.jpg"
                },
                new ListItemVariable()
                {
                    Value = "dlc_kassbohrer",
                    Text = "Kässbohrer Trailer Pack",
                    Group = "Trailers",
                    Image = @"Data\ModData\SCS\Thumbnails\ets2\dlc\kassbohrer.jpg"
                },
                new ListItemVariable()
                {
                    Value = "dlc_kogel",
                    Text = "Kögel Trailer Pack",
                    Group = "Trailers",
                    Image = @"Data\ModData\SCS\Thumbnails\ets2\dlc\kogel.jpg"
                },
                new ListItemVariable()
                {
                    Value = "dlc_krone",
                    Text = "Krone Trailer Pack",
                    Group = "Trailers",
                    Image = @"Data\ModData\SCS\Thumbnails\ets2\dlc\krone.jpg"
                },
                new ListItemVariable()
                {
                    Value = "dlc_tirsan",
                    Text = "Tirsan Trailer Pack",
                    Group = "Trailers",
                    Image = @"Data\ModData\SCS\Thumbnails\ets2\dlc\tirsan.jpg"
                },
                new ListItemVariable()
                {
                    Value = "dlc_schmitz",
                    Text = "Schmitz Cargobull Trailer Pack",
                    Group = "Trailers",
                    Image = @"Data\ModData\SCS\Thumbnails\ets2\dlc\schmitz.jpg"
                },
                new ListItemVariable()
                {
                    Value = "dlc_schwarzmuller",
                    Text = "Schwarzmuller",
                    Group = "Trailers",
                    Image = @"Data\ModData\SCS\Thumbnails\ets2\dlc\schwarzmuller.jpg"
                },
                new ListItemVariable()
                {
                    Value = "dlc_wielton",
                    Text = "Wielton Trailer Pack",
                    Group = "Trailers",
                    Image = @"Data\ModData\SCS\Thumbnails\ets2\dlc\wielton.jpg"
                },
                new ListItemVariable()
                {
                    Value = "dlc_daf_2021",
                    Text = "DAF XG/XG+ 2021",
                    Group = "Trucks",
                    Image = @"Data\ModData\SCS\Thumbnails\ets2\dlc\daf_xg.jpg"
                },
                new ListItemVariable()
                {
                    Value = "dlc_daf_xd",
                    Text = "DAF XD 2021",
                    Group = "Trucks",
                    Image = @"Data\ModData\SCS\Thumbnails\ets2\dlc\daf_xd.jpg"
                },
                new ListItemVariable()
                {
                    Value = "dlc_iveco_sway",
                    Text = "Iveco S-Way",
                    Group = "Trucks",
                    Image = @"Data\ModData\SCS\Thumbnails\ets2\dlc\iveco_sway.jpg"
                },
                new ListItemVariable()
                {
                    Value = "dlc_man_tgx_2020",
                    Text = "MAN TGX 2020",
                    Group = "Trucks",
                    Image = @"Data\ModData\SCS\Thumbnails\ets2\dlc\man_tgx.jpg"
                },
                new ListItemVariable()
                {
                    Value = "dlc_renault_etech_t",
                    Text = "Renault Trucks E-Tech T",
                    Group = "Trucks",
                    Image = @"Data\ModData\SCS\Thumbnails\ets2\dlc\renault_ev.jpg"
                },
                new ListItemVariable()
                {
                    Value = "dlc_scania_s_2024e",
                    Text = "Scania S BEV",
                    Group = "Trucks",
                    Image = @"Data\ModData\SCS\Thumbnails\ets2\dlc\scania_ev.jpg"
                },
                new ListItemVariable()
                {
                    Value = "dlc_volvo_fh_2021",
                    Text = "Volvo FH5",
                    Group = "Trucks",
                    Image = @"Data\ModData\SCS\Thumbnails\ets2\dlc\volvo_fh5.jpg"
                },
                new ListItemVariable()
                {
                    Value = "dlc_volvo_fh_2024",
                    Text = "Volvo FH6",
                    Group = "Trucks",
                    Image = @"Data\ModData\SCS\Thumbnails\ets2\dlc\volvo_fh6.jpg"
                }
            };
        }
    }
}
