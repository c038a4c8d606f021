/*
 * Builds the default per-region value tables for the two games: a list of 20 American states and a
 * list of 35 European countries, each entry a FloatVariable. Both types derive from
 * List<FloatVariable>, so callers get ordinary list behaviour, and the classes hold no static or
 * shared state. Each call to a Default factory constructs fresh variables and fresh validator
 * objects, so no two returned lists share an entry. All entries start at 0.0, carry a
 * NumberRangeValidator with MinValue 0 and MaxValue 9.99, and have a Group label naming the base
 * game or a DLC. Entries appear alphabetically by Name.
 */
using System.Collections.Generic;
using ModsStudio2Library.Logic;
using ModsStudio2Library.Logic.Validators;
using ModsStudio2Library.Models.Variables;

namespace ModsStudio2Library.Models.ScsMod.Data;

/// <summary>
/// Custom RoR state probabilities for ATS.
/// To spawn roadrat only in affected state set that state value to 1 and rest to 0.
/// </summary>
public class ScsAtsStateList : List<FloatVariable>
{
    /// <summary>
    /// Returns a new ScsAtsStateList filled by a collection initializer, so the 20 states are added
    /// in the order written and keep that order. Only California and Nevada are grouped as "Base
    /// game"; the other 18 share the single label "DLCs", unlike the European list, which names
    /// each DLC separately. Because every call builds new FloatVariable objects, changing Value on
    /// one returned list leaves other lists unchanged, and a later call still starts every state at
    /// 0.0. For example, with the bounds set here, 5.0 lies inside the configured range, while 10.0
    /// lies above MaxValue 9.99.
    /// </summary>
    public static ScsAtsStateList Default()
    {
        // Each entry pairs Name, a lowercase key that uses an underscore for a space as in
        // new_mexico, with Text, the display label, and gets its own NumberRangeValidator instance
        // rather than a shared one. Nothing in this initializer checks that Name values are
        // unique, and List accepts repeated entries, so a duplicated state would simply appear
        // twice. Keeping the alphabetical order by Name matches the existing layout when a state
        // is added.
        return new ScsAtsStateList
        {
            new() { Value = 0.0f, Name = "arizona", Text = "Arizona", Group = "DLCs", Validators = [new NumberRangeValidator { MinValue = 0, MaxValue = 9.99f}] },
            new() { Value = 0.0f, Name = "arkansas", Text = "Arkansas", Group = "DLCs", Validators = [new NumberRangeValidator { MinValue = 0, MaxValue = 9.99f}] },
            new() { Value = 0.0f, Name = "california", Text = "California", Group = "Base game", Validators = [new NumberRangeValidator { MinValue = 0, MaxValue = 9.99f}] },
            new() { Value = 0.0f, Name = "colorado", Text = "Colorado", Group = "DLCs", Validators = [new NumberRangeValidator { MinValue = 0, MaxValue = 9.99f}] },
            new() { Value = 0.0f, Name = "idaho", Text = "Idaho", Group = "DLCs", Validators = [new NumberRangeValidator { MinValue = 0, MaxValue = 9.99f}] },
            new() { Value = 0.0f, Name = "illinois", Text = "Illinois", Group = "DLCs", Validators = [new NumberRangeValidator { MinValue = 0, MaxValue = 9.99f}] },
            new() { Value = 0.0f, Name = "iowa", Text = "Iowa", Group = "DLCs", Validators = [new NumberRangeValidator { MinValue = 0, MaxValue = 9.99f}] },
            new() { Value = 0.0f, Name = "kansas", Text = "Kansas", Group = "DLCs", Validators = [new NumberRangeValidator { MinValue = 0, MaxValue = 9.99f}] },
            new() { Value = 0.0f, Name = "louisiana", Text = "Louisiana", Group = "DLCs", Validators = [new NumberRangeValidator { MinValue = 0, MaxValue = 9.99f}] },
            new() { Value = 0.0f, Name = "missouri", Text = "Missouri", Group = "DLCs", Validators = [new NumberRangeValidator { MinValue = 0, MaxValue = 9.99f}] },
            new() { Value = 0.0f, Name = "montana", Text = "Montana", Group = "DLCs", Validators = [new NumberRangeValidator { MinValue = 0, MaxValue = 9.99f}] },
            new() { Value = 0.0f, Name = "nebraska", Text = "Nebraska", Group = "DLCs", Validators = [new NumberRangeValidator { MinValue = 0, MaxValue = 9.99f}] },
            new() { Value = 0.0f, Name = "nevada", Text = "Nevada", Group = "Base game", Validators = [new NumberRangeValidator { MinValue = 0, MaxValue = 9.99f}] },
            new() { Value = 0.0f, Name = "new_mexico", Text = "New Mexico", Group = "DLCs", Validators = [new NumberRangeValidator { MinValue = 0, MaxValue = 9.99f}] },
            new() { Value = 0.0f, Name = "oklahoma", Text = "Oklahoma", Group = "DLCs", Validators = [new NumberRangeValidator { MinValue = 0, MaxValue = 9.99f}] },
            new() { Value = 0.0f, Name = "oregon", Text = "Oregon", Group = "DLCs", Validators = [new NumberRangeValidator { MinValue = 0, MaxValue = 9.99f}] },
            new() { Value = 0.0f, Name = "texas", Text = "Texas", Group = "DLCs", Validators = [new NumberRangeValidator { MinValue = 0, MaxValue = 9.99f}] },
            new() { Value = 0.0f, Name = "utah", Text = "Utah", Group = "DLCs", Validators = [new NumberRangeValidator { MinValue = 0, MaxValue = 9.99f}] },
            new() { Value = 0.0f, Name = "washington", Text = "Washington", Group = "DLCs", Validators = [new NumberRangeValidator { MinValue = 0, MaxValue = 9.99f}] },
            new() { Value = 0.0f, Name = "wyoming", Text = "Wyoming", Group = "DLCs", Validators = [new NumberRangeValidator { MinValue = 0, MaxValue = 9.99f}] }
        };
    }
}

