/*
 * Activation states; Display descriptions supply readable text for the two multi-word members.
 */
using System.ComponentModel.DataAnnotations;

namespace CalneDex.Api.ModsStudio2;

public enum ActivationStatus
{
    [Display(Description = "Not found")]
    NotFound,
    [Display(Description = "In progress")]
    InProgress,
    Verified,
    Error
}
