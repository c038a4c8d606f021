/*
 * Default() builds a new list of 18 lowercase category identifier strings in a fixed order, ending
 * with "other". Nothing is shared between calls.
 */
using System;
using System.Collections.Generic;

namespace ModsStudio2Library.Models.ScsMod.Data
{
    public class ScsModCategoriesList : List<String>
    {
        public static ScsModCategoriesList Default()
        {
            return new ScsModCategoriesList()
            {
                "truck","trailer","interior","tuning_parts","ai_traffic","sound","paint_job","cargo_pack","map","ui","weather_setup","physics","graphics","models","movers","walkers","prefabs","other"
            };
        }
    }

}
