/*
 * Lists the UV layer choices for export, each with UI text in its Description, where None skips
 * the layer.
 */
using System.ComponentModel;

namespace ModsStudio2UVExporter
{
    /// <summary>
    /// A UV layer. Defines UV layer properties such as the description.
    /// </summary>
    public enum UVSelection
    {
        [Description("Do not export this UV map")] None,
        [Description("First UV map (Usually color but may be normal paintjob)")] First,
        [Description("Second UV map (Usually normal paintjob but may be alternate paintjob)")] Second,
        [Description("Third UV map (Usually alternate paintjob)")] Third,
        [Description("Fourth UV map")] Fourth,
        [Description("Fifth UV map")] Fifth,
        [Description("Sixth UV map")] Sixth,
        /// <summary>
        /// Last and SecondToLast are declared after Sixth, so their underlying values are 7 and 8
        /// despite counting from the end.
        /// </summary>
        [Description("Last UV map (Always(?) alternate paintjob)")] Last,
        [Description("Second to last UV map (Always(?) normal paintjob)")] SecondToLast
    }
}
