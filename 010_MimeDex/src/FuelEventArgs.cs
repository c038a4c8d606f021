using System;

namespace MimeDex
{
    /// <summary>
    /// Event data for fuel level as percent and liters, range, consumption and a low-fuel warning
    /// flag.
    /// </summary>
    public class FuelEventArgs : EventArgs
    {
        public int FuelPercent { get; set; }
        public int FuelLiters { get; set; }
        public int Range { get; set; }
        public double FuelConsumption { get; set; }
        public bool Warning { get; set; }
    }
}
