/*
 * Trims models in the temporary build directory down to their first look. Each PMD and PMC path
 * has its variables filled in and is resolved under Env.TempModBuildDirectory. The file is loaded,
 * its look list is cut to one entry, the header look count is set to 1, and its material list is
 * cut to the first NoMaterials entries. The file is then saved in place. NextPmdLook treats those
 * first entries as the first look's block.
 */
using ModsStudio2Library.Files.ScsMod;
using ModsStudio2Library.Models;
using System.Collections.Generic;
using ModsStudio2Library.Utils;

namespace ModsStudio2Library.Logic.ScsMod.Actions
{
    public class CleanPmdLooks: Action
    {
        public List<string> PmdPaths;
        public List<string> PmcPaths;
        public override void Execute(Template template)
        {
            // Throws before any file is touched when no PMD path is given.
            if (PmdPaths.Count == 0) throw new BuildException("No Pmd File defined.", template, this);

            foreach (string pmdPath in PmdPaths)
            {
                string filePath = FileUtils.LocalPath(template.Variables.GetString("Env.TempModBuildDirectory") + template.Variables.ProcessVariables(pmdPath));

                Pmd pmd = new Pmd(filePath);
                // GetRange throws when the model has no looks at all.
                pmd.Looks = pmd.Looks.GetRange(0, 1);
                pmd.Header.NoLooks = 1;
                pmd.Materials.MatPaths = pmd.Materials.MatPaths.GetRange(0, (int)pmd.Header.NoMaterials);
                pmd.SaveFile(filePath);
            }

            foreach (string pmcPath in PmcPaths)
            {
                string filePath = FileUtils.LocalPath(template.Variables.GetString("Env.TempModBuildDirectory") + template.Variables.ProcessVariables(pmcPath));

                Pmc pmc = new Pmc(filePath);
                pmc.Looks = pmc.Looks.GetRange(0, 1);
                pmc.Materials = pmc.Materials.GetRange(0, (int)pmc.Header.NoMaterials);
                pmc.Header.NoLooks = 1;
                pmc.SaveFile(filePath);
            }
        }
    }
}
