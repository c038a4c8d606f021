/*
 * Shifter kinds; Unknown is first, so default(ShifterType) is Unknown.
 */
namespace MimeDex
{
    public enum ShifterType
    {
        Unknown,
        Arcade,
        Automatic,
        Manual,
        HShifter
    }
}
