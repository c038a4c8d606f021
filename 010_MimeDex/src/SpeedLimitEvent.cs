/*
 * Handler signature taking a sender object and a SpeedLimitEventArgs payload.
 */
namespace MimeDex
{
    public delegate void SpeedLimitEvent(object sender, SpeedLimitEventArgs eventArguments);
}
