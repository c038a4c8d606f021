/*
 * Handler signature taking a sender object and a FuelEventArgs payload.
 */
namespace MimeDex
{
    public delegate void FuelEvent(object sender, FuelEventArgs fuelEventArguments);
}
