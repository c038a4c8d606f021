/*
 * Rewrites each listed build-directory file by replacing text in it. A non-blank SearchForRegex is
 * used as a regular expression, so group references in the replacement work. Otherwise SearchFor
 * is replaced literally at every occurrence.
 */
using System.Text.RegularExpressions;
using ModsStudio2Library.Models;
using ModsStudio2Library.Utils;

namespace ModsStudio2Library.Logic.Actions;

public class ReplaceFileText : Action
{
    #region Public Fields

    public List<string> FilePaths;

    public ReplacePair ReplaceData;

    #endregion Public Fields

    #region Public Methods

    public override void Execute(Template template)
    {
        base.Execute(template);
        foreach (var fPath in FilePaths)
        {
            var filePath = FileUtils.LocalPath(template.Variables.GetString("Env.TempModBuildDirectory") +
                           template.Variables.ProcessVariables(fPath));
            // The replacement is taken from ReplaceWith, then from ReplaceWithLines, then from
            // ReplaceWithFile. If all three are blank it stays empty, and every match is removed.
            var replaceWith = string.Empty;
            if (!string.IsNullOrWhiteSpace(ReplaceData.ReplaceWith))
            {
                replaceWith = ReplaceData.ReplaceWith;
            }
            else if (ReplaceData.ReplaceWithLines is { Count: > 0 })
            {
                // For example, ["a","b"] gives "a\nb\n", including the trailing newline.
                replaceWith = ReplaceData.ReplaceWithLines.Aggregate("", (acc, x) => acc + x + "\n");
            }
            else if (!string.IsNullOrWhiteSpace(ReplaceData.ReplaceWithFile))
            {
                var replaceWithFile = FileUtils.LocalPath(template.Variables.GetString("Env.TempModBuildDirectory") +
                                      template.Variables.ProcessVariables(ReplaceData.ReplaceWithFile));
                if (!File.Exists(replaceWithFile))
                {
                    throw new FileNotFoundException("ReplaceWithFile not found: " + replaceWithFile);
                }

                replaceWith = File.ReadAllText(replaceWithFile);
            }

            // Substitution runs after the replacement file is read, so variables inside that file
            // are expanded as well.
            replaceWith = template.Variables.ProcessVariables(replaceWith);
            var text = File.ReadAllText(filePath);
            text = !string.IsNullOrWhiteSpace(ReplaceData.SearchForRegex)
                ? Regex.Replace(text, ReplaceData.SearchForRegex, replaceWith)
                : text.Replace(ReplaceData.SearchFor, replaceWith);
            File.WriteAllText(filePath, text);
        }
    }

    #endregion Public Methods
}
