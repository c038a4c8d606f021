/*
 * Event data carrying speed in km/h and mph, each as an integer and a raw double.
 */
using System;

namespace MimeDex
{
    public class SpeedEventArgs : EventArgs
    {
        public int SpeedKmh;
        public double RawSpeedKmh;
        public int SpeedMph;
        public double RawSpeedMph;
    }
}
