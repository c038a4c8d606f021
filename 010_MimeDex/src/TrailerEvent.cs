/*
 * Handler signature taking a sender object and a TrailerEventArgs payload.
 */
namespace MimeDex
{
    public delegate void TrailerEvent(object sender, TrailerEventArgs args);
}
