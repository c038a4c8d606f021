/*
 * Event data carrying the speed limit in km/h and mph.
 */
using System;

namespace MimeDex
{
    public class SpeedLimitEventArgs : EventArgs
    {
        public int SpeedLimitKmh;
        public int SpeedLimitMph;
    }
}
