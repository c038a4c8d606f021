/*
 * Runs one of two action lists, depending on whether every listed path exists as a file or a
 * folder. Here a path that starts with a backslash is resolved against the application directory
 * plus the template's base folder, after its backslashes are trimmed. Any other path is resolved
 * against the build directory.
 */
using ModsStudio2Library.Models;
using ModsStudio2Library.Utils;

namespace ModsStudio2Library.Logic.Actions;

public class PathExistConditionalAction : Action
{
    #region Public Fields

    public List<Action> FalseBuildActions;

    public List<string> Paths;

    public List<Action> TrueBuildActions;

    #endregion Public Fields

    #region Public Methods

    public override void Execute(Template template)
    {
        base.Execute(template);
        // An empty Paths list runs neither branch.
        if (!Paths.Any())
        {
            return;
        }

        // All stops at the first path that does not exist.
        var allPathsExist = Paths.Select(p =>
            {
                return p.StartsWith('\\')
                    ? FileUtils.LocalPath(template.Variables.GetString("Env.ApplicationDirectory") +
                      template.TemplateBaseFolder +
                      template.Variables.ProcessVariables(p.Trim('\\')))
                    : FileUtils.LocalPath(template.Variables.GetString("Env.TempModBuildDirectory") +
                      template.Variables.ProcessVariables(p));
            })
            .All(p => File.Exists(p) || Directory.Exists(p));

        if (allPathsExist)
        {
            // A null action list is skipped, so either branch may be left unset.
            TrueBuildActions?.ForEach(a => { a.Execute(template); });
        }
        else
        {
            FalseBuildActions?.ForEach(a => { a.Execute(template); });
        }
    }

    #endregion Public Methods
}
