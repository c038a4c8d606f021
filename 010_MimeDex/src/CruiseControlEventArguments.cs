/*
 * Holds the cruise control on state and its set speed in kph and mph.
 */
namespace MimeDex
{
    public class CruiseControlEventArguments
    {
        public bool On { get; set; }
        public int SpeedKph { get; set; }
        public int SpeedMph { get; set; }
    }
}
