/*
 * Event data carrying the wipers state as an integer.
 */
using System;

namespace MimeDex
{
    public class WipersEventArgs : EventArgs
    {
        public int WipersState { get; set; }
    }
}
