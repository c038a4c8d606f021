/*
 * A build action that deletes files under the temporary mod build directory. It resolves paths the
 * same way the folder-deleting action does. A '*' entry deletes each matching file directly in the
 * parent folder, and any other entry deletes one file. Files whose path exactly matches a resolved
 * PathsToKeep entry are skipped.
 */
using ModsStudio2Library.Models;
using ModsStudio2Library.Utils;

namespace ModsStudio2Library.Logic.Actions;

public class DeleteFile : Action
{
    #region Public Fields

    public List<string> Paths;

    public List<string> PathsToKeep;

    #endregion Public Fields

    #region Public Methods

    /// <summary>
    /// Doubled backslashes in the keep path are collapsed, then both sides are trimmed and
    /// lower-cased before comparing. File.Delete does not throw when the file is already missing.
    /// </summary>
    public void DeleteFileIfNotWhitelisted(string file, Template template)
    {
        if (PathsToKeep is { Count: > 0 })
        {
            foreach (var pathToKeep in PathsToKeep)
            {
                var finalKeepPath = FileUtils.LocalPath(template.Variables
                                          .GetString("Env.TempModBuildDirectory") +
                                      template.Variables.ProcessVariables(pathToKeep));
                
                if (finalKeepPath.Replace("\\\\", "\\")
                        .ToLowerInvariant()
                        .Trim() == file.ToLowerInvariant()
                        .Trim())
                {
                    return;
                }
            }
        }
        File.Delete(file);
    }

    public override void Execute(Template template)
    {
        base.Execute(template);

        foreach (var path in Paths)
        {
            var deletePath = FileUtils.LocalPath(template.Variables.GetString("Env.TempModBuildDirectory") +
                             template.Variables.ProcessVariables(path));
            // For example, def\*.sii deletes the .sii files directly in def, but not those in its
            // subfolders. An empty pattern becomes "*.*".
            if (deletePath.Contains('*'))
            {
                var dirName = Path.GetDirectoryName(deletePath);
                var searchPattern = Path.GetFileName(deletePath);
                if (string.IsNullOrWhiteSpace(searchPattern))
                {
                    searchPattern = "*.*";
                }
                var deletePaths = new DirectoryInfo(dirName).GetFiles(searchPattern);
                foreach (var f in deletePaths)
                {
                    DeleteFileIfNotWhitelisted(f.FullName, template);
                }
            }
            else
            {
                DeleteFileIfNotWhitelisted(deletePath, template);
            }
        }
    }

    #endregion Public Methods
}
