/*
 * Expands template variables in place in each listed file under the build directory, reading the
 * whole file and writing it back.
 */
using ModsStudio2Library.Models;
using ModsStudio2Library.Utils;

namespace ModsStudio2Library.Logic.Actions;

public class UpdateTextVariables : Action
{
    #region Public Fields

    public List<string> Paths;

    #endregion Public Fields

    #region Public Methods

    public override void Execute(Template template)
    {
        base.Execute(template);
        foreach (var path in Paths)
        {
            var textFile = FileUtils.LocalPath(template.Variables.GetString("Env.TempModBuildDirectory") +
                           template.Variables.ProcessVariables(path));
            var fileContents = File.ReadAllText(textFile);
            fileContents = template.Variables.ProcessVariables(fileContents);
            File.WriteAllText(textFile, fileContents);
        }
    }

    #endregion Public Methods
}
