/*
 * Handler signature taking a sender object and a LightsEventArguments payload.
 */
namespace MimeDex
{
    public delegate void LightsEvent(object sender, LightsEventArguments lightsEventArguments);
}