/// <summary>
/// Custom RoR state probabilities for ETS2.
/// To spawn roadrat only in affected state set that state value to 1 and rest to 0.
/// </summary>
public class ScsEts2CountryList : List<FloatVariable>
{
    /// <summary>
    /// Returns a new ScsEts2CountryList of 35 countries, built the same way as the ATS list and
    /// with the same 0.0 starting value and 0 to 9.99 bounds on every entry. Twelve countries are
    /// grouped as "Base game"; the other 23 carry the name of a specific DLC, so several countries
    /// share one Group label, for example eight under "DLC West Balkans" and four under "DLC
    /// Scandinavia". As with the ATS factory, each call yields independent objects, so editing one
    /// list never alters the defaults returned later.
    /// </summary>
    public static ScsEts2CountryList Default()
    {
        // Several Name keys are shorter than their Text: czech pairs with Czechia, bosnia with
        // Bosnia and Herzegovina, macedonia with North Macedonia and uk with United Kingdom, so
        // Name and Text are not interchangeable as keys. The list is ordered by Name, which is why
        // uk comes last even though its Text begins with United. No check here prevents a repeated
        // Name.
        return new ScsEts2CountryList
        {
            new() { Value = 0.0f, Name = "albania", Text = "Albania", Group = "DLC West Balkans", Validators = [new NumberRangeValidator { MinValue = 0, MaxValue = 9.99f}] },
            new() { Value = 0.0f, Name = "austria", Text = "Austria", Group = "Base game", Validators = [new NumberRangeValidator { MinValue = 0, MaxValue = 9.99f}] },
            new() { Value = 0.0f, Name = "belgium", Text = "Belgium", Group = "Base game", Validators = [new NumberRangeValidator { MinValue = 0, MaxValue = 9.99f}] },
            new() { Value = 0.0f, Name = "bosnia", Text = "Bosnia and Herzegovina", Group = "DLC West Balkans", Validators = [new NumberRangeValidator { MinValue = 0, MaxValue = 9.99f}] },
            new() { Value = 0.0f, Name = "bulgaria", Text = "Bulgaria", Group = "DLC Road to the Black Sea", Validators = [new NumberRangeValidator { MinValue = 0, MaxValue = 9.99f}] },
            new() { Value = 0.0f, Name = "croatia", Text = "Croatia", Group = "DLC West Balkans", Validators = [new NumberRangeValidator { MinValue = 0, MaxValue = 9.99f}] },
            new() { Value = 0.0f, Name = "czech", Text = "Czechia", Group = "Base game", Validators = [new NumberRangeValidator { MinValue = 0, MaxValue = 9.99f}] },
            new() { Value = 0.0f, Name = "denmark", Text = "Denmark", Group = "DLC Scandinavia", Validators = [new NumberRangeValidator { MinValue = 0, MaxValue = 9.99f}] },
            new() { Value = 0.0f, Name = "estonia", Text = "Estonia", Group = "DLC Beyond the Baltic Sea", Validators = [new NumberRangeValidator { MinValue = 0, MaxValue = 9.99f}] },
            new() { Value = 0.0f, Name = "finland", Text = "Finland", Group = "DLC Scandinavia", Validators = [new NumberRangeValidator { MinValue = 0, MaxValue = 9.99f}] },
            new() { Value = 0.0f, Name = "france", Text = "France", Group = "Base game", Validators = [new NumberRangeValidator { MinValue = 0, MaxValue = 9.99f}] },
            new() { Value = 0.0f, Name = "germany", Text = "Germany", Group = "Base game", Validators = [new NumberRangeValidator { MinValue = 0, MaxValue = 9.99f}] },
            new() { Value = 0.0f, Name = "greece", Text = "Greece", Group = "DLC Greece", Validators = [new NumberRangeValidator { MinValue = 0, MaxValue = 9.99f}] },
            new() { Value = 0.0f, Name = "hungary", Text = "Hungary", Group = "DLC Going East!", Validators = [new NumberRangeValidator { MinValue = 0, MaxValue = 9.99f}] },
            new() { Value = 0.0f, Name = "italy", Text = "Italy", Group = "Base game", Validators = [new NumberRangeValidator { MinValue = 0, MaxValue = 9.99f}] },
            new() { Value = 0.0f, Name = "kosovo", Text = "Kosovo", Group = "DLC West Balkans", Validators = [new NumberRangeValidator { MinValue = 0, MaxValue = 9.99f}] },
            new() { Value = 0.0f, Name = "latvia", Text = "Latvia", Group = "DLC Beyond the Baltic Sea", Validators = [new NumberRangeValidator { MinValue = 0, MaxValue = 9.99f}] },
            new() { Value = 0.0f, Name = "lithuania", Text = "Lithuania", Group = "DLC Beyond the Baltic Sea", Validators = [new NumberRangeValidator { MinValue = 0, MaxValue = 9.99f}] },
            new() { Value = 0.0f, Name = "luxembourg", Text = "Luxembourg", Group = "Base game", Validators = [new NumberRangeValidator { MinValue = 0, MaxValue = 9.99f}] },
            new() { Value = 0.0f, Name = "macedonia", Text = "North Macedonia", Group = "DLC West Balkans", Validators = [new NumberRangeValidator { MinValue = 0, MaxValue = 9.99f}] },
            new() { Value = 0.0f, Name = "montenegro", Text = "Montenegro", Group = "DLC West Balkans", Validators = [new NumberRangeValidator { MinValue = 0, MaxValue = 9.99f}] },
            new() { Value = 0.0f, Name = "netherlands", Text = "Netherlands", Group = "Base game", Validators = [new NumberRangeValidator { MinValue = 0, MaxValue = 9.99f}] },
            new() { Value = 0.0f, Name = "norway", Text = "Norway", Group = "DLC Scandinavia", Validators = [new NumberRangeValidator { MinValue = 0, MaxValue = 9.99f}] },
            new() { Value = 0.0f, Name = "poland", Text = "Poland", Group = "Base game", Validators = [new NumberRangeValidator { MinValue = 0, MaxValue = 9.99f}] },
            new() { Value = 0.0f, Name = "portugal", Text = "Portugal", Group = "DLC Iberia", Validators = [new NumberRangeValidator { MinValue = 0, MaxValue = 9.99f}] },
            new() { Value = 0.0f, Name = "romania", Text = "Romania", Group = "DLC Road to the Black Sea", Validators = [new NumberRangeValidator { MinValue = 0, MaxValue = 9.99f}] },
            new() { Value = 0.0f, Name = "russia", Text = "Russia", Group = "DLC Beyond the Baltic Sea", Validators = [new NumberRangeValidator { MinValue = 0, MaxValue = 9.99f}] },
            new() { Value = 0.0f, Name = "serbia", Text = "Serbia", Group = "DLC West Balkans", Validators = [new NumberRangeValidator { MinValue = 0, MaxValue = 9.99f}] },
            new() { Value = 0.0f, Name = "slovakia", Text = "Slovakia", Group = "Base game", Validators = [new NumberRangeValidator { MinValue = 0, MaxValue = 9.99f}] },
            new() { Value = 0.0f, Name = "slovenia", Text = "Slovenia", Group = "DLC West Balkans", Validators = [new NumberRangeValidator { MinValue = 0, MaxValue = 9.99f}] },
            new() { Value = 0.0f, Name = "spain", Text = "Spain", Group = "DLC Iberia", Validators = [new NumberRangeValidator { MinValue = 0, MaxValue = 9.99f}] },
            new() { Value = 0.0f, Name = "sweden", Text = "Sweden", Group = "DLC Scandinavia", Validators = [new NumberRangeValidator { MinValue = 0, MaxValue = 9.99f}] },
            new() { Value = 0.0f, Name = "switzerland", Text = "Switzerland", Group = "Base game", Validators = [new NumberRangeValidator { MinValue = 0, MaxValue = 9.99f}] },
            new() { Value = 0.0f, Name = "turkey", Text = "Turkey", Group = "DLC Road to the Black Sea", Validators = [new NumberRangeValidator { MinValue = 0, MaxValue = 9.99f}] },
            new() { Value = 0.0f, Name = "uk", Text = "United Kingdom", Group = "Base game", Validators = [new NumberRangeValidator { MinValue = 0, MaxValue = 9.99f}] }
        };
    }
}
