/*
 * A build action that unzips archives into the temporary mod build directory. For each
 * Source/Target pair, the source is first tried as given after variable substitution. If no file
 * exists there, it is tried again relative to Env.ApplicationDirectory plus the template's base
 * folder.
 */
using System.IO.Compression;
using ModsStudio2Library.Models;
using ModsStudio2Library.Utils;

namespace ModsStudio2Library.Logic.Actions;

public class ExtractArchive : Action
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
            var extractPath = FileUtils.LocalPath(template.Variables.ProcessVariables(path.Source));
            if (!File.Exists(extractPath))
            {
                extractPath = FileUtils.LocalPath(template.Variables.GetString("Env.ApplicationDirectory") + template.TemplateBaseFolder +
                              extractPath);
            }

            var targetPath = FileUtils.LocalPath(template.Variables.GetString("Env.TempModBuildDirectory") +
                             template.Variables.ProcessVariables(path.Target));
            // The third argument overwrites files that already exist in the target folder.
            ZipFile.ExtractToDirectory(extractPath, targetPath, true);
        }
    }

    #endregion Public Methods
}
