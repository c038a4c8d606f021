/*
 * Handler signature taking a sender object and a MoneyEventArgs payload.
 */
namespace MimeDex
{
    public delegate void MoneyEvent(object sender, MoneyEventArgs MoneyEventArguments);
}
