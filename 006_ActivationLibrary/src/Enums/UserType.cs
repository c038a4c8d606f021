namespace ActivationLibrary.Enums;

/// <summary>
/// Defines the type of license account.
/// </summary>
public enum UserType
{
    /// <summary>A user sponsoring the project via Patreon.</summary>
    Patron = 1,
    /// <summary>A custom license type, often held by invited developers.</summary>
    Custom = 50,
    /// <summary>Internal developer for the project.</summary>
    Developer = 100
}
