/*
 * Event data carrying whether the differential lock is engaged.
 */
using System;

namespace MimeDex
{
    public class DifferentialEventArgs : EventArgs
    {
        public bool DifferentialLockOn { get; set; }
    }
}
