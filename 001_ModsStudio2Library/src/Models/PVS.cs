/*
 * Holds four string constants, each equal to its own name prefixed with "PVS.", for company and
 * user-saved-cargo entries under two game prefixes.
 */
namespace ModsStudio2Library.Models
{
    public class PVS
    {
        public const string ScsAtsCompanies = "PVS.ScsAtsCompanies";

        public const string ScsAtsUserSavedCargo = "PVS.ScsAtsUserSavedCargo";

        public const string ScsEts2Companies = "PVS.ScsEts2Companies";

        public const string ScsEts2UserSavedCargo = "PVS.ScsEts2UserSavedCargo";
    }
}
