/*
 * Six game event kinds; Fine is first, so it is the default value.
 */
namespace MimeDex
{
    public enum GameEvent
    {
        Fine,
        Train,
        Ferry,
        Tollgate,
        RefuelPayed,
        JobDelivered
    }
}
