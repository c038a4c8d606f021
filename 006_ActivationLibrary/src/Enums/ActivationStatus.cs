namespace ActivationLibrary.Enums;

/// <summary>
/// Defines the status of an activation process.
/// </summary>
public enum ActivationStatus
{
    /// <summary>Activation not yet started.</summary>
    NotStarted = 0,

    /// <summary>An error occurred during activation.</summary>
    Error = 1,

    /// <summary>Activation is currently in progress.</summary>
    InProgress = 10,

    /// <summary>Activation process was successfully completed.</summary>
    Completed = 50
}
