/*
 * Event data carrying whether the engine brake is on.
 */
using System;

namespace MimeDex
{
    public class EngineBrakeEventArgs : EventArgs
    {
        public bool EngineBrakeOn { get; set; }
    }
}
