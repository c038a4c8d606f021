/*
 * Handler signature taking a sender object and a BeaconEventArgs payload.
 */
namespace MimeDex
{
    public delegate void BeaconEvent(object sender, BeaconEventArgs beaconEventArguments);
}
