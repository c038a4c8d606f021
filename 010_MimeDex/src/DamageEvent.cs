/*
 * Handler signature taking a sender object and a DamageEventArguments payload.
 */
namespace MimeDex
{
    public delegate void DamageEvent(object sender, DamageEventArguments eventArguments);
}
