/*
 * Carries the front and roof auxiliary light levels for an event handler.
 */
using static MimeDex.Models.ScsTelemetry;
using System;

namespace MimeDex
{
    public class AuxLightsEventArgs : EventArgs
    {
        public AuxLevel AuxFront { get; set; }
        public AuxLevel AuxRoof { get; set; }

    }
}
