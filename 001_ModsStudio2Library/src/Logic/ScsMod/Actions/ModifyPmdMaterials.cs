/*
 * Points PMD models in the build directory at rewritten copies of their materials. Execute merges
 * FilePath into FilePaths, then expands wildcard or folder entries into matching files. Each file
 * goes to ProcessPmdFile. For each material reference, that method reads the material text from
 * the template folder and applies the replace pairs in order. It writes the result under automat
 * in the build directory, named by a hash of the content. The reference is then swapped for the
 * new path, so identical rewritten content shares one file.
 */
using ModsStudio2Library.Files.ScsMod;
using ModsStudio2Library.Logic.Actions;
using ModsStudio2Library.Models;
using ModsStudio2Library.Utils;
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.RegularExpressions;

namespace ModsStudio2Library.Logic.ScsMod.Actions
{
    public class ModifyPmdMaterials : Action
    {
        public string FilePath;
        /// <summary>
        /// Execute adds FilePath into this list, so both fields end up processed together.
        /// </summary>
        public List<string> FilePaths;

        public string MaterialsPath;
        public ReplacePair ReplaceData;
        /// <summary>
        /// Takes precedence over ReplaceData whenever it holds at least one pair.
        /// </summary>
        public List<ReplacePair> MultiReplaceData;

        /// <summary>
        /// When set, each original unpacked material in the build directory is deleted once its
        /// reference has changed.
        /// </summary>
        public bool DeleteProcessedMatFiles;

        private void ProcessPmdFile(Template template, string filePath)
        {
            string baseFolder = template.Variables.GetString("Env.ApplicationDirectory") + template.TemplateBaseFolder;
            string relativeMaterialPath = template.Variables.ProcessVariables(MaterialsPath);
            string materialsPath = template.Variables.GetString("Env.TempModBuildDirectory");

            Pmd pmd = new Pmd(filePath);
            List<string> newMaterialsPaths = new List<string>();

            if (MultiReplaceData == null || MultiReplaceData.Count == 0)
            {
                // The list is stored in the field, so later files and later Execute calls on this
                // instance reuse it.
                MultiReplaceData = new List<ReplacePair> { ReplaceData };
            }

            foreach (string materialPath in pmd.Materials.MatPaths)
            {
                // Source materials come from the template folder plus MaterialsPath, not from the
                // build directory.
                string content = File.ReadAllText(FileUtils.LocalPath(baseFolder + relativeMaterialPath + materialPath));
                foreach (ReplacePair pair in MultiReplaceData)
                {
                    //Process variables
                    string replaceWith = template.Variables.ProcessVariables(pair.ReplaceWith);
                    // A non-blank SearchForRegex selects regex mode, where '$' in the substituted
                    // ReplaceWith is read as a group reference. Otherwise a plain replacement of
                    // SearchFor is done.
                    content = string.IsNullOrWhiteSpace(pair.SearchForRegex) ? content.Replace(pair.SearchFor, replaceWith) : Regex.Replace(content, pair.SearchForRegex, replaceWith);
                }

                string hash = Mat.CalculateFilenameHash(content);
                // The first two hash characters form the subfolder, so a hash starting "ab" lands
                // in automat\ab\.
                string newMatPath = FileUtils.LocalPath(materialsPath + "automat\\" + hash.Substring(0, 2) + "\\");

                // An existing file with the same hash already holds identical content, so it is
                // not rewritten.
                if (!File.Exists(newMatPath + hash + ".mat"))
                {
                    Directory.CreateDirectory(newMatPath);
                    File.WriteAllText(newMatPath + hash + ".mat", content);
                }

                // Models store rooted, forward-slash paths, so the reference uses that form rather
                // than the local path.
                string scsPath = "/automat/" + hash.Substring(0, 2) + "/" + hash + ".mat";
                newMaterialsPaths.Add(scsPath);

                // Skipped when the rewrite produced the same path, which would otherwise delete
                // the file just referenced.
                if (DeleteProcessedMatFiles && scsPath != materialPath)
                {
                    string unpackedFilePath = materialsPath + materialPath.TrimStart('/').Replace('/', Path.DirectorySeparatorChar);
                    if (File.Exists(unpackedFilePath))
                    {
                        File.Delete(unpackedFilePath);
                        // Clean up empty folder created by unpacking
                        string? directoryPath = Path.GetDirectoryName(unpackedFilePath);
                        // Only the immediate parent folder is removed, and only when it is now
                        // empty.
                        if (directoryPath != null && Directory.Exists(directoryPath) && Directory.GetFileSystemEntries(directoryPath).Length == 0)
                        {
                            Directory.Delete(directoryPath);
                        }
                    }
                }
            }

            // One new path was added per original entry, so the count and order of material slots
            // stay the same.
            pmd.Materials.MatPaths = newMaterialsPaths;
            pmd.SaveFile(filePath);
        }

        public override void Execute(Template template)
        {
            base.Execute(template);

            if (!string.IsNullOrWhiteSpace(FilePath))
            {
                if (FilePaths == null) FilePaths = new List<string>();
                // Contains keeps repeated Execute calls from adding the same path twice.
                if (!FilePaths.Contains(FilePath)) FilePaths.Add(FilePath);
            }

            foreach (string pmdPath in FilePaths)
            {
                string filePath = FileUtils.LocalPath(template.Variables.GetString("Env.TempModBuildDirectory") + template.Variables.ProcessVariables(pmdPath));

                // A wildcard or folder path is expanded; a folder path matches every .pmd in it.
                if (filePath.Contains('*') || FileUtils.IsPathFolder(filePath))
                {
                    string directory = FileUtils.IsPathFolder(filePath) ? filePath : Path.GetDirectoryName(filePath);
                    // For "models\*.pmd" the directory is "models" and the pattern "*.pmd"; a bare
                    // folder gets "*.pmd" below.
                    string allFiles = FileUtils.IsPathFolder(filePath) ? "" : Path.GetFileName(filePath);
                    if (string.IsNullOrWhiteSpace(allFiles))
                    {
                        allFiles = "*.pmd";
                    }
                    DirectoryInfo dir = new DirectoryInfo(directory);
                    // GetFiles searches only the top level of the directory, not subfolders.
                    foreach (FileInfo file in dir.GetFiles(allFiles))
                    {
                        ProcessPmdFile(template, file.FullName);
                    }
                }
                else
                {
                    ProcessPmdFile(template, filePath);
                }
            }
        }
    }
}
