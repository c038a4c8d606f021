/*
 * Handler signature taking a sender object and an OdometerEventArgs payload.
 */
namespace MimeDex
{
    public delegate void OdometerEvent(object sender, OdometerEventArgs eventArguments);
}
