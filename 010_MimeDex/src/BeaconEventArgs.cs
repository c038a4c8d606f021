/*
 * Event data carrying whether the beacon is switched on.
 */
using System;

namespace MimeDex
{
    public class BeaconEventArgs : EventArgs
    {
        public bool BeaconOn { get; set; }
    }
}
