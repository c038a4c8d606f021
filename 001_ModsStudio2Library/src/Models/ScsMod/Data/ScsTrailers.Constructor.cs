/*
 * Gives the partial ScsTrailers class an empty public parameterless constructor.
 */
namespace ModsStudio2Library.Models.ScsMod.Data;

public partial class ScsTrailers
{
    /// <summary>
    /// Runs no code of its own beyond any field initializers.
    /// </summary>
    public ScsTrailers()
    {
    }
}
