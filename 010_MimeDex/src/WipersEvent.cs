/*
 * Handler signature taking a sender object and a WipersEventArgs payload.
 */
namespace MimeDex
{
    public delegate void WipersEvent(object sender, WipersEventArgs wipersEventArguments);
}
