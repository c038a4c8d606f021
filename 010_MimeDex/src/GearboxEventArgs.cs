using System;

namespace MimeDex
{
    /// <summary>
    /// Event data carrying a gear number as an integer.
    /// </summary>
    public class GearboxEventArgs : EventArgs
    {
        public int Gear { get; set; }
    }
}
