/*
 * Event data carrying the in-game time as a Time value.
 */
using static MimeDex.Models.ScsTelemetry;
using System;

namespace MimeDex
{
    public class ClockEventArgs : EventArgs
    {
        public Time GameTime { get; set; }
    }
}
