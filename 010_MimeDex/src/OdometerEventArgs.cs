/*
 * Event data carrying an odometer reading in kilometers as a public field.
 */
using System;

namespace MimeDex
{
    public class OdometerEventArgs : EventArgs
    {
        public float OdometerKm;
    }
}
