/*
 * Default() merges the ATS state list and then the ETS2 country list into one new list. ATS
 * entries come first, and nothing is removed as a duplicate.
 */
using ModsStudio2Library.Models.Variables;
using System.Collections.Generic;

namespace ModsStudio2Library.Models.ScsMod.Data
{
    public class ScsRegionList : List<FloatVariable>
    {
        public static ScsRegionList Default()
        {
            ScsRegionList list = new ScsRegionList();

            list.AddRange(ScsAtsStateList.Default()); 
            list.AddRange(ScsEts2CountryList.Default());

            return list;
        }
    }
}
