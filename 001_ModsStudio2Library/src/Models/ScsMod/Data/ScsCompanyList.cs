/*
 * Builds a fixed catalogue of selectable entries. Each entry is a ListItemVariable with a category
 * in Group, a label in Text, a key string in Value and, where one is set, a relative thumbnail
 * path in Image. ScsCompanyList derives from List<ListItemVariable>, so the list DefaultAts
 * returns can be enumerated, filtered by Group or searched by Value with ordinary List members.
 * Each call allocates a new list and new item objects, so a change one caller makes to its result
 * never shows up in another call's result. The class keeps no static or instance state of its own,
 * and no call order is required.
 */
using System.Collections.Generic;
using ModsStudio2Library.Models.Variables;

namespace ModsStudio2Library.Models.ScsMod.Data
{
    public partial class ScsCompanyList : List<ListItemVariable>
    {
        /// <summary>
        /// Fills the list with a single run of Add calls and returns it. The returned order is
        /// exactly the order of those calls, which is close to alphabetical by Value but not
        /// strictly so. For example, aro_oil_gst comes before ali_car_dlr and apx_met_sml comes
        /// after avs_met_sml, so a caller that needs sorted output must sort the result itself. No
        /// step checks Group, Text, Value or Image for duplicates or blanks, so the list holds
        /// exactly what is written below.
        /// </summary>
        public static ScsCompanyList DefaultAts()
        {
            // The list is built in a local and only handed out by the final return, so no caller
            // ever sees it partly filled. It starts empty and grows its capacity as Add is called.
            ScsCompanyList results = new ScsCompanyList();

            // Every entry uses an object initializer. Group is the category, Text is the label a
            // person reads, Value is the key string, and Image is a relative path under
            // Data\ModData\SCS\Thumbnails\ATS\Company. The doubled backslashes are C# escapes, so
            // the runtime string holds single backslashes, which act as directory separators on
            // Windows. This Text has no parenthesised part, unlike most labels here, so code that
            // splits Text on "(" finds nothing to split.
            results.Add(new ListItemVariable {
                Group = "Automotive",
                Text = "18 Wheels Garage",
                Value = "18w_trl_svc",
                Image = "Data\\ModData\\SCS\\Thumbnails\\ATS\\Company\\18wg.jpg"
            });

            // 42p_pck_pln and the next entry share both Group and image file, so the same
            // thumbnail appears twice. Only Text and Value tell them apart, and code that
            // identifies an entry must use Value rather than Image.
            results.Add(new ListItemVariable {
                Group = "Logistics",
                Text = "42 Print (Packing Plant)",
                Value = "42p_pck_pln",
                Image = "Data\\ModData\\SCS\\Thumbnails\\ATS\\Company\\42print.jpg"
            });

            // This Value has two segments and the one above has three, so the segment count is not
            // fixed. Code that splits Value on "_" has to allow a varying number of parts.
            results.Add(new ListItemVariable {
                Group = "Logistics",
                Text = "42 Print (Printing Plant)",
                Value = "42p_print",
                Image = "Data\\ModData\\SCS\\Thumbnails\\ATS\\Company\\42print.jpg"
            });

            // ai_car_pln and ai_car_whs differ only in their last Value segment and in the
            // parenthesised part of Text. Group and Image are the same for both.
            results.Add(new ListItemVariable {
                Group = "Automotive",
                Text = "AI Automotive (Plant)",
                Value = "ai_car_pln",
                Image = "Data\\ModData\\SCS\\Thumbnails\\ATS\\Company\\aicar.jpg"
            });

            results.Add(new ListItemVariable {
                Group = "Automotive",
                Text = "AI Automotive (Warehouse)",
                Value = "ai_car_whs",
                Image = "Data\\ModData\\SCS\\Thumbnails\\ATS\\Company\\aicar.jpg"
            });

            // aro_oil_gst is the first entry that assigns no Image. Its Image keeps whatever
            // default ListItemVariable gives that property, and code that loads thumbnails has to
            // handle that value for every entry written this way.
            results.Add(new ListItemVariable {
                Group = "Chemical",
                Text = "Aron (Gas Station)",
                Value = "aro_oil_gst"
            });

            // ali_car_dlr is added after aro_oil_gst although "ali" sorts before "aro". This is
            // the first place where insertion order departs from alphabetical order by Value.
            results.Add(new ListItemVariable {
                Group = "Automotive",
                Text = "Alis Cars (Dealership)",
                Value = "ali_car_dlr",
                Image = "Data\\ModData\\SCS\\Thumbnails\\ATS\\Company\\aliscars.jpg"
            });

            // aml_rail_str and aml_rail_wrk point at one image file, so replacing that file
            // changes the thumbnail of both entries at once.
            results.Add(new ListItemVariable {
                Group = "Logistics",
                Text = "American Lines (Railway Storage)",
                Value = "aml_rail_str",
                Image = "Data\\ModData\\SCS\\Thumbnails\\ATS\\Company\\americanlines.jpg"
            });

            results.Add(new ListItemVariable {
                Group = "Logistics",
                Text = "American Lines (Railway Works)",
                Value = "aml_rail_wrk",
                Image = "Data\\ModData\\SCS\\Thumbnails\\ATS\\Company\\americanlines.jpg"
            });

            // apa_car_whs has no Image and sits among Automotive entries that do have one. Whether
            // an entry has a thumbnail does not depend on its Group.
            results.Add(new ListItemVariable {
                Group = "Automotive",
                Text = "Apade (Warehouse)",
                Value = "apa_car_whs"
            });

            // The aport_ block starts here. Its entries share a Value prefix while their Text
            // names different places and operators, and every one is in Logistics. Only the suffix
            // after aport_ differs, for example aport_abq and aport_den, so a StartsWith("aport_")
            // test gathers the whole block.
            results.Add(new ListItemVariable {
                Group = "Logistics",
                Text = "ABQ Cargo Center (Airport Cargo)",
                Value = "aport_abq",
                Image = "Data\\ModData\\SCS\\Thumbnails\\ATS\\Company\\abqcargo.jpg"
            });

            // aport_cid has no Image, unlike its neighbours in the same block. Consumers therefore
            // cannot assume that entries sharing a prefix all have thumbnails.
            results.Add(new ListItemVariable {
                Group = "Logistics",
                Text = "Cedar Rapids Airfield (Airport Cargo)",
                Value = "aport_cid"
            });

            results.Add(new ListItemVariable {
                Group = "Logistics",
                Text = "Denver Air Cargo (Airport Cargo)",
                Value = "aport_den",
                Image = "Data\\ModData\\SCS\\Thumbnails\\ATS\\Company\\dacargo.jpg"
            });

            results.Add(new ListItemVariable {
                Group = "Logistics",
                Text = "Dallas-Fort Worth Metropolitan Airport (Airport Cargo)",
                Value = "aport_dfw",
                Image = "Data\\ModData\\SCS\\Thumbnails\\ATS\\Company\\dfwaport.jpg"
            });

            results.Add(new ListItemVariable {
                Group = "Logistics",
                Text = "El Paso Freight (Airport Cargo)",
                Value = "aport_elp",
                Image = "Data\\ModData\\SCS\\Thumbnails\\ATS\\Company\\elpasof.jpg"
            });

            results.Add(new ListItemVariable {
                Group = "Logistics",
                Text = "Great Falls Cargo (Airport Cargo)",
                Value = "aport_gtf",
                Image = "Data\\ModData\\SCS\\Thumbnails\\ATS\\Company\\gfcargo.jpg"
            });

            results.Add(new ListItemVariable {
                Group = "Logistics",
                Text = "Houston Intercontinental Airport (Airport Cargo)",
                Value = "aport_iah",
                Image = "Data\\ModData\\SCS\\Thumbnails\\ATS\\Company\\houaport.jpg"
            });

            results.Add(new ListItemVariable {
                Group = "Logistics",
                Text = "Wichita Sky Habor (Airport Cargo)",
                Value = "aport_ict",
                Image = "Data\\ModData\\SCS\\Thumbnails\\ATS\\Company\\skyhabor.jpg"
            });

            // aport_lax is the second aport_ entry without an Image. The others in this block set
            // one.
            results.Add(new ListItemVariable {
                Group = "Logistics",
                Text = "Angel City Airport (Airport Cargo)",
                Value = "aport_lax"
            });

            results.Add(new ListItemVariable {
                Group = "Logistics",
                Text = "Portland Cargo Central (Airport Cargo)",
                Value = "aport_pcc",
                Image = "Data\\ModData\\SCS\\Thumbnails\\ATS\\Company\\portlandcargo.jpg"
            });

            // aport_phx uses phoenixf.jpg. pho_oil_gst, further down in the Chemical group, refers
            // to the same file, so one image can serve entries with different prefixes and
            // different Groups.
            results.Add(new ListItemVariable {
                Group = "Logistics",
                Text = "Phoenix Freight (Airport Cargo)",
                Value = "aport_phx",
                Image = "Data\\ModData\\SCS\\Thumbnails\\ATS\\Company\\phoenixf.jpg"
            });

            results.Add(new ListItemVariable {
                Group = "Logistics",
                Text = "Tulsa Freight (Airport Cargo)",
                Value = "aport_tul",
                Image = "Data\\ModData\\SCS\\Thumbnails\\ATS\\Company\\tulsaf.jpg"
            });

            // aport_ult keeps the aport_ prefix like the place-based entries around it. Prefix
            // matching therefore puts it in the same set as the other aport_ entries.
            results.Add(new ListItemVariable {
                Group = "Logistics",
                Text = "Ultimus (Airport Cargo)",
                Value = "aport_ult",
                Image = "Data\\ModData\\SCS\\Thumbnails\\ATS\\Company\\ultimus.jpg"
            });

            // The four asu_car_ entries run in alphabetical suffix order: dlr, exp, pln, whs.
            // Group and Image are identical for all four, so a view grouped by Group lists them
            // side by side.
            results.Add(new ListItemVariable {
                Group = "Automotive",
                Text = "Asuma (Dealership)",
                Value = "asu_car_dlr",
                Image = "Data\\ModData\\SCS\\Thumbnails\\ATS\\Company\\asuma.jpg"
            });

            results.Add(new ListItemVariable {
                Group = "Automotive",
                Text = "Asuma (Export Terminal)",
                Value = "asu_car_exp",
                Image = "Data\\ModData\\SCS\\Thumbnails\\ATS\\Company\\asuma.jpg"
            });

            results.Add(new ListItemVariable {
                Group = "Automotive",
                Text = "Asuma (Plant)",
                Value = "asu_car_pln",
                Image = "Data\\ModData\\SCS\\Thumbnails\\ATS\\Company\\asuma.jpg"
            });

            results.Add(new ListItemVariable {
                Group = "Automotive",
                Text = "Asuma (Warehouse)",
                Value = "asu_car_whs",
                Image = "Data\\ModData\\SCS\\Thumbnails\\ATS\\Company\\asuma.jpg"
            });

            // ath_trk_dlr has "trk" as its middle segment while the neighbouring Automotive
            // entries have "car". The Group is the same either way, so Group cannot be read off
            // the middle segment.
            results.Add(new ListItemVariable {
                Group = "Automotive",
                Text = "American Truck Haulers (Dealership)",
                Value = "ath_trk_dlr",
                Image = "Data\\ModData\\SCS\\Thumbnails\\ATS\\Company\\americanth.jpg"
            });

            // avs_met_scr and avs_met_sml are in Materials and share one thumbnail, in the same
            // way the multi-site Automotive entries above share theirs.
            results.Add(new ListItemVariable {
                Group = "Materials",
                Text = "Avalanche Steel (Scrapyard)",
                Value = "avs_met_scr",
                Image = "Data\\ModData\\SCS\\Thumbnails\\ATS\\Company\\avalanchestl.jpg"
            });

            results.Add(new ListItemVariable {
                Group = "Materials",
                Text = "Avalanche Steel (Steel Mill)",
                Value = "avs_met_sml",
                Image = "Data\\ModData\\SCS\\Thumbnails\\ATS\\Company\\avalanchestl.jpg"
            });

            // apx_met_sml is added after avs_met_sml although "apx" sorts before "avs". It also
            // has no Image, while both avs_ entries have one.
            results.Add(new ListItemVariable {
                Group = "Materials",
                Text = "Apex Steel (Smelter)",
                Value = "apx_met_sml"
            });

            // az_gls_pln has a two-letter prefix, so prefix length varies across the list: "az",
            // "ai", "bn" and "ch" have two letters, and most others have three.
            results.Add(new ListItemVariable {
                Group = "Materials",
                Text = "Azure Glasswork (Plant)",
                Value = "az_gls_pln",
                Image = "Data\\ModData\\SCS\\Thumbnails\\ATS\\Company\\azure.jpg"
            });

            // The bit_rd_ entries have the suffixes grg, svc and wrk. nls_rd_ further down uses
            // the same three suffixes in the same Group, so a suffix repeats across companies and
            // identifies a kind of site, not a company.
            results.Add(new ListItemVariable {
                Group = "Construction",
                Text = "Bitumen (Garage)",
                Value = "bit_rd_grg",
                Image = "Data\\ModData\\SCS\\Thumbnails\\ATS\\Company\\bitumen.jpg"
            });

            results.Add(new ListItemVariable {
                Group = "Construction",
                Text = "Bitumen (Depot)",
                Value = "bit_rd_svc",
                Image = "Data\\ModData\\SCS\\Thumbnails\\ATS\\Company\\bitumen.jpg"
            });

            results.Add(new ListItemVariable {
                Group = "Construction",
                Text = "Bitumen (Roadworks)",
                Value = "bit_rd_wrk",
                Image = "Data\\ModData\\SCS\\Thumbnails\\ATS\\Company\\bitumen.jpg"
            });

            // blo_frm_str is in Retail, while wld_frm_str, which has the same middle and last
            // segments, is in Logistics. Group is assigned per entry and is not derived from the
            // Value.
            results.Add(new ListItemVariable {
                Group = "Retail",
                Text = "Bloomscape (Store)",
                Value = "blo_frm_str"
            });

            // bm_con_pln is in Manufacturing. Other entries with "con" in the middle, such as
            // hms_con_svc and xtm_con_svc, are in Automotive and Retail.
            results.Add(new ListItemVariable {
                Group = "Manufacturing",
                Text = "Buildmaster Manufacturing Co. (Plant)",
                Value = "bm_con_pln",
                Image = "Data\\ModData\\SCS\\Thumbnails\\ATS\\Company\\buildmaster.jpg"
            });

            // bn_farm and bn_live_auc share a prefix and a Group but have different numbers of
            // Value segments. The shorter bn_farm is listed before the auction entry.
            results.Add(new ListItemVariable {
                Group = "Farming",
                Text = "Bushnell Farms (Farm)",
                Value = "bn_farm",
                Image = "Data\\ModData\\SCS\\Thumbnails\\ATS\\Company\\bushnellf.jpg"
            });

            results.Add(new ListItemVariable {
                Group = "Farming",
                Text = "Bushnell Farms (Auction)",
                Value = "bn_live_auc",
                Image = "Data\\ModData\\SCS\\Thumbnails\\ATS\\Company\\bushnellf.jpg"
            });

            // cal_car_exp and cal_car_pln are Automotive, and the entry two further down uses the
            // same cal_ prefix for a different Text and Group.
            results.Add(new ListItemVariable {
                Group = "Automotive",
                Text = "Caliber Motors (Export)",
                Value = "cal_car_exp",
                Image = "Data\\ModData\\SCS\\Thumbnails\\ATS\\Company\\caliberm.jpg"
            });

            results.Add(new ListItemVariable {
                Group = "Automotive",
                Text = "Caliber Motors (Plant)",
                Value = "cal_car_pln",
                Image = "Data\\ModData\\SCS\\Thumbnails\\ATS\\Company\\caliberm.jpg"
            });

            // cal_farm_alm has the cal_ prefix of the two entries above, yet its Text names
            // another operator and its Group is Farming. A prefix does not uniquely identify a
            // company, and grouping by prefix would merge these entries.
            results.Add(new ListItemVariable {
                Group = "Farming",
                Text = "Calimondo (Almond Farm)",
                Value = "cal_farm_alm"
            });

            // ccw_rd_grg is filed under Public Works, while the other rd_grg entries (bit_, gpw_,
            // nls_) are Construction. Entries with the same suffix do not always share a Group.
            results.Add(new ListItemVariable {
                Group = "Public Works",
                Text = "Central Civil Works (Garage)",
                Value = "ccw_rd_grg",
                Image = "Data\\ModData\\SCS\\Thumbnails\\ATS\\Company\\ccw.jpg"
            });

            // ch_wd_hrv and ch_wd_saw are both Forestry. dg_wd_hrv and dg_wd_saw below follow the
            // same suffix pair.
            results.Add(new ListItemVariable {
                Group = "Forestry",
                Text = "Chuck & Jack's (Harvest Site)",
                Value = "ch_wd_hrv",
                Image = "Data\\ModData\\SCS\\Thumbnails\\ATS\\Company\\chuckjack.jpg"
            });

            results.Add(new ListItemVariable {
                Group = "Forestry",
                Text = "Chuck & Jack's (Sawmill)",
                Value = "ch_wd_saw",
                Image = "Data\\ModData\\SCS\\Thumbnails\\ATS\\Company\\chuckjack.jpg"
            });

            // cha_el_mkt and cha_el_whs are in Logistics, which matches plu_el_mkt and plu_el_whs
            // later on.
            results.Add(new ListItemVariable {
                Group = "Logistics",
                Text = "Charged (Market)",
                Value = "cha_el_mkt",
                Image = "Data\\ModData\\SCS\\Thumbnails\\ATS\\Company\\charged.jpg"
            });

            results.Add(new ListItemVariable {
                Group = "Logistics",
                Text = "Charged (Warehouse)",
                Value = "cha_el_whs",
                Image = "Data\\ModData\\SCS\\Thumbnails\\ATS\\Company\\charged.jpg"
            });

            // chm_che_plns and chm_che_plnt differ only in their last letter, with different Text.
            // An exact string comparison tells them apart, but a match on the prefix "chm_che_pln"
            // finds both.
            results.Add(new ListItemVariable {
                Group = "Chemical",
                Text = "Chemso Ltd. (Silane Gas Plant)",
                Value = "chm_che_plns",
                Image = "Data\\ModData\\SCS\\Thumbnails\\ATS\\Company\\chemso.jpg"
            });

            results.Add(new ListItemVariable {
                Group = "Chemical",
                Text = "Chemso Ltd. (Chemical Plant)",
                Value = "chm_che_plnt",
                Image = "Data\\ModData\\SCS\\Thumbnails\\ATS\\Company\\chemso.jpg"
            });

            // chm_che_str is the third chm_ entry and reuses the same image file as the two plant
            // entries above.
            results.Add(new ListItemVariable {
                Group = "Chemical",
                Text = "Chemso Ltd. (Chemical Storage)",
                Value = "chm_che_str",
                Image = "Data\\ModData\\SCS\\Thumbnails\\ATS\\Company\\chemso.jpg"
            });

            // The cm_ block mixes middle segments: cm_min_plnt, cm_brx_pln and cm_min_qry all sit
            // under "Mining and Quarrying" with one image. The middle segment varies within one
            // company's set.
            results.Add(new ListItemVariable {
                Group = "Mining and Quarrying",
                Text = "Coastline Mining (Cement Plant)",
                Value = "cm_min_plnt",
                Image = "Data\\ModData\\SCS\\Thumbnails\\ATS\\Company\\clm.jpg"
            });

            results.Add(new ListItemVariable {
                Group = "Mining and Quarrying",
                Text = "Coastline Mining (Borax Plant)",
                Value = "cm_brx_pln",
                Image = "Data\\ModData\\SCS\\Thumbnails\\ATS\\Company\\clm.jpg"
            });

            results.Add(new ListItemVariable {
                Group = "Mining and Quarrying",
                Text = "Coastline Mining (Quarry)",
                Value = "cm_min_qry",
                Image = "Data\\ModData\\SCS\\Thumbnails\\ATS\\Company\\clm.jpg"
            });

            // cm_min_qryp extends cm_min_qry by one letter, and its Text names a different site. A
            // StartsWith("cm_min_qry") test would match both.
            results.Add(new ListItemVariable {
                Group = "Mining and Quarrying",
                Text = "Coastline Mining (Potash Plant))",
                Value = "cm_min_qryp",
                Image = "Data\\ModData\\SCS\\Thumbnails\\ATS\\Company\\clm.jpg"
            });

            results.Add(new ListItemVariable {
                Group = "Mining and Quarrying",
                Text = "Coastline Mining (Storage)",
                Value = "cm_min_str",
                Image = "Data\\ModData\\SCS\\Thumbnails\\ATS\\Company\\clm.jpg"
            });

            results.Add(new ListItemVariable {
                Group = "Mining and Quarrying",
                Text = "Coastline Mining (Warehouse)",
                Value = "cm_min_svc",
                Image = "Data\\ModData\\SCS\\Thumbnails\\ATS\\Company\\clm.jpg"
            });

            // dc_car_dlr stands alone for its prefix. It is Automotive with an image, like the
            // other dlr entries.
            results.Add(new ListItemVariable {
                Group = "Automotive",
                Text = "Drake Cars (Dealership)",
                Value = "dc_car_dlr",
                Image = "Data\\ModData\\SCS\\Thumbnails\\ATS\\Company\\drakec.jpg"
            });

            results.Add(new ListItemVariable {
                Group = "Forestry",
                Text = "Deepgrove (Harvest Site)",
                Value = "dg_wd_hrv",
                Image = "Data\\ModData\\SCS\\Thumbnails\\ATS\\Company\\dpgrove.jpg"
            });

            results.Add(new ListItemVariable {
                Group = "Forestry",
                Text = "Deepgrove (Sawmill)",
                Value = "dg_wd_saw",
                Image = "Data\\ModData\\SCS\\Thumbnails\\ATS\\Company\\dpgrove.jpg"
            });

            // dg_wd_saw1 differs from dg_wd_saw only by the trailing digit, while its Text says
            // Depot rather than Sawmill. The digit alone keeps the two keys distinct.
            results.Add(new ListItemVariable {
                Group = "Forestry",
                Text = "Deepgrove (Depot)",
                Value = "dg_wd_saw1",
                Image = "Data\\ModData\\SCS\\Thumbnails\\ATS\\Company\\dpgrove.jpg"
            });

            results.Add(new ListItemVariable {
                Group = "Automotive",
                Text = "DeMuro Cars (Dealership)",
                Value = "dmc_car_dlr",
                Image = "Data\\ModData\\SCS\\Thumbnails\\ATS\\Company\\demuroc.jpg"
            });

            // drh_mkt has only two segments and no Image. It is in Retail, whereas ed_mkt and
            // pic_mkt, which also end in _mkt, are in Food.
            results.Add(new ListItemVariable {
                Group = "Retail",
                Text = "Dr. Hammer (Market)",
                Value = "drh_mkt"
            });

            // dri_oil_gst is another gas station entry without an Image. Of the oil_gst entries,
            // only gal_, pho_ and vor_ set one.
            results.Add(new ListItemVariable {
                Group = "Chemical",
                Text = "Driverse (Gas Station)",
                Value = "dri_oil_gst"
            });

            // dpw_oil_svc is placed after dri_oil_gst and before du_farm. This stretch is ordered
            // by Value only roughly.
            results.Add(new ListItemVariable {
                Group = "Chemical",
                Text = "Deep Wells (Oil Well)",
                Value = "dpw_oil_svc",
                Image = "Data\\ModData\\SCS\\Thumbnails\\ATS\\Company\\dpwells.jpg"
            });

            // du_farm is a vineyard in Farming, while mon_farm, also labelled a vineyard, is in
            // Food. Entries of the same kind can carry different Groups.
            results.Add(new ListItemVariable {
                Group = "Farming",
                Text = "Darchelle Uzau (Vineyard)",
                Value = "du_farm",
                Image = "Data\\ModData\\SCS\\Thumbnails\\ATS\\Company\\duzau.jpg"
            });

            // dw_air_pln opens the Aerospace group, which here also holds gss_air_svc and spc_whs.
            results.Add(new ListItemVariable {
                Group = "Aerospace",
                Text = "Darwing (Aircraft Plant)",
                Value = "dw_air_pln",
                Image = "Data\\ModData\\SCS\\Thumbnails\\ATS\\Company\\darwing.jpg"
            });

            results.Add(new ListItemVariable {
                Group = "Automotive",
                Text = "Dynamix (Tyre Factory)",
                Value = "dyn_car_pln",
                Image = "Data\\ModData\\SCS\\Thumbnails\\ATS\\Company\\dynamix.jpg"
            });

            // ed_mkt is in Food. tid_mkt and hs_mkt, which also end in _mkt, are in Retail, so
            // filtering by Group and filtering by Value suffix give different sets.
            results.Add(new ListItemVariable {
                Group = "Food",
                Text = "Eddy's (Supermarket)",
                Value = "ed_mkt",
                Image = "Data\\ModData\\SCS\\Thumbnails\\ATS\\Company\\eddys.jpg"
            });

            // ele_epw_sit and ele_epw_svc have no Image. frd_epw_sit and frd_epw_svc below have
            // the same suffixes and the same Group, but with images.
            results.Add(new ListItemVariable {
                Group = "Energy",
                Text = "Elegrid (Electrical Substation)",
                Value = "ele_epw_sit"
            });

            results.Add(new ListItemVariable {
                Group = "Energy",
                Text = "Elegrid (Power Network Service)",
                Value = "ele_epw_svc"
            });

            // eg_che_str has a two-letter prefix and is labelled a factory, although its last
            // segment matches chm_che_str and gas_che_str, which are labelled storage.
            results.Add(new ListItemVariable {
                Group = "Chemical",
                Text = "Epro Gas (Chemical Factory)",
                Value = "eg_che_str",
                Image = "Data\\ModData\\SCS\\Thumbnails\\ATS\\Company\\eprog.jpg"
            });

            // elv_el_pln is in Manufacturing, while tch_el_pln, which has the same middle and last
            // segments, is in Logistics.
            results.Add(new ListItemVariable {
                Group = "Manufacturing",
                Text = "Electravolt Industries (Plant)",
                Value = "elv_el_pln",
                Image = "Data\\ModData\\SCS\\Thumbnails\\ATS\\Company\\electravolt.jpg"
            });

            // elm_whs and ent_whs are two-segment warehouse keys without Images. equ_whs, two
            // entries later, follows the same pattern but sets one.
            results.Add(new ListItemVariable {
                Group = "Logistics",
                Text = "Elimax (Warehouse)",
                Value = "elm_whs"
            });

            results.Add(new ListItemVariable {
                Group = "Logistics",
                Text = "Enterpriser (Warehouse)",
                Value = "ent_whs"
            });

            results.Add(new ListItemVariable {
                Group = "Logistics",
                Text = "Equos Power Transport (Warehouse)",
                Value = "equ_whs",
                Image = "Data\\ModData\\SCS\\Thumbnails\\ATS\\Company\\equospt.jpg"
            });

            // evg_frm has no Image. gld_frm and sc_frm, which have the same ending, both set one.
            results.Add(new ListItemVariable {
                Group = "Farming",
                Text = "Evergreen (Farm)",
                Value = "evg_frm"
            });

            // fb_farm_mkt and fb_farm_pln share an image and a Group, and their middle segment
            // farm is spelled out, while evg_frm, gld_frm and sc_frm use frm.
            results.Add(new ListItemVariable {
                Group = "Farming",
                Text = "Farmer's Barn (Market)",
                Value = "fb_farm_mkt",
                Image = "Data\\ModData\\SCS\\Thumbnails\\ATS\\Company\\farmersb.jpg"
            });

            results.Add(new ListItemVariable {
                Group = "Farming",
                Text = "Farmer's Barn (Feed Mill)",
                Value = "fb_farm_pln",
                Image = "Data\\ModData\\SCS\\Thumbnails\\ATS\\Company\\farmersb.jpg"
            });

            // flv_food_pln and flv_food_str are both Food with one shared thumbnail.
            results.Add(new ListItemVariable {
                Group = "Food",
                Text = "Flavorfair (Plant)",
                Value = "flv_food_pln",
                Image = "Data\\ModData\\SCS\\Thumbnails\\ATS\\Company\\flavorfair.jpg"
            });

            results.Add(new ListItemVariable {
                Group = "Food",
                Text = "Flavorfair (Storage)",
                Value = "flv_food_str",
                Image = "Data\\ModData\\SCS\\Thumbnails\\ATS\\Company\\flavorfair.jpg"
            });

            results.Add(new ListItemVariable {
                Group = "Energy",
                Text = "Faraday Energy (Electrical Substation)",
                Value = "frd_epw_sit",
                Image = "Data\\ModData\\SCS\\Thumbnails\\ATS\\Company\\faraday.jpg"
            });

            results.Add(new ListItemVariable {
                Group = "Energy",
                Text = "Faraday Energy (Power Network Service)",
                Value = "frd_epw_svc",
                Image = "Data\\ModData\\SCS\\Thumbnails\\ATS\\Company\\faraday.jpg"
            });

            // ftf_food_pln is a single entry for its prefix. It has the same suffix as
            // flv_food_pln and usb_food_pln.
            results.Add(new ListItemVariable {
                Group = "Food",
                Text = "Fish Tail Food (Factory)",
                Value = "ftf_food_pln",
                Image = "Data\\ModData\\SCS\\Thumbnails\\ATS\\Company\\fishtail.jpg"
            });

            // fus_oil_gst has no Image and sits between Food and Chemical entries in insertion
            // order.
            results.Add(new ListItemVariable {
                Group = "Chemical",
                Text = "Fusion (Gas Station)",
                Value = "fus_oil_gst"
            });

            // The gal_oil_ block has seven entries, all Chemical and all sharing galoil.jpg. Their
            // Values differ in the final segment: gst, ref, sit, svc, str, str1 and well.
            results.Add(new ListItemVariable {
                Group = "Chemical",
                Text = "Gallon Oil (Gas Station)",
                Value = "gal_oil_gst",
                Image = "Data\\ModData\\SCS\\Thumbnails\\ATS\\Company\\galoil.jpg"
            });

            results.Add(new ListItemVariable {
                Group = "Chemical",
                Text = "Gallon Oil (Refinery)",
                Value = "gal_oil_ref",
                Image = "Data\\ModData\\SCS\\Thumbnails\\ATS\\Company\\galoil.jpg"
            });

            results.Add(new ListItemVariable {
                Group = "Chemical",
                Text = "Gallon Oil (Oil Drilling Site)",
                Value = "gal_oil_sit",
                Image = "Data\\ModData\\SCS\\Thumbnails\\ATS\\Company\\galoil.jpg"
            });

            results.Add(new ListItemVariable {
                Group = "Chemical",
                Text = "Gallon Oil (Service Depot)",
                Value = "gal_oil_svc",
                Image = "Data\\ModData\\SCS\\Thumbnails\\ATS\\Company\\galoil.jpg"
            });

            // gal_oil_str and gal_oil_str1 below differ by a trailing digit, and their Text labels
            // tell them apart as large and small storage.
            results.Add(new ListItemVariable {
                Group = "Chemical",
                Text = "Gallon Oil (Large Oil Storage)",
                Value = "gal_oil_str",
                Image = "Data\\ModData\\SCS\\Thumbnails\\ATS\\Company\\galoil.jpg"
            });

            results.Add(new ListItemVariable {
                Group = "Chemical",
                Text = "Gallon Oil (Small Oil Storage)",
                Value = "gal_oil_str1",
                Image = "Data\\ModData\\SCS\\Thumbnails\\ATS\\Company\\galoil.jpg"
            });

            results.Add(new ListItemVariable {
                Group = "Chemical",
                Text = "Gallon Oil (Oil Well)",
                Value = "gal_oil_well",
                Image = "Data\\ModData\\SCS\\Thumbnails\\ATS\\Company\\galoil.jpg"
            });

            // gas_che_str has no Image. Its Value begins with "gas", so a case-sensitive search
            // for that text at the start of Value finds this entry and not the gas station
            // entries, which end in _gst.
            results.Add(new ListItemVariable {
                Group = "Chemical",
                Text = "Gastream (Chemical Storage)",
                Value = "gas_che_str"
            });

            // gar_rail_str and garc_train share Text company and image but not a prefix.
            // StartsWith("gar_") matches only this entry, while StartsWith("gar") matches both.
            results.Add(new ListItemVariable {
                Group = "Logistics",
                Text = "GARC Railroads (Depot)",
                Value = "gar_rail_str",
                Image = "Data\\ModData\\SCS\\Thumbnails\\ATS\\Company\\garc.jpg"
            });

            // garc_train and re_train both end in _train and are both Logistics, but they have
            // different prefixes and images.
            results.Add(new ListItemVariable {
                Group = "Logistics",
                Text = "GARC Railroads (Train)",
                Value = "garc_train",
                Image = "Data\\ModData\\SCS\\Thumbnails\\ATS\\Company\\garc.jpg"
            });

            // gld_frm and gld_frm_grg are both in Farming, and sc_frm and sc_frm_grg later repeat
            // this pair of Values.
            results.Add(new ListItemVariable {
                Group = "Farming",
                Text = "Golden Meadows (Farm)",
                Value = "gld_frm",
                Image = "Data\\ModData\\SCS\\Thumbnails\\ATS\\Company\\goldenm.jpg"
            });

            results.Add(new ListItemVariable {
                Group = "Farming",
                Text = "Golden Meadows (Garage)",
                Value = "gld_frm_grg",
                Image = "Data\\ModData\\SCS\\Thumbnails\\ATS\\Company\\goldenm.jpg"
            });

            // gm_chs_plnt, gm_food_plnt and gm_food_str share a prefix, a Group and an image. The
            // middle segment differs between the first and the other two.
            results.Add(new ListItemVariable {
                Group = "Food",
                Text = "Global Mills (Dairy Plant)",
                Value = "gm_chs_plnt",
                Image = "Data\\ModData\\SCS\\Thumbnails\\ATS\\Company\\globalm.jpg"
            });

            results.Add(new ListItemVariable {
                Group = "Food",
                Text = "Global Mills (Food Plant)",
                Value = "gm_food_plnt",
                Image = "Data\\ModData\\SCS\\Thumbnails\\ATS\\Company\\globalm.jpg"
            });

            results.Add(new ListItemVariable {
                Group = "Food",
                Text = "Global Mills (Grain Elevator)",
                Value = "gm_food_str",
                Image = "Data\\ModData\\SCS\\Thumbnails\\ATS\\Company\\globalm.jpg"
            });

            // gol_trk_pln is Automotive with "trk" in the middle, like ath_trk_dlr, kw_trk_ and
            // ws_trk_.
            results.Add(new ListItemVariable {
                Group = "Automotive",
                Text = "Goliath (Factory)",
                Value = "gol_trk_pln",
                Image = "Data\\ModData\\SCS\\Thumbnails\\ATS\\Company\\goliath.jpg"
            });

            // gp_farm and gp_live_auc have the same two-suffix shape as bn_farm and bn_live_auc,
            // with the same Group.
            results.Add(new ListItemVariable {
                Group = "Farming",
                Text = "Grand Pastures (Farm)",
                Value = "gp_farm",
                Image = "Data\\ModData\\SCS\\Thumbnails\\ATS\\Company\\gpastures.jpg"
            });

            results.Add(new ListItemVariable {
                Group = "Farming",
                Text = "Grand Pastures (Auction)",
                Value = "gp_live_auc",
                Image = "Data\\ModData\\SCS\\Thumbnails\\ATS\\Company\\gpastures.jpg"
            });

            // gpw_rd_grg has no Image, while the other Construction garages with rd_grg set one.
            results.Add(new ListItemVariable {
                Group = "Construction",
                Text = "GPW (Garage)",
                Value = "gpw_rd_grg"
            });

            // grp_oil_gst has no Image and is listed among Aerospace and Construction entries, not
            // among the other gas stations.
            results.Add(new ListItemVariable {
                Group = "Chemical",
                Text = "GreenPetrol (Gas Station)",
                Value = "grp_oil_gst"
            });

            results.Add(new ListItemVariable {
                Group = "Aerospace",
                Text = "Global Sky Services (Aviation Services)",
                Value = "gss_air_svc",
                Image = "Data\\ModData\\SCS\\Thumbnails\\ATS\\Company\\gskyserv.jpg"
            });

            // gul_oil_str has no Image, unlike gal_oil_str and vor_oil_str, which share the same
            // last two segments.
            results.Add(new ListItemVariable {
                Group = "Chemical",
                Text = "Gulfica (Oil Storage)",
                Value = "gul_oil_str"
            });

            // hds_met_shp has no parenthesised part in Text, like 18w_trl_svc. It is in
            // Manufacturing, while ter_met_shp, which has the same suffix, is in Logistics.
            results.Add(new ListItemVariable {
                Group = "Manufacturing",
                Text = "Haddock Shipyard",
                Value = "hds_met_shp",
                Image = "Data\\ModData\\SCS\\Thumbnails\\ATS\\Company\\haddockship.jpg"
            });

            // hau_oil_gst is another imageless gas station entry.
            results.Add(new ListItemVariable {
                Group = "Chemical",
                Text = "Haulett (Gas Station)",
                Value = "hau_oil_gst"
            });

            // hf_wd_pln is Manufacturing, while the ch_ and dg_ entries, which have the same
            // middle segment wd, are Forestry.
            results.Add(new ListItemVariable {
                Group = "Manufacturing",
                Text = "Heartwood Furniture (Depot)",
                Value = "hf_wd_pln",
                Image = "Data\\ModData\\SCS\\Thumbnails\\ATS\\Company\\heartwood.jpg"
            });

            // hms_con_svc is Automotive, and xtm_con_svc, which has the same segments apart from
            // its prefix, is Retail.
            results.Add(new ListItemVariable {
                Group = "Automotive",
                Text = "HMS Machinery (Depot)",
                Value = "hms_con_svc",
                Image = "Data\\ModData\\SCS\\Thumbnails\\ATS\\Company\\hmsm.jpg"
            });

            // hs_mkt and hs_whs are a Retail pair sharing an image.
            results.Add(new ListItemVariable {
                Group = "Retail",
                Text = "Home Store (Market)",
                Value = "hs_mkt",
                Image = "Data\\ModData\\SCS\\Thumbnails\\ATS\\Company\\homestore.jpg"
            });

            results.Add(new ListItemVariable {
                Group = "Retail",
                Text = "Home Store (Warehouse)",
                Value = "hs_whs",
                Image = "Data\\ModData\\SCS\\Thumbnails\\ATS\\Company\\homestore.jpg"
            });

            // jns_rail_str and jns_rail_wrk are Construction, whereas aml_rail_str and
            // aml_rail_wrk, which have the same segments apart from their prefix, are Logistics.
            results.Add(new ListItemVariable {
                Group = "Construction",
                Text = "Johnson and Smith (Supply Depot)",
                Value = "jns_rail_str",
                Image = "Data\\ModData\\SCS\\Thumbnails\\ATS\\Company\\johnsmith.jpg"
            });

            results.Add(new ListItemVariable {
                Group = "Construction",
                Text = "Johnson and Smith (Work Site)",
                Value = "jns_rail_wrk",
                Image = "Data\\ModData\\SCS\\Thumbnails\\ATS\\Company\\johnsmith.jpg"
            });

            // kw_trk_dlr and kw_trk_pln differ only in their last segment, and ws_trk_dlr and
            // ws_trk_pln repeat this pair at the end of the list.
            results.Add(new ListItemVariable {
                Group = "Automotive",
                Text = "Kenworth (Dealership)",
                Value = "kw_trk_dlr",
                Image = "Data\\ModData\\SCS\\Thumbnails\\ATS\\Company\\kenworth.jpg"
            });

            results.Add(new ListItemVariable {
                Group = "Automotive",
                Text = "Kenworth (Factory)",
                Value = "kw_trk_pln",
                Image = "Data\\ModData\\SCS\\Thumbnails\\ATS\\Company\\kenworth.jpg"
            });

            // lsf_crg_fwd has a middle segment that no other Value in the list uses.
            results.Add(new ListItemVariable {
                Group = "Logistics",
                Text = "Lonestar Forwarding (Depot)",
                Value = "lsf_crg_fwd",
                Image = "Data\\ModData\\SCS\\Thumbnails\\ATS\\Company\\lonestarf.jpg"
            });

            // lum_car_dlr has no Image, unlike most other car_dlr entries.
            results.Add(new ListItemVariable {
                Group = "Automotive",
                Text = "Lumen Auto (Dealership)",
                Value = "lum_car_dlr"
            });

            // mcs_con_sit has no Image. pns_con_sit and tay_con_sit, which have the same segments
            // apart from their prefix, both set one.
            results.Add(new ListItemVariable {
                Group = "Construction",
                Text = "Mud Creek Slide (Construction Site)",
                Value = "mcs_con_sit"
            });

            // mon_farm and mon_food_pln share an image and the Food Group, although mon_farm's
            // middle segment matches Farming entries.
            results.Add(new ListItemVariable {
                Group = "Food",
                Text = "Mon Coeur (Vineyard)",
                Value = "mon_farm",
                Image = "Data\\ModData\\SCS\\Thumbnails\\ATS\\Company\\moncoeur.jpg"
            });

            results.Add(new ListItemVariable {
                Group = "Food",
                Text = "Mon Coeur (Food Plant)",
                Value = "mon_food_pln",
                Image = "Data\\ModData\\SCS\\Thumbnails\\ATS\\Company\\moncoeur.jpg"
            });

            // mr_cot_pln has "cot" in the middle, which no other entry uses, and it is filed under
            // Farming.
            results.Add(new ListItemVariable {
                Group = "Farming",
                Text = "Mary's Cotton (Cotton Plantation)",
                Value = "mr_cot_pln",
                Image = "Data\\ModData\\SCS\\Thumbnails\\ATS\\Company\\maryscot.jpg"
            });

            // mwm_wst_whs is Logistics, while wds_wst_whs further down is Public Works.
            results.Add(new ListItemVariable {
                Group = "Logistics",
                Text = "MWM (Waste Transfer Station)",
                Value = "mwm_wst_whs",
                Image = "Data\\ModData\\SCS\\Thumbnails\\ATS\\Company\\mwm.jpg"
            });

            // myr_wd_mkt is Retail and reuses the wd middle segment of the Forestry and
            // Manufacturing entries.
            results.Add(new ListItemVariable {
                Group = "Retail",
                Text = "Myroo (Furniture Store)",
                Value = "myr_wd_mkt",
                Image = "Data\\ModData\\SCS\\Thumbnails\\ATS\\Company\\myroo.jpg"
            });

            // naf_oil_gst has no Image.
            results.Add(new ListItemVariable {
                Group = "Chemical",
                Text = "NAF (Gas Station)",
                Value = "naf_oil_gst"
            });

            // nls_rd_grg, nls_rd_svc and nls_rd_wrk have the same suffixes and Group as the
            // bit_rd_ entries above.
            results.Add(new ListItemVariable {
                Group = "Construction",
                Text = "Nielsen Roads (Garage)",
                Value = "nls_rd_grg",
                Image = "Data\\ModData\\SCS\\Thumbnails\\ATS\\Company\\nielsenr.jpg"
            });

            results.Add(new ListItemVariable {
                Group = "Construction",
                Text = "Nielsen Roads (Depot)",
                Value = "nls_rd_svc",
                Image = "Data\\ModData\\SCS\\Thumbnails\\ATS\\Company\\nielsenr.jpg"
            });

            results.Add(new ListItemVariable {
                Group = "Construction",
                Text = "Nielsen Roads (Roadworks)",
                Value = "nls_rd_wrk",
                Image = "Data\\ModData\\SCS\\Thumbnails\\ATS\\Company\\nielsenr.jpg"
            });

            // The nmq_ block mixes pln1, pln2 and plnt. Like chm_che_plns and chm_che_plnt, these
            // keys are distinguished by their last characters only.
            results.Add(new ListItemVariable {
                Group = "Mining and Quarrying",
                Text = "NAMIQ (Talc Plant)",
                Value = "nmq_min_pln1",
                Image = "Data\\ModData\\SCS\\Thumbnails\\ATS\\Company\\namiq.jpg"
            });

            results.Add(new ListItemVariable {
                Group = "Mining and Quarrying",
                Text = "NAMIQ (Plant)",
                Value = "nmq_min_pln2",
                Image = "Data\\ModData\\SCS\\Thumbnails\\ATS\\Company\\namiq.jpg"
            });

            results.Add(new ListItemVariable {
                Group = "Mining and Quarrying",
                Text = "NAMIQ (Cement Plant)",
                Value = "nmq_min_plnt",
                Image = "Data\\ModData\\SCS\\Thumbnails\\ATS\\Company\\namiq.jpg"
            });

            results.Add(new ListItemVariable {
                Group = "Mining and Quarrying",
                Text = "NAMIQ (Quarry)",
                Value = "nmq_min_qry",
                Image = "Data\\ModData\\SCS\\Thumbnails\\ATS\\Company\\namiq.jpg"
            });

            // nmq_min_qrya and nmq_min_qrys (two entries on) extend nmq_min_qry by one letter
            // each, so a StartsWith("nmq_min_qry") test matches all three.
            results.Add(new ListItemVariable {
                Group = "Mining and Quarrying",
                Text = "NAMIQ (Soda Ash Mine)",
                Value = "nmq_min_qrya",
                Image = "Data\\ModData\\SCS\\Thumbnails\\ATS\\Company\\namiq.jpg"
            });

            results.Add(new ListItemVariable {
                Group = "Mining and Quarrying",
                Text = "NAMIQ (Sand and Gravel Mine)",
                Value = "nmq_min_qrys",
                Image = "Data\\ModData\\SCS\\Thumbnails\\ATS\\Company\\namiq.jpg"
            });

            results.Add(new ListItemVariable {
                Group = "Mining and Quarrying",
                Text = "NAMIQ (Storage)",
                Value = "nmq_min_str",
                Image = "Data\\ModData\\SCS\\Thumbnails\\ATS\\Company\\namiq.jpg"
            });

            results.Add(new ListItemVariable {
                Group = "Mining and Quarrying",
                Text = "NAMIQ (Warehouse)",
                Value = "nmq_min_svc",
                Image = "Data\\ModData\\SCS\\Thumbnails\\ATS\\Company\\namiq.jpg"
            });

            // oak_port puts port last, the reverse of the port_ block below. rp_port and sf_port
            // follow this order, so a prefix test for "port_" does not find them.
            results.Add(new ListItemVariable {
                Group = "Logistics",
                Text = "Oakland Shippers (Shipping Port)",
                Value = "oak_port",
                Image = "Data\\ModData\\SCS\\Thumbnails\\ATS\\Company\\oaklandship.jpg"
            });

            results.Add(new ListItemVariable {
                Group = "Construction",
                Text = "Olthon Homes (Depot)",
                Value = "oh_con_hom",
                Image = "Data\\ModData\\SCS\\Thumbnails\\ATS\\Company\\olthonh.jpg"
            });

            // out_car_pln has no Image.
            results.Add(new ListItemVariable {
                Group = "Automotive",
                Text = "Outrider (Plant)",
                Value = "out_car_pln"
            });

            // pet_oil_well is added before pcp_car_whs, although "pcp" sorts before "pet".
            results.Add(new ListItemVariable {
                Group = "Chemical",
                Text = "Petrolucent (Oil Well)",
                Value = "pet_oil_well",
                Image = "Data\\ModData\\SCS\\Thumbnails\\ATS\\Company\\petrolucent.jpg"
            });

            // pcp_car_whs has no Image.
            results.Add(new ListItemVariable {
                Group = "Automotive",
                Text = "Precision Car Parts (Warehouse)",
                Value = "pcp_car_whs"
            });

            // pho_oil_gst uses phoenixf.jpg, the same file as aport_phx, while carrying a
            // different Group.
            results.Add(new ListItemVariable {
                Group = "Chemical",
                Text = "Phoenix (Gas Station)",
                Value = "pho_oil_gst",
                Image = "Data\\ModData\\SCS\\Thumbnails\\ATS\\Company\\phoenixf.jpg"
            });

            results.Add(new ListItemVariable {
                Group = "Food",
                Text = "Pickit (Market)",
                Value = "pic_mkt",
                Image = "Data\\ModData\\SCS\\Thumbnails\\ATS\\Company\\pickit.jpg"
            });

            // plu_el_mkt, plu_el_pln and plu_el_whs share Group and image. plu_el_pln and
            // plu_el_whs also have identical Text, so only Value tells them apart in any list that
            // shows Text.
            results.Add(new ListItemVariable {
                Group = "Logistics",
                Text = "Plugged (Market)",
                Value = "plu_el_mkt",
                Image = "Data\\ModData\\SCS\\Thumbnails\\ATS\\Company\\plugged.jpg"
            });

            results.Add(new ListItemVariable {
                Group = "Logistics",
                Text = "Plugged (Warehouse)",
                Value = "plu_el_pln",
                Image = "Data\\ModData\\SCS\\Thumbnails\\ATS\\Company\\plugged.jpg"
            });

            results.Add(new ListItemVariable {
                Group = "Logistics",
                Text = "Plugged (Warehouse)",
                Value = "plu_el_whs",
                Image = "Data\\ModData\\SCS\\Thumbnails\\ATS\\Company\\plugged.jpg"
            });

            // pnp_wd_pln is Manufacturing and shares its wd middle segment with Forestry and
            // Retail entries.
            results.Add(new ListItemVariable {
                Group = "Manufacturing",
                Text = "Page & Price Paper (Plant)",
                Value = "pnp_wd_pln",
                Image = "Data\\ModData\\SCS\\Thumbnails\\ATS\\Company\\pagepp.jpg"
            });

            // The pns_con_ block uses the suffixes grg, sit, sit1, sit2, sit3 and whs. tay_con_
            // below uses the same six suffixes, with Text labels in the same order.
            results.Add(new ListItemVariable {
                Group = "Construction",
                Text = "Plaster & Sons (Garage)",
                Value = "pns_con_grg",
                Image = "Data\\ModData\\SCS\\Thumbnails\\ATS\\Company\\plastersons.jpg"
            });

            results.Add(new ListItemVariable {
                Group = "Construction",
                Text = "Plaster & Sons (Building Construction Site)",
                Value = "pns_con_sit",
                Image = "Data\\ModData\\SCS\\Thumbnails\\ATS\\Company\\plastersons.jpg"
            });

            // pns_con_sit1 through pns_con_sit3 extend pns_con_sit with a digit, so a
            // StartsWith("pns_con_sit") test returns all four site entries.
            results.Add(new ListItemVariable {
                Group = "Construction",
                Text = "Plaster & Sons (Building Foundation Site)",
                Value = "pns_con_sit1",
                Image = "Data\\ModData\\SCS\\Thumbnails\\ATS\\Company\\plastersons.jpg"
            });

            results.Add(new ListItemVariable {
                Group = "Construction",
                Text = "Plaster & Sons (House Construction Site)",
                Value = "pns_con_sit2",
                Image = "Data\\ModData\\SCS\\Thumbnails\\ATS\\Company\\plastersons.jpg"
            });

            results.Add(new ListItemVariable {
                Group = "Construction",
                Text = "Plaster & Sons (Warehouse Construction Site)",
                Value = "pns_con_sit3",
                Image = "Data\\ModData\\SCS\\Thumbnails\\ATS\\Company\\plastersons.jpg"
            });

            results.Add(new ListItemVariable {
                Group = "Construction",
                Text = "Plaster & Sons (Warehouse)",
                Value = "pns_con_whs",
                Image = "Data\\ModData\\SCS\\Thumbnails\\ATS\\Company\\plastersons.jpg"
            });

            // The port_ block lists shipping ports by place, all in Logistics. Within the block,
            // port_la and port_no have no Image while the rest do.
            results.Add(new ListItemVariable {
                Group = "Logistics",
                Text = "Beaumont Freight Terminal (Shipping Port)",
                Value = "port_bea",
                Image = "Data\\ModData\\SCS\\Thumbnails\\ATS\\Company\\beaumontf.jpg"
            });

            results.Add(new ListItemVariable {
                Group = "Logistics",
                Text = "Brownsville Port (Shipping Port)",
                Value = "port_bro",
                Image = "Data\\ModData\\SCS\\Thumbnails\\ATS\\Company\\bvport.jpg"
            });

            results.Add(new ListItemVariable {
                Group = "Logistics",
                Text = "Corpus Christi Cargo Terminal (Shipping Port)",
                Value = "port_cor",
                Image = "Data\\ModData\\SCS\\Thumbnails\\ATS\\Company\\corpus.jpg"
            });

            results.Add(new ListItemVariable {
                Group = "Logistics",
                Text = "Galveston Port (Shipping Port)",
                Value = "port_gal",
                Image = "Data\\ModData\\SCS\\Thumbnails\\ATS\\Company\\galport.jpg"
            });

            results.Add(new ListItemVariable {
                Group = "Logistics",
                Text = "Houston Cargo Terminal (Shipping Port)",
                Value = "port_hou",
                Image = "Data\\ModData\\SCS\\Thumbnails\\ATS\\Company\\houcargo.jpg"
            });

            // port_la has no Image.
            results.Add(new ListItemVariable {
                Group = "Logistics",
                Text = "LA Seaport (Shipping Port)",
                Value = "port_la"
            });

            // port_no has no Image, and its Text names a place that its Value does not spell out.
            results.Add(new ListItemVariable {
                Group = "Logistics",
                Text = "Creole Bay Port (Shipping Port)",
                Value = "port_no"
            });

            results.Add(new ListItemVariable {
                Group = "Logistics",
                Text = "Port of Seattle (Shipping Port)",
                Value = "port_sea",
                Image = "Data\\ModData\\SCS\\Thumbnails\\ATS\\Company\\portsea.jpg"
            });

            results.Add(new ListItemVariable {
                Group = "Logistics",
                Text = "Port of Tacoma (Shipping Port)",
                Value = "port_tac",
                Image = "Data\\ModData\\SCS\\Thumbnails\\ATS\\Company\\porttacoma.jpg"
            });

            // pt_trk_dlr is the only pt_ entry.
            results.Add(new ListItemVariable {
                Group = "Automotive",
                Text = "Peterbilt (Dealership)",
                Value = "pt_trk_dlr",
                Image = "Data\\ModData\\SCS\\Thumbnails\\ATS\\Company\\peterbilt.jpg"
            });

            // re_train shares its suffix with garc_train, and both are Logistics.
            results.Add(new ListItemVariable {
                Group = "Logistics",
                Text = "Rail Export (Rail Port)",
                Value = "re_train",
                Image = "Data\\ModData\\SCS\\Thumbnails\\ATS\\Company\\railexpo.jpg"
            });

            results.Add(new ListItemVariable {
                Group = "Logistics",
                Text = "Rock Port (Shipping Port)",
                Value = "rp_port",
                Image = "Data\\ModData\\SCS\\Thumbnails\\ATS\\Company\\rockport.jpg"
            });

            // sc_frm and sc_frm_grg use the same two Values, apart from their prefix, as gld_frm
            // and gld_frm_grg above.
            results.Add(new ListItemVariable {
                Group = "Farming",
                Text = "Sunshine Crops (Farm)",
                Value = "sc_frm",
                Image = "Data\\ModData\\SCS\\Thumbnails\\ATS\\Company\\sunshinecrops.jpg"
            });

            results.Add(new ListItemVariable {
                Group = "Farming",
                Text = "Sunshine Crops (Garage)",
                Value = "sc_frm_grg",
                Image = "Data\\ModData\\SCS\\Thumbnails\\ATS\\Company\\sunshinecrops.jpg"
            });

            // sb_whs has no Image.
            results.Add(new ListItemVariable {
                Group = "Logistics",
                Text = "Starbridge (Warehouse)",
                Value = "sb_whs"
            });

            // sf_port is listed after sb_whs, although "sb" sorts before "sf", which is in turn
            // before "sg".
            results.Add(new ListItemVariable {
                Group = "Logistics",
                Text = "Port of San Franciso (Shipping Port)",
                Value = "sf_port",
                Image = "Data\\ModData\\SCS\\Thumbnails\\ATS\\Company\\portsf.jpg"
            });

            results.Add(new ListItemVariable {
                Group = "Logistics",
                Text = "SellGoods (Warehouse)",
                Value = "sg_whs",
                Image = "Data\\ModData\\SCS\\Thumbnails\\ATS\\Company\\sellgoods.jpg"
            });

            // sh_shp_mar and sh_shp_plnt share an image and are in Manufacturing.
            results.Add(new ListItemVariable {
                Group = "Manufacturing",
                Text = "Sea Horizon (Marina)",
                Value = "sh_shp_mar",
                Image = "Data\\ModData\\SCS\\Thumbnails\\ATS\\Company\\seahorizon.jpg"
            });

            results.Add(new ListItemVariable {
                Group = "Manufacturing",
                Text = "Sea Horizon (Plant)",
                Value = "sh_shp_plnt",
                Image = "Data\\ModData\\SCS\\Thumbnails\\ATS\\Company\\seahorizon.jpg"
            });

            // sht_mkt has no Image.
            results.Add(new ListItemVariable {
                Group = "Retail",
                Text = "Shop Town (Market)",
                Value = "sht_mkt"
            });

            // spc_whs is a two-segment warehouse key filed under Aerospace, not Logistics like
            // most other whs entries.
            results.Add(new ListItemVariable {
                Group = "Aerospace",
                Text = "Space Park (Warehouse)",
                Value = "spc_whs",
                Image = "Data\\ModData\\SCS\\Thumbnails\\ATS\\Company\\spacepark.jpg"
            });

            // st_met_whs and st_met_wrk are Materials, like the avs_ and apx_ entries that share
            // the met middle segment. hds_met_shp and ter_met_shp, which share it too, are in
            // other Groups.
            results.Add(new ListItemVariable {
                Group = "Materials",
                Text = "Steeler (Warehouse)",
                Value = "st_met_whs",
                Image = "Data\\ModData\\SCS\\Thumbnails\\ATS\\Company\\steeler.jpg"
            });

            results.Add(new ListItemVariable {
                Group = "Materials",
                Text = "Steeler (Workshop)",
                Value = "st_met_wrk",
                Image = "Data\\ModData\\SCS\\Thumbnails\\ATS\\Company\\steeler.jpg"
            });

            // stc_car_pln has no Image.
            results.Add(new ListItemVariable {
                Group = "Automotive",
                Text = "Steelion Customs (Plant)",
                Value = "stc_car_pln"
            });

            results.Add(new ListItemVariable {
                Group = "Food",
                Text = "Sweetbeets (Suagr Factory)",
                Value = "swb_sug_plnt",
                Image = "Data\\ModData\\SCS\\Thumbnails\\ATS\\Company\\sweetbeets.jpg"
            });

            results.Add(new ListItemVariable {
                Group = "Chemical",
                Text = "Syntetico (Chemical Plant)",
                Value = "syn_che_plnt",
                Image = "Data\\ModData\\SCS\\Thumbnails\\ATS\\Company\\syntetico.jpg"
            });

            // tay_con_grg through tay_con_whs mirror the pns_con_ set in both suffixes and order,
            // so code that pairs the two companies' sites can match them by suffix.
            results.Add(new ListItemVariable {
                Group = "Construction",
                Text = "Taylor Contruction Group (Garage)",
                Value = "tay_con_grg",
                Image = "Data\\ModData\\SCS\\Thumbnails\\ATS\\Company\\taylor.jpg"
            });

            results.Add(new ListItemVariable {
                Group = "Construction",
                Text = "Taylor Contruction Group (Building Construction Site)",
                Value = "tay_con_sit",
                Image = "Data\\ModData\\SCS\\Thumbnails\\ATS\\Company\\taylor.jpg"
            });

            results.Add(new ListItemVariable {
                Group = "Construction",
                Text = "Taylor Contruction Group (Construction Pit)",
                Value = "tay_con_sit1",
                Image = "Data\\ModData\\SCS\\Thumbnails\\ATS\\Company\\taylor.jpg"
            });

            results.Add(new ListItemVariable {
                Group = "Construction",
                Text = "Taylor Contruction Group (House Construction Site)",
                Value = "tay_con_sit2",
                Image = "Data\\ModData\\SCS\\Thumbnails\\ATS\\Company\\taylor.jpg"
            });

            results.Add(new ListItemVariable {
                Group = "Construction",
                Text = "Taylor Contruction Group (Warehouse Construction Site)",
                Value = "tay_con_sit3",
                Image = "Data\\ModData\\SCS\\Thumbnails\\ATS\\Company\\taylor.jpg"
            });

            results.Add(new ListItemVariable {
                Group = "Construction",
                Text = "Taylor Contruction Group (Warehouse)",
                Value = "tay_con_whs",
                Image = "Data\\ModData\\SCS\\Thumbnails\\ATS\\Company\\taylor.jpg"
            });

            // tch_el_pln is Logistics, while elv_el_pln, which has the same suffix, is
            // Manufacturing.
            results.Add(new ListItemVariable {
                Group = "Logistics",
                Text = "Technoma (Plant)",
                Value = "tch_el_pln",
                Image = "Data\\ModData\\SCS\\Thumbnails\\ATS\\Company\\technoma.jpg"
            });

            // ter_met_shp is Logistics, while hds_met_shp is Manufacturing.
            results.Add(new ListItemVariable {
                Group = "Logistics",
                Text = "Tera (Shipyard)",
                Value = "ter_met_shp",
                Image = "Data\\ModData\\SCS\\Thumbnails\\ATS\\Company\\tera.jpg"
            });

            // tid_mkt is Retail and has an image.
            results.Add(new ListItemVariable {
                Group = "Retail",
                Text = "Tidbit (Supermarket or Store)",
                Value = "tid_mkt",
                Image = "Data\\ModData\\SCS\\Thumbnails\\ATS\\Company\\tidbit.jpg"
            });

            // trs_whs has no Image.
            results.Add(new ListItemVariable {
                Group = "Logistics",
                Text = "Terrastore (Warehouse)",
                Value = "trs_whs"
            });

            // usb_food_pln is Food and shares its suffix with flv_ and ftf_.
            results.Add(new ListItemVariable {
                Group = "Food",
                Text = "US Beverages & Bottling (Plant)",
                Value = "usb_food_pln",
                Image = "Data\\ModData\\SCS\\Thumbnails\\ATS\\Company\\usbb.jpg"
            });

            // ven_whs has no Image.
            results.Add(new ListItemVariable {
                Group = "Logistics",
                Text = "Venture (Warehouse)",
                Value = "ven_whs"
            });

            // The vm_car_ entries are added in the order dlr, pln, exp, whs, unlike the
            // alphabetical order used for asu_car_. The returned list keeps this order.
            results.Add(new ListItemVariable {
                Group = "Automotive",
                Text = "Voltison Motors (Dealership)",
                Value = "vm_car_dlr",
                Image = "Data\\ModData\\SCS\\Thumbnails\\ATS\\Company\\voltisonm.jpg"
            });

            results.Add(new ListItemVariable {
                Group = "Automotive",
                Text = "Voltison Motors (Factory)",
                Value = "vm_car_pln",
                Image = "Data\\ModData\\SCS\\Thumbnails\\ATS\\Company\\voltisonm.jpg"
            });

            results.Add(new ListItemVariable {
                Group = "Automotive",
                Text = "Voltison Motors (Export Terminal)",
                Value = "vm_car_exp",
                Image = "Data\\ModData\\SCS\\Thumbnails\\ATS\\Company\\voltisonm.jpg"
            });

            results.Add(new ListItemVariable {
                Group = "Automotive",
                Text = "Voltison Motors (Warehouse)",
                Value = "vm_car_whs",
                Image = "Data\\ModData\\SCS\\Thumbnails\\ATS\\Company\\voltisonm.jpg"
            });

            // The vor_oil_ block shares vortex.jpg and the Chemical Group across five entries.
            results.Add(new ListItemVariable {
                Group = "Chemical",
                Text = "Vortex (Gas Station)",
                Value = "vor_oil_gst",
                Image = "Data\\ModData\\SCS\\Thumbnails\\ATS\\Company\\vortex.jpg"
            });

            results.Add(new ListItemVariable {
                Group = "Chemical",
                Text = "Vortex (Refinery)",
                Value = "vor_oil_ref",
                Image = "Data\\ModData\\SCS\\Thumbnails\\ATS\\Company\\vortex.jpg"
            });

            results.Add(new ListItemVariable {
                Group = "Chemical",
                Text = "Vortex (Drilling Site)",
                Value = "vor_oil_sit",
                Image = "Data\\ModData\\SCS\\Thumbnails\\ATS\\Company\\vortex.jpg"
            });

            // vor_oil_str and vor_oil_str1 have identical Text, unlike gal_oil_str and
            // gal_oil_str1, so only the trailing digit in Value separates them.
            results.Add(new ListItemVariable {
                Group = "Chemical",
                Text = "Vortex (Oil Storage)",
                Value = "vor_oil_str",
                Image = "Data\\ModData\\SCS\\Thumbnails\\ATS\\Company\\vortex.jpg"
            });

            results.Add(new ListItemVariable {
                Group = "Chemical",
                Text = "Vortex (Oil Storage)",
                Value = "vor_oil_str1",
                Image = "Data\\ModData\\SCS\\Thumbnails\\ATS\\Company\\vortex.jpg"
            });

            // vp_epw_pln and vp_epw_sit are Manufacturing, while ele_epw_ and frd_epw_, which
            // share the epw middle segment, are Energy.
            results.Add(new ListItemVariable {
                Group = "Manufacturing",
                Text = "Vitas Power (Plant)",
                Value = "vp_epw_pln",
                Image = "Data\\ModData\\SCS\\Thumbnails\\ATS\\Company\\vitaspower.jpg"
            });

            results.Add(new ListItemVariable {
                Group = "Manufacturing",
                Text = "Vitas Power (Construction Site)",
                Value = "vp_epw_sit",
                Image = "Data\\ModData\\SCS\\Thumbnails\\ATS\\Company\\vitaspower.jpg"
            });

            // wal_food_mkt, wal_food_whs, wal_mkt and wal_whs share one image and the Retail
            // Group. Their Values have both three and two segments.
            results.Add(new ListItemVariable {
                Group = "Retail",
                Text = "Wallbert (Food Market)",
                Value = "wal_food_mkt",
                Image = "Data\\ModData\\SCS\\Thumbnails\\ATS\\Company\\wallbert.jpg"
            });

            results.Add(new ListItemVariable {
                Group = "Retail",
                Text = "Wallbert (Food Warehouse)",
                Value = "wal_food_whs",
                Image = "Data\\ModData\\SCS\\Thumbnails\\ATS\\Company\\wallbert.jpg"
            });

            results.Add(new ListItemVariable {
                Group = "Retail",
                Text = "Wallbert (Supermarket)",
                Value = "wal_mkt",
                Image = "Data\\ModData\\SCS\\Thumbnails\\ATS\\Company\\wallbert.jpg"
            });

            results.Add(new ListItemVariable {
                Group = "Retail",
                Text = "Wallbert (Warehouse)",
                Value = "wal_whs",
                Image = "Data\\ModData\\SCS\\Thumbnails\\ATS\\Company\\wallbert.jpg"
            });

            // wan_car_dlr has no Image.
            results.Add(new ListItemVariable {
                Group = "Automotive",
                Text = "Wanderlust (Dealership)",
                Value = "wan_car_dlr"
            });

            // wds_wst_whs is Public Works with no Image.
            results.Add(new ListItemVariable {
                Group = "Public Works",
                Text = "WDS (Waste Warehouse)",
                Value = "wds_wst_whs"
            });

            // wld_frm_str is Logistics, while blo_frm_str is Retail.
            results.Add(new ListItemVariable {
                Group = "Logistics",
                Text = "Waldens Landscape Supplies (Storage)",
                Value = "wld_frm_str",
                Image = "Data\\ModData\\SCS\\Thumbnails\\ATS\\Company\\waldens.jpg"
            });

            results.Add(new ListItemVariable {
                Group = "Automotive",
                Text = "Western Star (Dealership)",
                Value = "ws_trk_dlr",
                Image = "Data\\ModData\\SCS\\Thumbnails\\ATS\\Company\\weststar.jpg"
            });

            results.Add(new ListItemVariable {
                Group = "Automotive",
                Text = "Western Star (Plant)",
                Value = "ws_trk_pln",
                Image = "Data\\ModData\\SCS\\Thumbnails\\ATS\\Company\\weststar.jpg"
            });

            // wp_oil_gst has no Image.
            results.Add(new ListItemVariable {
                Group = "Chemical",
                Text = "WP (Gas Station)",
                Value = "wp_oil_gst"
            });

            // xtm_con_svc is filed under Retail.
            results.Add(new ListItemVariable {
                Group = "Retail",
                Text = "X-Tech Machinery (Depot)",
                Value = "xtm_con_svc",
                Image = "Data\\ModData\\SCS\\Thumbnails\\ATS\\Company\\xtechm.jpg"
            });

            // yel_bus_pln is the last Add, so it is the final element of the returned list.
            results.Add(new ListItemVariable {
                Group = "Manufacturing",
                Text = "Yelco Buses (Plant)",
                Value = "yel_bus_pln",
                Image = "Data\\ModData\\SCS\\Thumbnails\\ATS\\Company\\yelco.jpg"
            });

            // Returns the list that was just filled. The static method keeps no reference to it,
            // so the caller is its only holder and may add, remove or reorder entries without
            // affecting later calls.
            return results;
        }
    }
}
