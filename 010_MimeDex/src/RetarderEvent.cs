/*
 * Handler signature taking a sender object and a RetarderEventArgs payload.
 */
namespace MimeDex
{
    public delegate void RetarderEvent(object sender, RetarderEventArgs eventArguments);
}
