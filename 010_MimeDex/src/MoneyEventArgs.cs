/*
 * Event data for a money amount together with its game event and offence.
 */
using static MimeDex.Models.ScsTelemetry;
using System;

namespace MimeDex
{
    public class MoneyEventArgs : EventArgs
    {
        public int Amount { get; set; }
        public GameEvent Event { get; set; }
        public Offence Offence { get; set; }
    }
}
