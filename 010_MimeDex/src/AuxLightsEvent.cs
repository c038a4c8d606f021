/*
 * Handler signature taking a sender object and an AuxLightsEventArgs payload.
 */
namespace MimeDex
{
    public delegate void AuxLightsEvent(object sender, AuxLightsEventArgs auxLightsEventArguments);
}
