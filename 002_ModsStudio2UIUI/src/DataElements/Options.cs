/*
 * Holds an author name and a description as settable strings.
 */
namespace ModsStudio2UI.UI.DataElements
{
    class Options
    {
        public string Author { get; set; }

        public string Description { get; set; }
    }
}
