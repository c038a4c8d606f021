/*
 * Handler signature pairing a sender object with a GameEventArgs payload.
 */
namespace MimeDex
{
    public delegate void GameStateEvent(object sender, GameEventArgs args);
}
