/*
 * Creates folders under the temporary mod build directory for each listed path, after placeholders
 * are resolved.
 */
using ModsStudio2Library.Models;
using System.IO;
using ModsStudio2Library.Utils;

namespace ModsStudio2Library.Logic.Actions;
/// <summary>
/// Represents an action to create a directory.
/// </summary>
public class CreateDirectory : Action
{
    public List<string> Paths = null!;

    public override void Execute(Template template)
    {
        base.Execute(template);

        foreach (string path in Paths)
        {
            // Only the directory part is created, because GetDirectoryName drops the last segment.
            // "a/b/c" creates "a/b", so a path must end with a separator to create its final
            // folder. Missing parent folders are created as well.
            Directory.CreateDirectory(Path.GetDirectoryName(FileUtils.LocalPath(template.Variables.GetString("Env.TempModBuildDirectory") + template.Variables.ProcessVariables(path)))!);
        }
    }
}
