/*
 * Handler signature taking a sender object and a SpeedEventArgs payload.
 */
namespace MimeDex
{
    public delegate void SpeedEvent(object sender, SpeedEventArgs eventArguments);
}
