namespace ActivationLibrary.Enums;

/// <summary>
/// Defines a license tier value. Stored as a list of values within an UserEntity.
/// </summary>
public enum LicenseTier 
{
    /// <summary>
    /// Stored as numbers in LicenseTierValues, so renumbering a member breaks existing rows.
    /// </summary>
    Free = 1,
    PatreonTest = 2,
    Trucker = 10,
    Farmer = 11,
    Roadie = 50,
    Developer = 100,
    Admin = 200
}
