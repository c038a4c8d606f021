/*
 * Event data carrying separate engine and electricity on states.
 */
using System;

namespace MimeDex
{
    public class EngineEventArgs : EventArgs
    {
        public bool EngineOn { get; set; }
        public bool ElectricityOn { get; set; }
    }
}
