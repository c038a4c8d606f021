/*
 * A build action that deletes folders under the temporary mod build directory. Execute resolves
 * each Paths entry against Env.TempModBuildDirectory after variable substitution. An entry
 * containing '*' is split into a parent folder and a name pattern, and each matching subfolder is
 * deleted; any other entry is deleted as a single folder. Every deletion goes through
 * DeleteDirectoryIfNotWhitelisted.
 */
using ModsStudio2Library.Models;
using ModsStudio2Library.Utils;

namespace ModsStudio2Library.Logic.Actions;

public class DeleteDirectory : Action
{
    #region Public Fields

    public List<string> Paths;

    public List<string> PathsToKeep;

    #endregion Public Fields

    #region Public Methods

    /// <summary>
    /// Each PathsToKeep entry is resolved again for every call. Doubled backslashes in the resolved
    /// path are collapsed, and it is compared to dirPath trimmed and case-insensitively. Only an
    /// exact match is spared, so keeping a folder does not protect its parent or its children.
    /// Otherwise the folder is deleted recursively.
    /// </summary>
    public void DeleteDirectoryIfNotWhitelisted(string dirPath, Template template)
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
                        .Trim() == dirPath.ToLowerInvariant()
                        .Trim())
                {
                    return;
                }
            }
        }
        Directory.Delete(dirPath, true);
    }

    public override void Execute(Template template)
    {
        base.Execute(template);
        foreach (var path in Paths)
        {
            var deletePath = FileUtils.LocalPath(template.Variables.GetString("Env.TempModBuildDirectory") +
                             template.Variables.ProcessVariables(path));
            // For example, def\*_old lists the direct subfolders of def that match *_old. An empty
            // name pattern falls back to "*", which matches every direct subfolder.
            if (deletePath.Contains('*'))
            {
                var dirName = Path.GetDirectoryName(deletePath);
                var searchPattern = Path.GetFileName(deletePath);
                if (string.IsNullOrWhiteSpace(searchPattern))
                {
                    searchPattern = "*";
                }

                var deletePaths = new DirectoryInfo(dirName).GetDirectories(searchPattern);
                foreach (var f in deletePaths)
                {
                    DeleteDirectoryIfNotWhitelisted(f.FullName, template);
                }
            }
            else
            {
                DeleteDirectoryIfNotWhitelisted(deletePath, template);
            }
        }
    }

    #endregion Public Methods
}
