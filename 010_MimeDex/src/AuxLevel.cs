/*
 * Three light levels; Off is first, so default(AuxLevel) is Off.
 */
namespace MimeDex
{
    public enum AuxLevel
    {
        Off,
        Dimmed,
        Full
    }
}
