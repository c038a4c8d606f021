/*
 * Event data carrying the minutes left, as a whole number.
 */
using System;

namespace MimeDex
{
    public class SleepEventArgs : EventArgs
    {
        public int MinutesLeft { get; set; }
    }
}
