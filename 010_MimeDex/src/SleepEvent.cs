/*
 * Handler signature taking a sender object and a SleepEventArgs payload.
 */
namespace MimeDex
{
    public delegate void SleepEvent(object sender, SleepEventArgs eventArguments);
}
