/*
 * Holds the on states of the low beam, high beam and parking lights.
 */
namespace MimeDex
{
    public class LightsEventArguments
    {
        public bool BeamLowOn { get; set; }
        public bool BeamHighOn { get; set; }
        public bool ParkingLightsOn { get; set; }
    }
}
