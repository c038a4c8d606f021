namespace ActivationLibrary.Enums;

/// <summary>
/// Indicates the source from which a license was loaded.
/// Used for migrating license storage from file/registry to the new encrypted token format.
/// </summary>
public enum LicenseSource
{
    /// <summary>
    /// License was loaded from the encrypted token file.
    /// </summary>
    TokenStorage,

    /// <summary>
    /// License was loaded from the legacy license key file.
    /// </summary>
    LegacyFile,

    /// <summary>
    /// License was loaded from the legacy Windows Registry.
    /// </summary>
    LegacyRegistry,

    /// <summary>
    /// No license was found.
    /// </summary>
    None
}
