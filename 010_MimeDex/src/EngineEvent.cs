/*
 * Handler signature taking a sender object and an EngineEventArgs payload.
 */
namespace MimeDex
{
    public delegate void EngineEvent(object sender, EngineEventArgs args);
}
