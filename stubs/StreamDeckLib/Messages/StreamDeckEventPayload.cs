// Stand-in for the Stream Deck plug-in toolkit (not served): an event the Stream Deck app sends,
// with the names of its JSON fields.
using System.Text.Json.Nodes;

namespace StreamDeckLib.Messages
{
    public class StreamDeckEventPayload
    {
        public string? action { get; set; }
        public string? context { get; set; }
        public string? device { get; set; }
        public string @event { get; set; } = string.Empty;
        public Payload? payload { get; set; }

        public class Payload
        {
            /// <summary>
            /// "Keypad" for a key, "Encoder" for a dial.
            /// </summary>
            public string? controller { get; set; }
            public Coordinates? coordinates { get; set; }
            public bool hold { get; set; }
            public bool isInMultiAction { get; set; }
            public bool pressed { get; set; }
            public JsonObject? settings { get; set; }
            public int state { get; set; }
            public int[]? tapPos { get; set; }
            /// <summary>
            /// Dial steps of a dialRotate: positive turns right, negative turns left.
            /// </summary>
            public int ticks { get; set; }
        }

        public class Coordinates
        {
            public int column { get; set; }
            public int row { get; set; }
        }
    }
}
