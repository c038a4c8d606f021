/*
 * Event data carrying the retarder level and its number of steps.
 */
using System;

namespace MimeDex
{
    public class RetarderEventArgs : EventArgs
    {
        public int RetarderLevel { get; set; }
        public int RetarderStepCount { get; set; }
    }
}
