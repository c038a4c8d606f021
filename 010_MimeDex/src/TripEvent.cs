/*
 * Handler signature taking a sender object and a TripEventArgs payload.
 */
using MimeDex;

namespace MimeDex
{
    public delegate void TripEvent(object sender, TripEventArgs eventArguments);
}
