/*
 * Handler signature taking a sender object and a GearboxEventArgs payload.
 */
namespace MimeDex
{
    public delegate void GearboxEvent(object sender, GearboxEventArgs args);
}
