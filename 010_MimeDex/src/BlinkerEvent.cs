/*
 * Handler signature taking a sender object and a BlinkerEventArguments payload.
 */
namespace MimeDex
{
    public delegate void BlinkerEvent(object sender, BlinkerEventArguments blinkerEventArguments);
}
