/*
 * A build action that adds files or folders to zip archives in the build directory. A Source
 * starting with a backslash is taken relative to Env.TempModBuildDirectory, with its backslashes
 * trimmed. Any other source is taken relative to Env.ApplicationDirectory plus the template's base
 * folder. Target is always under the build directory.
 */
using System.IO.Compression;
using ModsStudio2Library.Models;
using ModsStudio2Library.Utils;

namespace ModsStudio2Library.Logic.Actions;

public class PackArchive : Action
{
    #region Public Fields

    public List<STPair> Paths;

    #endregion Public Fields

    #region Public Methods

    public override void Execute(Template template)
    {
        base.Execute(template);
        foreach (var path in Paths)
        {
            string sourcePath;
            if (path.Source.StartsWith('\\'))
            {
                sourcePath = FileUtils.LocalPath(template.Variables.GetString("Env.TempModBuildDirectory") +
                             template.Variables.ProcessVariables(path.Source.Trim('\\')));
            }
            else
            {
                sourcePath = FileUtils.LocalPath(template.Variables.GetString("Env.ApplicationDirectory") + template.TemplateBaseFolder +
                             template.Variables.ProcessVariables(path.Source));
            }

            var targetPath = FileUtils.LocalPath(template.Variables.GetString("Env.TempModBuildDirectory") +
                             template.Variables.ProcessVariables(path.Target));
            // The folder check is made before the wildcard check, but a '*' in the path takes
            // precedence over it.
            var isPathAFolder = FileUtils.IsPathFolder(sourcePath);
            // Each matching file directly in the parent folder becomes an entry at the archive
            // root, named by its file name. Update mode creates the archive if it is missing and
            // adds to it if it exists.
            if (sourcePath.Contains('*'))
            {
                var dirName = Path.GetDirectoryName(sourcePath);
                var searchPattern = Path.GetFileName(sourcePath);
                if (string.IsNullOrWhiteSpace(searchPattern))
                {
                    searchPattern = "*.*";
                }

                var filesToZip = new DirectoryInfo(dirName).GetFiles(searchPattern);
                using var arch = ZipFile.Open(targetPath, ZipArchiveMode.Update);
                foreach (var f in filesToZip)
                {
                    arch.CreateEntryFromFile(f.FullName, f.Name);
                }
            }
            else if (isPathAFolder)
            {
                // CreateFromDirectory writes a new archive and throws if the target file already
                // exists.
                ZipFile.CreateFromDirectory(sourcePath, targetPath);
            }
            else
            {
                // A single file is added at the archive root under its own name.
                using var arch = ZipFile.Open(targetPath, ZipArchiveMode.Update);
                arch.CreateEntryFromFile(sourcePath, Path.GetFileName(sourcePath));
            }
        }
    }

    #endregion Public Methods
}
