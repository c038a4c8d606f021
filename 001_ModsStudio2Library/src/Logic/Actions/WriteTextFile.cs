/*
 * Creates or overwrites a text file under the build directory with variable-substituted content.
 * TextContent is written without a trailing newline.
 */
using ModsStudio2Library.Models;
using ModsStudio2Library.Utils;

namespace ModsStudio2Library.Logic.Actions;

public class WriteTextFile : Action
{
    #region Public Fields

    public string FileName;

    public string TextContent;

    public List<string> TextLines;

    #endregion Public Fields

    #region Public Methods

    public override void Execute(Template template)
    {
        base.Execute(template);
        using TextWriter writer = new StreamWriter(FileUtils.LocalPath(template.Variables.GetString("Env.TempModBuildDirectory") +
                                                   template.Variables.ProcessVariables(FileName)));
        if (!string.IsNullOrWhiteSpace(TextContent))
        {
            writer.Write(template.Variables.ProcessVariables(TextContent));
        }
        else
        {
            // This branch is reached only when TextContent is blank, and the file has already been
            // truncated by then. Each line is followed by a newline.
            foreach (var line in TextLines)
            {
                writer.WriteLine(template.Variables.ProcessVariables(line));
            }
        }
    }

    #endregion Public Methods
}
