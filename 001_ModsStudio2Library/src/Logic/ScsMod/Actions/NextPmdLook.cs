/*
 * Adds one more look to each listed PMD and PMC model and keeps the look number in the template
 * variable named by LookIndexName. The first call without that variable creates it at 1. It then
 * counts upward while a skin file for the current index exists in the build directory. Later calls
 * just add one. For each PMD, the new look's material block is built from the first NoMaterials
 * entries. Materials containing the first look's skin path get a rewritten, hash-named copy, and
 * other materials are reused as they are. Models that already have enough looks are left
 * unchanged.
 */
using ModsStudio2Library.Files.ScsMod;
using ModsStudio2Library.Models;
using ModsStudio2Library.Models.Variables;
using System.Collections.Generic;
using System.IO;
using ModsStudio2Library.Utils;

namespace ModsStudio2Library.Logic.ScsMod.Actions
{
    public class NextPmdLook : Action
    {
        public List<string> PmdPaths;
        public List<string> PmcPaths;

        public string SkinPath;
        public string LookIndexName = "LOOK";

        public override void Execute(Template template)
        {
            // Throws before any work when no PMD path is given; PmcPaths may be empty.
            if (PmdPaths.Count == 0) throw new BuildException("No Pmd File defined.", template, this);

            int lookIndex = 1;

            //Calculate current look value
            IntegerVariable lookIndexVariable = template.Variables.FindVariable(LookIndexName) as IntegerVariable;
            if (lookIndexVariable != null)
            {
                // Subsequent calls trust the stored value without checking files; for example,
                // LOOK 2 becomes 3.
                lookIndex = lookIndexVariable.Value + 1;
                template.Variables.SetValue(LookIndexName, lookIndex);
            }
            else
            {
                template.Variables.Add(new IntegerVariable { Name = LookIndexName, Value = lookIndex });

                // The index substituted into SkinPath is tested until no file matches. With skins
                // present for 1 and 2, the loop stops at 3.
                while (File.Exists(FileUtils.LocalPath(template.Variables.GetString("Env.TempModBuildDirectory") + template.Variables.ProcessVariables(SkinPath))))
                {
                    lookIndex++;
                    //Update look index
                    template.Variables.SetValue(LookIndexName, lookIndex);
                }
            }

            string materialsPath = template.Variables.GetString("Env.TempModBuildDirectory");

            //Create first look info
            VariableList firstLookVariables = template.Variables.Duplicate();
            firstLookVariables.SetValue(LookIndexName, 1);

            string firstLookMaterialPath = firstLookVariables.ProcessVariables(SkinPath);
            string materialPath = template.Variables.ProcessVariables(SkinPath);

            foreach (string pmdPath in PmdPaths)
            {
                string filePath = FileUtils.LocalPath(template.Variables.GetString("Env.TempModBuildDirectory") + template.Variables.ProcessVariables(pmdPath));

                Pmd pmd = new Pmd(filePath);

                // With NoLooks 2, index 3 adds a look, while index 2 or less leaves the file
                // untouched.
                if (lookIndex > pmd.Header.NoLooks)
                {
                    // The look name is the index padded to two digits, so 3 becomes "03".
                    pmd.AddLook(string.Format("{0:D2}", lookIndex));

                    // The first NoMaterials entries are the first look's block. The entries
                    // appended below form the new look's block in the same order.
                    foreach (string materialPathToCheck in pmd.Materials.MatPaths.GetRange(0, (int)pmd.Header.NoMaterials))
                    {
                        // Unlike ModifyPmdMaterials, the material text is read from the build
                        // directory here.
                        string content = File.ReadAllText(FileUtils.LocalPath(materialsPath + materialPathToCheck));

                        if (content.IndexOf(firstLookMaterialPath) >= 0)
                        {
                            content = content.Replace(firstLookMaterialPath, materialPath);

                            string hash = Mat.CalculateFilenameHash(content);
                            string newMatPath = FileUtils.LocalPath(materialsPath + "automat\\" + hash.Substring(0, 2) + "\\");

                            // Identical rewritten content hashes to an existing file and reuses
                            // it.
                            if (!File.Exists(newMatPath + hash + ".mat"))
                            {
                                Directory.CreateDirectory(newMatPath);
                                File.WriteAllText(newMatPath + hash + ".mat", content);
                            }

                            pmd.Materials.MatPaths.Add("/automat/" + hash.Substring(0, 2) + "/" + hash + ".mat");
                        }
                        else
                        {
                            pmd.Materials.MatPaths.Add(materialPathToCheck);
                        }
                    }

                    pmd.SaveFile(filePath);
                }
            }

            foreach (string pmcPath in PmcPaths)
            {
                string filePath = FileUtils.LocalPath(template.Variables.GetString("Env.TempModBuildDirectory") + template.Variables.ProcessVariables(pmcPath));

                Pmc pmc = new Pmc(filePath);

                // PMC models only gain the look entry and have no materials to rewrite.
                if (lookIndex > pmc.Header.NoLooks)
                {
                    pmc.AddLook(string.Format("{0:D2}", lookIndex));

                    pmc.SaveFile(filePath);
                }
            }
        }
    }
}
