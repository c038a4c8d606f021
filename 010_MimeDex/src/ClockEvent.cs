/*
 * Handler signature taking a sender object and a ClockEventArgs payload.
 */
namespace MimeDex
{
    public delegate void ClockEvent(object sender, ClockEventArgs clockEventArguments);
}
