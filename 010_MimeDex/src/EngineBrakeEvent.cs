/*
 * Handler signature taking a sender object and an EngineBrakeEventArgs payload.
 */
namespace MimeDex
{
    public delegate void EngineBrakeEvent(object sender, EngineBrakeEventArgs engineBrakeEventArgs);
}
