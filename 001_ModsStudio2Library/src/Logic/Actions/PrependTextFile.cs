/*
 * Inserts new text in front of a file's current content in the build directory. Only one text
 * source is used, chosen in this order: TextContent, then TextLines, then TextSourceFile.
 * TextSourceFile is read from the build directory without variable substitution.
 */
using ModsStudio2Library.Models;
using ModsStudio2Library.Utils;

namespace ModsStudio2Library.Logic.Actions;

public class PrependTextFile : Action
{
    #region Public Fields

    public string FileName;

    public string TextContent;

    public List<string> TextLines;

    public string TextSourceFile;

    #endregion Public Fields

    #region Public Methods

    public override void Execute(Template template)
    {
        base.Execute(template);

        var fileName = FileUtils.LocalPath(template.Variables.GetString("Env.TempModBuildDirectory") +
                       template.Variables.ProcessVariables(FileName));
        var existingContent = string.Empty;
        // The old content must be read now, because File.CreateText below empties an existing
        // file.
        if (File.Exists(fileName))
        {
            existingContent = File.ReadAllText(fileName);
        }

        using var sw = File.CreateText(fileName);
        if (!string.IsNullOrWhiteSpace(TextContent))
        {
            // WriteLine ends the new text with a line break, so the old content starts on its own
            // line.
            sw.WriteLine(template.Variables.ProcessVariables(TextContent));
        }
        else if (TextLines is { Count: > 0 })
        {
            foreach (var line in TextLines)
            {
                sw.WriteLine(template.Variables.ProcessVariables(line));
            }
        }
        else
        {
            // If the source file is missing, only the old content is written back.
            var textSourcefile = FileUtils.LocalPath(template.Variables.GetString("Env.TempModBuildDirectory") +
                                 template.Variables.ProcessVariables(TextSourceFile));
            if (File.Exists(textSourcefile))
            {
                sw.WriteLine(File.ReadAllText(textSourcefile));
            }
        }

        if (!string.IsNullOrWhiteSpace(existingContent))
        {
            sw.Write(existingContent);
        }
    }

    #endregion Public Methods
}
