/*
 * Lists the two ways a dial rotation can be simulated; RetarderAction uses SimpleClick.
 */
namespace VelmeTec.Actions.Dial
{
    public enum DialRotateSimulationMode
    {
        KeyHold,
        SimpleClick
    }
}
