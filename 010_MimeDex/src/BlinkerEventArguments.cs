/*
 * Event data holding the on state of each blinker, left and right.
 */
using System;

namespace MimeDex
{
    public class BlinkerEventArguments : EventArgs
    {
        public bool BlinkerLeftOn { get; set; }
        public bool BlinkerRightOn { get; set; }
    }
}
