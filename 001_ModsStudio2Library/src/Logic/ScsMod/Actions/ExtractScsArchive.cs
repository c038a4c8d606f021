/*
 * Unpacks each archive in Paths into the temporary build directory. The source is tried as given,
 * after variable substitution, and then under the application directory and template base folder.
 * The target is always resolved under Env.TempModBuildDirectory.
 */
using ModsStudio2Library.Files.ScsMod;
using ModsStudio2Library.Models;
using System.Collections.Generic;
using System.IO;
using ModsStudio2Library.Utils;

namespace ModsStudio2Library.Logic.ScsMod.Actions
{
    public class ExtractScsArchive : Action
    {
        public List<STPair> Paths;
        public override void Execute(Template template)
        {
            base.Execute(template);

            foreach (STPair pair in Paths)
            {
                string sourcePath = FileUtils.LocalPath(template.Variables.ProcessVariables(pair.Source));
                if (!File.Exists(sourcePath))
                {
                    // This fallback path goes to ExtractToFolder without a second existence check.
                    sourcePath = FileUtils.LocalPath(template.Variables.GetString("Env.ApplicationDirectory") + template.TemplateBaseFolder + sourcePath);
                }

                string destinationPath = FileUtils.LocalPath(template.Variables.GetString("Env.TempModBuildDirectory") + template.Variables.ProcessVariables(pair.Target));

                Scs.ExtractToFolder(sourcePath, destinationPath);
            }
        }
    }
}
