/*
 * Event data carrying whether the parking brake is on.
 */
using System;

namespace MimeDex
{
    public class ParkingEventArgs : EventArgs
    {
        public bool ParkingBrakeOn { get; set; }
    }
}
