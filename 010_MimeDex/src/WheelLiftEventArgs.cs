/*
 * Event data carrying separate lifted-axle states for trailer and truck.
 */
using System;

namespace MimeDex
{
    public class WheelLiftEventArgs : EventArgs
    {
        public bool TrailerAxleLifted { get; set; }
        public bool TruckAxleLifted { get; set; }
    }
}
