/*
 * Rewrites the texture path stored in TOBJ files in the build directory. Each FilePaths entry is
 * substituted and resolved, then expanded into matching files when it holds a wildcard or names a
 * folder. Each file is loaded and its texture path changed by ReplaceData. The file is saved with
 * its original header.
 */
using ModsStudio2Library.Files.ScsMod;
using ModsStudio2Library.Logic.Actions;
using ModsStudio2Library.Models;
using ModsStudio2Library.Utils;
using System.Collections.Generic;
using System.IO;
using System.Text.RegularExpressions;

namespace ModsStudio2Library.Logic.ScsMod.Actions
{
    public class ModifyTobjFile : Action
    {
        public List<string> FilePaths;
        public ReplacePair ReplaceData;

        private void ModifyTobj(Template template, string filePath)
        {
            Tobj tobj = TobjFile.Load(filePath);
            string path = tobj.TexturePath;

            string replaceWith = template.Variables.ProcessVariables(ReplaceData.ReplaceWith);

            // A non-blank SearchForRegex selects a regex replacement, otherwise a plain one.
            // Either way only this single ReplaceData pair is applied.
            path = string.IsNullOrWhiteSpace(ReplaceData.SearchForRegex) ? path.Replace(ReplaceData.SearchFor, replaceWith) : Regex.Replace(path, ReplaceData.SearchForRegex, replaceWith);

            // The header is passed through untouched, and only the path changes.
            TobjFile.Save(filePath, tobj.Header, path);
        }

        public override void Execute(Template template)
        {
            foreach (string tobjPath in FilePaths)
            {
                string filePath = FileUtils.LocalPath(template.Variables.GetString("Env.TempModBuildDirectory") + template.Variables.ProcessVariables(tobjPath));

                // A folder path, with or without a trailing separator, matches every .tobj in it.
                if (filePath.Contains('*') || FileUtils.IsPathFolder(filePath))
                {
                    string directory = FileUtils.IsPathFolder(filePath) ? filePath : Path.GetDirectoryName(filePath);
                    // For "textures\*.tobj" the pattern is "*.tobj"; a folder path has no file
                    // name and falls back to "*.tobj".
                    string allFiles = FileUtils.IsPathFolder(filePath) ? "" : Path.GetFileName(filePath);
                    if (string.IsNullOrWhiteSpace(allFiles))
                    {
                        allFiles = "*.tobj";
                    }
                    DirectoryInfo dir = new DirectoryInfo(directory);
                    foreach (FileInfo file in dir.GetFiles(allFiles))
                    {
                        ModifyTobj(template, file.FullName);
                    }
                }
                else
                {
                    ModifyTobj(template, filePath);
                }
            }

        }
    }
}
