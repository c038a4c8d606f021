// Stand-in for the Stream Deck plug-in toolkit (not served): the payloads of setFeedback, named
// by the items of the touch strip layouts ($A0 full canvas, $A1 icon and value, $B1 icon and bar).
using System.Text.Json.Serialization;

namespace StreamDeckLib.Messages
{
    public class CanvasPayload
    {
        [JsonPropertyName("full-canvas")]
        public string Canvas { get; set; } = string.Empty;

        /// <summary>
        /// The image is a data URI or a path inside the plug-in folder.
        /// </summary>
        public static CanvasPayload Create(string image) => new() { Canvas = image };
    }

    public class ValuePayload
    {
        [JsonPropertyName("icon")]
        public string Icon { get; set; } = string.Empty;

        [JsonPropertyName("value")]
        public string Value { get; set; } = string.Empty;

        public static ValuePayload Create(string icon, string value) => new() { Icon = icon, Value = value };
    }

    public class IndicatorPayload
    {
        [JsonPropertyName("icon")]
        public string Icon { get; set; } = string.Empty;

        /// <summary>
        /// The bar's fill from 0 to 100.
        /// </summary>
        [JsonPropertyName("indicator")]
        public int Indicator { get; set; }

        /// <summary>
        /// The value is a fraction from 0 to 1; the bar takes it as a percentage.
        /// </summary>
        public static IndicatorPayload Create(string icon, double value) => new() { Icon = icon, Indicator = (int)Math.Round(value * 100) };
    }
}
