/*
 * Handler signature taking a sender object and a ParkingEventArgs payload.
 */
namespace MimeDex
{
    public delegate void ParkingEvent(object sender, ParkingEventArgs parkingEventArgs);
}
