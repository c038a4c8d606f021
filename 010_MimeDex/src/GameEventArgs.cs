using System;

namespace MimeDex
{
    /// <summary>
    /// Event data carrying a single ScsGame value for event handlers.
    /// </summary>
    public class GameEventArgs : EventArgs
    {
        public ScsGame Game { get; set; }
    }
}
