/*
 * Translates SCS localization keys, written as @@name@@ in .sii text, into English using one
 * static dictionary. Get handles a string that is exactly one key: Get("@@brand_daf@@") gives
 * "DAF", while any other string, including a key wrapped in quotes or spaces, comes back
 * unchanged. Full finds keys anywhere inside longer text, using a regex built from the same
 * dictionary, and swaps each for its value while leaving the rest alone. For example, "@@stock@@ -
 * @@xenon@@ lamp" becomes "Stock - Xenon lamp", and an unlisted @@key@@ stays as written. Matching
 * is case-sensitive in both, since neither the dictionary nor the regex ignores case.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;

namespace ModsStudio2Library.Files.ScsMod.Sii;

/// <summary>
/// Holds no state other than the dictionary, which its initializer fills and which is only read
/// afterwards, so Get and Full can be called from the vehicle classes in any order. Adding a
/// translation means adding one key/value pair; BuildRegex picks it up because it reads the keys
/// each time it runs.
/// </summary>
public static class Translation
{
    // Keys are the @@xxx@@ strings SCS writes in .sii files; values are English text.
    private static readonly Dictionary<string, string> s_dict = new()
    {
        // brand_path
        { "@@brand_daf@@", "DAF" },
        { "@@brand_iveco@@", "Iveco" },
        { "@@brand_man@@", "MAN" },
        { "@@brand_mercedes@@", "Mercedes" },
        { "@@brand_renault@@", "Renault" },
        { "@@brand_scania@@", "Scania" },
        { "@@brand_volvo@@", "Volvo" },
        { "@@brand_freightliner@@", "Freightliner" },
        { "@@brand_kenworth@@", "Kenworth" },
        { "@@brand_mack@@", "Mack" },
        { "@@brand_peterbilt@@", "Peterbilt" },
        { "@@brand_westernstar@@", "Western Star" },
    
        // model_path
        { "@@series_daf_xf@@", "XF 105" },
        { "@@series_daf_xf_euro6@@", "XF Euro6" },
        { "@@series_iveco_stralis@@", "Stralis" },
        { "@@series_man_tgx@@", "TGX" },
        { "@@series_man_tgx_euro6@@", "TGX Euro 6" },
        { "@@series_mercedes_actros@@", "Actros MP3" },
        { "@@series_mercedes_actros_2014@@", "Actros MP4" },
        { "@@series_renault_t@@", "T" },
        { "@@series_renault_magnum@@", "Magnum" },
        { "@@series_renault_premium@@", "Premium" },
        { "@@series_scania_r@@", "R 2009" },
        { "@@series_scania_streamline@@", "Streamline" },
        { "@@series_scania_r_2016@@", "R NextGen 2016" },
        { "@@series_scania_s_2016@@", "S NextGen 2016" },
        { "@@series_volvo_fh16@@", "FH16 2009" },
        { "@@series_volvo_fh16_2012@@", "FH4 2012" },
        { "@@series_volvo_fh_2021@@", "FH5 2021" },
        { "@@series_freightliner_cascadia2024@@", "Cascadia 2024" },
        { "@@series_freightliner_cascadia2019@@", "Cascadia 2019" },
        { "@@series_mack_anthem@@", "Anthem" },
        { "@@series_mack_pinnacle@@", "Pinnacle" },
        { "@@series_volvo_vnl@@", "VNL" },
        { "@@series_volvo_vnl2018@@", "VNL 2018" },
        { "@@series_kenworth_w900@@", "W900" },
        { "@@series_kenworth_t680_2022@@", "T680 2022" },
        { "@@series_peterbilt_389@@", "389" },
        { "@@series_westernstar_49x@@", "49X" },
        { "@@series_westernstar_57x@@", "57X" },
        { "@@series_westernstar_5700xe@@", "5700XE" },
        { "@@series_scs_bottomdumper@@", "SCS Bottom Dumper" },
        { "@@series_scs_bulkfeed@@", "SCS Bulk Feed" },
        { "@@series_scs_flatbed@@", "SCS Flatbed" },
        { "@@series_scs_chemtank@@", "SCS Chemical Tank" },
        { "@@series_scs_fueltank@@", "SCS Fuel Tank" },
        { "@@series_scs_foodtank@@", "SCS Food Tank" },
        { "@@series_scs_gastank@@", "SCS Gas Tank" },
        { "@@series_scs_container@@", "SCS Container" },
        { "@@series_scs_grainhopper@@", "SCS Grain Hopper" },
        { "@@series_scs_chipvan@@", "SCS Chip Van" },
        { "@@series_scs_dropdeck@@", "SCS Drop Deck" },
        { "@@series_scs_box@@", "SCS Box" },
        { "@@series_scs_log@@", "SCS Log" },
        { "@@series_scs_lowbed@@", "SCS Lowbed" },
        { "@@series_scs_lowboy@@", "SCS Lowboy" },
        { "@@series_scs_dumper@@", "SCS Dumper" },
        { "@@series_scs_livestock@@", "SCS Livestock" },
        { "@@series_scs_drybulk@@", "SCS Dry Bulk" },
        { "@@series_scs_lowloader@@", "SCS Low Loader" },
        { "@@series_scs_silo@@", "SCS Silo" },

        { "@@steer@@", "Steer" },
        { "@@taglift@@", "Taglift" },
        { "@@midlift@@", "Midlift" },
        { "@@sleeper@@", "Sleeper" },
        { "@@high_sleeper@@", "High Sleeper" },

        { "@@unit_in@@", "\"" },
        { "@@unit_l@@", "L" },

        { "@@stock@@", "Stock" },
        { "@@stock1@@", "Stock 1" },
        { "@@stock2@@", "Stock 2" },
        { "@@stock_cage@@", "Stock Cage" },
        { "@@stock_cab_doorstep@@", "Stock Cab Doorstep" },
        { "@@stock_plates@@", "Stock Plates" },
        { "@@stock_paint@@", "Stock Paint" },
        { "@@duty@@", "Duty" },
        { "@@duty_paint@@", "Duty Paint" },
        { "@@paint@@", "Paint" },
        { "@@chrom@@", "Chrome" },
        { "@@paint_chrom@@", "Paint & Chrome" },
        { "@@plastic@@", "Plastic" },
        { "@@plastic_gray@@", "Plastic Gray" },
        { "@@plastic_chrom@@", "Plastic & Chrome" },
        { "@@plastic_paint@@", "Plastic & Paint" },
        { "@@plastic_modern@@", "Plastic Modern" },
        { "@@plastic_cover@@", "Plastic Cover" },
        { "@@standard@@", "Standard" },
        { "@@elite@@", "Elite" },
        { "@@exclusive@@", "Exclusive" },
        { "@@bottom@@", "Bottom" },
        { "@@leather@@", "Leather" },
        { "@@progressive@@", "Progressive" },
        { "@@camera@@", "Camera" },
        { "@@aero@@", "Aero" },
        { "@@aerox@@", "AeroX" },
        { "@@aero_paint@@", "Aero Paint" },
        { "@@alu_tank@@", "Alu Tank" },
        { "@@drl@@", "DRL" },
        { "@@xenon@@", "Xenon" },
        { "@@halogen@@", "Halogen" },
        { "@@no_light@@", "No Lights" },
        { "@@hvac@@", "HVAC" },
        { "@@white_reflector@@", "White Reflector" },
        { "@@cup_holder_closed@@", "Cup Holder Closed" },
        { "@@badge_480@@", "Badge 480" },
        { "@@badge_black_380@@", "Badge Black 380" },
        { "@@badge_black_520@@", "Badge Black 520" },
        
        { "@@tr_single_28@@", "28\"" },
        { "@@tr_single_30@@", "30\"" },
        { "@@tr_single_40@@", "40\"" },
        { "@@tr_single_45@@", "45\"" },
        { "@@tr_single_40_rear@@", "40\" rear" },
        { "@@tr_single_43_rear@@", "43\" rear" },
        { "@@tr_single_45_rear@@", "45\" rear" },
        { "@@tr_single_48_rear@@", "48\" rear" },
        { "@@tr_single_42_3axle@@", "42\" 3-axle" },
        { "@@tr_single_45_3axle@@", "45\" 3-axle" },
        { "@@tr_single_53_3axle@@", "53\" 3-axle" },
        { "@@tr_single_48_front@@", "48\" front" },
        { "@@tr_single_53_front@@", "53\" front" },
        { "@@tr_jeep@@", "Jeep" },
        { "@@tn_single_2axle@@", "2-axle" },
        { "@@tn_single_3axle@@", "3-axle" },
        { "@@tn_1axle_center@@", "1-axle, center" },
        { "@@tn_3axle_center@@", "3-axle, center" },
        { "@@tn_bdouble_3axle@@", "B-Double, 3-axle" },
    };

    /// <summary>
    /// Builds one alternation of every dictionary key, so Full can find all keys in a single
    /// left-to-right scan. Regex.Escape makes each key match literally, whatever characters it
    /// holds. The order of alternatives does not affect the result: every key starts and ends with
    /// @@ and has no @ in between, so no key is a prefix of another, and at most one key can match
    /// at any position.
    /// </summary>
    private static Regex BuildRegex()
    {
        // With only the keys "@@steer@@" and "@@drl@@", the pattern would be (@@steer@@|@@drl@@).
        // Full's evaluator uses only the whole match m.Value, which is the key itself, so the
        // lookup s_dict[m.Value] always finds it.
        string pattern = "(" + string.Join("|", s_dict.Keys.Select(Regex.Escape)) + ")";
        // Compiled turns the pattern into IL for faster matching, at the cost of extra work when
        // the Regex is constructed. No IgnoreCase option is given, so "@@DRL@@" is not matched,
        // which keeps the regex in step with the case-sensitive dictionary.
        return new Regex(pattern, RegexOptions.Compiled);
    }

    /// <summary>
    /// Look up a single key. Returns English text or the key itself if not found.
    /// </summary>
    public static string Get(string key) =>
        s_dict.TryGetValue(key, out var val) ? val : key;

    /// <summary>
    /// Replace all occurrences in text, in one pass.
    /// </summary>
    public static string Full(string text) => BuildRegex().Replace(text, m => s_dict[m.Value]);
}
