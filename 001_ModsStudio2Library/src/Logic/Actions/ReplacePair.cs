/*
 * Holds the search and replacement settings used by the text-replacement and file-renaming
 * actions; each action reads only the fields it needs.
 */
namespace ModsStudio2Library.Logic.Actions;

public class ReplacePair
{
    public string ReplaceWith;

    public List<string> ReplaceWithLines;

    public string ReplaceWithFile;

    public string SearchFor;

    public string SearchForRegex;
}
