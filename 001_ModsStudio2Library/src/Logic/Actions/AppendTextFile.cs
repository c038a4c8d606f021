/*
 * Appends text to a file inside the temporary mod build directory, choosing one of three sources
 * in a fixed order of precedence. Non-blank TextContent is used first, then a non-empty TextLines
 * list, and only when both are absent is TextSourceFile read. The target path is the build
 * directory value followed by the processed FileName, and File.AppendText creates the file when it
 * does not exist yet.
 */
using System.Text;
using ModsStudio2Library.Models;
using ModsStudio2Library.Utils;

namespace ModsStudio2Library.Logic.Actions;

/// <summary>
///     Represents an action for appending text to a file.
/// </summary>
public class AppendTextFile : Action
{
    public string FileName = null!;
    public string? TextContent;
    public List<string>? TextLines;

    public string? TextSourceFile;

    public override void Execute(Template template)
    {
        base.Execute(template);

        using StreamWriter writer = File.AppendText(
            FileUtils.LocalPath(template.Variables.GetString("Env.TempModBuildDirectory") + template.Variables.ProcessVariables(FileName)));

        // Whitespace-only content counts as absent and falls through to the lines. Content is
        // written with Write, so no newline is added after it.
        if (!string.IsNullOrWhiteSpace(TextContent))
        {
            writer.Write(template.Variables.ProcessVariables(TextContent));
            return;
        }

        if (TextLines != null && TextLines.Count > 0)
        {
            foreach (string? line in TextLines)
            {
                writer.WriteLine(template.Variables.ProcessVariables(line));
            }

            return;
        }

        // The source file is also resolved under the build directory. If it is missing, nothing is
        // written, but the target file has already been opened and so still exists, possibly
        // empty.
        string sourceFileName = FileUtils.LocalPath(template.Variables.GetString("Env.TempModBuildDirectory") +
                                template.Variables.ProcessVariables(TextSourceFile));
        if (!File.Exists(sourceFileName)) return;
        writer.WriteLine(File.ReadAllText(sourceFileName));
    }
}
