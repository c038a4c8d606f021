/*
 * Outcome codes for a token update attempt, including lost connection.
 */
namespace ActivationLibrary.Enums;

public enum TokenUpdateResult
{
    Matching,
    Updated,
    NotFound,
    NoConnection
}
