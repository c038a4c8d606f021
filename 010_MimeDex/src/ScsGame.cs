/*
 * Game identifiers; Unknown is first, so default(ScsGame) is Unknown.
 */
namespace MimeDex
{
    public enum ScsGame
    {
        Unknown,
        Ets2,
        Ats
    }
}
