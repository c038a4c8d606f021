/*
 * Event data carrying remaining distance and time as integer fields.
 */
using System;

namespace MimeDex
{
    public class TripEventArgs : EventArgs
    {
        public int RemainingDistance;
        public int RemainingTime;
    }
}
