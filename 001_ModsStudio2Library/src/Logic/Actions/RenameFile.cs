/*
 * Renames files in the build directory. A path with '*', or one that names a folder, renames every
 * matching file directly in that folder through RenameData and ignores NewName. Any other path is
 * renamed to NewName if it is set, or through RenameData otherwise. Existing targets are
 * overwritten.
 */
using ModsStudio2Library.Models;
using ModsStudio2Library.Utils;

namespace ModsStudio2Library.Logic.Actions;

public class RenameFile : Action
{
    #region Public Properties

    public string NewName { get; set; }

    public List<string> Paths { get; set; }

    public ReplacePair RenameData { get; set; }

    #endregion Public Properties

    #region Private Methods

    /// <summary>
    /// A missing file is skipped silently. The replacement works on the full path; for example,
    /// SearchFor "_old" with an empty ReplaceWith turns ...\a_old.sii into ...\a.sii. A match
    /// inside a folder name moves the file to that other folder.
    /// </summary>
    private void DoRenameFile(string file, string newName = "")
    {
        if (!File.Exists(file))
        {
            return;
        }

        if (string.IsNullOrWhiteSpace(newName))
        {
            var fileNewName = file.Replace(RenameData.SearchFor, RenameData.ReplaceWith);
            File.Move(file, fileNewName, true);
        }
        else
        {
            var folder = Path.GetDirectoryName(file);
            File.Move(file, Path.Join(folder, newName), true);
        }
    }

    #endregion Private Methods

    #region Public Methods

    public override void Execute(Template template)
    {
        base.Execute(template);

        foreach (var path in Paths)
        {
            var renamePath = FileUtils.LocalPath(template.Variables.GetString("Env.TempModBuildDirectory") +
                             template.Variables.ProcessVariables(path));
            if (renamePath.Contains('*') || FileUtils.IsPathFolder(renamePath))
            {
                // An existing folder path is searched itself, with or without a trailing separator.
                var isFolder = Directory.Exists(renamePath);
                // For example, build\def\*.sii searches build\def with the pattern *.sii.
                var dirName = isFolder ? renamePath : Path.GetDirectoryName(renamePath);
                var searchPattern = isFolder ? "*.*" : Path.GetFileName(renamePath);
                if (string.IsNullOrWhiteSpace(searchPattern))
                {
                    searchPattern = "*.*";
                }

                var renFiles = new DirectoryInfo(dirName).GetFiles(searchPattern);
                foreach (var f in renFiles)
                {
                    DoRenameFile(f.FullName);
                }
            }
            else
            {
                if (!string.IsNullOrWhiteSpace(NewName))
                {
                    // NewName goes through variable substitution, but RenameData's strings do not.
                    DoRenameFile(renamePath, template.Variables.ProcessVariables(NewName));
                }
                else
                {
                    DoRenameFile(renamePath);
                }
            }
        }
    }

    #endregion Public Methods
}
