/*
 * Handler signature taking a sender object and a WheelLiftEventArgs payload.
 */
namespace MimeDex
{
    public delegate void WheelLiftEvent(object sender, WheelLiftEventArgs wheelEventArguments);
}
