/*
 * Handler signature taking a sender object and a CruiseControlEventArguments payload.
 */
namespace MimeDex
{
    public delegate void CruiseControlEvent(object sender, CruiseControlEventArguments CruiseControlEventArguments);
}
