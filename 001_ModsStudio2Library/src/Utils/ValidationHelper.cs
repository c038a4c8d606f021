/*
 * Each name is a const string, so every use of it is compiled in as the literal itself, and
 * another assembly that refers to it picks up a changed value only when it is rebuilt.
 */
namespace ModsStudio2Library.Utils;

/// <summary>
/// Names of template variables and groups that several build steps and conditions refer to.
/// </summary>
public static class ValidationHelper
{
    public const string VARIABLE_NAME_INTERNAL_NAME = "InternalName";
    /// <summary>
    /// The Env. prefix is the form in which the environment variables are read, unlike the plain
    /// template variable names around it.
    /// </summary>
    public const string VARIABLE_NAME_GLOBAL_INTERNAL_NAME = "Env.GlobalInternalName";
    public const string VARIABLE_NAME_TRAILER_MODEL = "TrailerModel";
    public const string VARIABLE_NAME_CHASSIS_TYPE = "ChassisType";
    public const string VARIABLE_NAME_ENABLE_MARKET = "EnableMarket";
    public const string VARIABLE_NAME_ENABLE_TRAFFIC = "EnableTraffic";
    public const string VARIABLE_NAME_ENABLE_REGION_SPAWN_RATIO = "EnableRegionSpawnRatio";
    /// <summary>
    /// Spelled as the variable is named in saved projects.
    /// </summary>
    public const string VARIABLE_NAME_ENABLE_CARGO = "EnablCargo";
    public const string VARIABLE_NAME_SPAWN_RATIO = "SpawnRatio";
    public const string VARIABLE_NAME_SHARE_SPAWN_RAITO = "ShareSpawnRatio";
    public const string VARIABLE_NAME_CARGO_MASS = "CargoMass";
    public const string VARIABLE_NAME_CARGO_TYPE = "CargoType";
    public const string VARIABLE_NAME_TRAILER_INCLUDE = "TrailerInclude";
    public const string VARIABLE_NAME_PAINTJOB_MASK = "PaintjobMask";
    public const string VARIABLE_NAME_CURTAIN_COVER = "CurtainCover";
    public const string VARIABLE_NAME_CHROME_TANK = "ChromeTank";
    public const string VARIABLE_NAME_SLAVE_TRAILER = "SlaveTrailer";
    public const string VARIABLE_NAME_SLAVE_TRAILER_MATCH = "SlaveTrailerMatch";
    public const string VARIABLE_NAME_SECOND_SLAVE_TRAILER = "SecondSlaveTrailer";
    public const string VARIABLE_NAME_SECOND_SLAVE_TRAILER_MATCH = "SecondSlaveTrailerMatch";
    public const string VARIABLE_NAME_SECOND_SLAVE_TRAILER_NAME = "SECONDSLAVETRAILERNAME";

    /// <summary>
    /// Group names are lower case and may hold spaces, unlike the variable names above.
    /// </summary>
    public const string VARIABLE_GROUP_NAME_SPAWN_RATIOS = "spawn ratios";
    public const string VARIABLE_GROUP_NAME_CARGO = "cargo";

    /// <summary>
    /// Const aliases of the predefined-values source names, so code that uses only this class can
    /// name them, and both always hold the same value.
    /// </summary>
    public const string PREDEFINED_VALUES_SOURCE_SCS_ATS_SAVED_CARGO = Models.PVS.ScsAtsUserSavedCargo;
    public const string PREDEFINED_VALUES_SOURCE_SCS_ETS2_SAVED_CARGO = Models.PVS.ScsEts2UserSavedCargo;
}
