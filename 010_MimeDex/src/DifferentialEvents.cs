/*
 * Handler signature taking a sender object and a DifferentialEventArgs payload.
 */
namespace MimeDex
{
    public delegate void DifferentialEvent(object sender, DifferentialEventArgs args);
}
