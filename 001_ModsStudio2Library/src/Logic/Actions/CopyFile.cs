/*
 * Copies files or folders into the temporary mod build directory. Every destination is resolved
 * under that directory. A source that starts with a backslash is read from the build directory
 * too; any other source is read from the application directory plus the template's base folder.
 * Each pair is handled as a wildcard file copy, a folder copy or a single-file copy, and existing
 * files are always overwritten.
 */
using System.IO;
using ModsStudio2Library.Models;
using ModsStudio2Library.Utils;
using ModsStudio2Library.Utils.Extensions;

namespace ModsStudio2Library.Logic.Actions;

/// <summary>
/// One source and destination pair. Both paths may contain variable placeholders, which are
/// resolved when the copy runs.
/// </summary>
public class CopyPair
{
    public string From = null!;
    public string To = null!;
}

/// <summary>
///     Represents an action to perform a file operation.
/// </summary>
public class CopyFile : Action
{
    public List<CopyPair> Paths = null!;

    public override void Execute(Template template)
    {
        base.Execute(template);

        foreach (CopyPair path in Paths)
        {
            // For a backslash-prefixed source, the backslashes are trimmed from both ends before
            // joining, so "\out\x.txt" becomes build directory plus "out\x.txt".
            string fromPath = path.From.StartsWith('\\')
                ? FileUtils.LocalPath(template.Variables.GetString("Env.TempModBuildDirectory") +
                  template.Variables.ProcessVariables(path.From.Trim('\\')))
                : FileUtils.LocalPath(template.Variables.GetString("Env.ApplicationDirectory") + template.TemplateBaseFolder +
                  template.Variables.ProcessVariables(path.From));
            string toPath = FileUtils.LocalPath(template.Variables.GetString("Env.TempModBuildDirectory") +
                            template.Variables.ProcessVariables(path.To));
            bool sourceIsFolder = FileUtils.IsPathFolder(fromPath);
            bool destIsFolder = FileUtils.IsPathFolder(toPath);
            // A wildcard copy is chosen only when the destination is a folder. Matching files from
            // the source's directory are copied flat into it by name, without recursing into
            // subfolders.
            if (fromPath.Contains('*') & destIsFolder)
            {
                string directory = Path.GetDirectoryName(fromPath)!;
                string searchPattern = Path.GetFileName(fromPath);
                if (string.IsNullOrWhiteSpace(searchPattern))
                {
                    searchPattern = "*.*";
                }

                DirectoryInfo dir = new(directory);
                foreach (FileInfo file in dir.GetFiles(searchPattern))
                {
                    file.CopyTo(FileUtils.LocalPath(toPath + "\\" + file.Name), true);
                }
            }
            else if (sourceIsFolder & destIsFolder)
            {
                // Folder to folder copies the whole tree with overwrite.
                new DirectoryInfo(fromPath).CopyDirectory(toPath, overwrite: true);
            }
            else
            {
                // Every other combination is treated as a single file copy with overwrite.
                File.Copy(fromPath, toPath, true);
            }
        }
    }
}
