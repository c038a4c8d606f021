/*
 * Turns project files into mod archives for the command line. Each public entry point loads one or
 * more projects and gets a fresh variable list from GetEnviromentVariables. It adds the output
 * path, the workshop-uploader flag and the activation result to that list, then passes it to the
 * project's Build. AllProjectsInFolder skips a file that is not a project, and BuildProjectFile
 * throws instead. ModTemplateTests builds every bundled project against every template, filling
 * variables with mock and predefined values. GetEnviromentVariables also creates the mod build and
 * image temp directories as a side effect.
 */
namespace ModsStudio2Core.Logic
{
    using System;
    using System.Collections.Generic;
    using System.Linq;

    using ModsStudio2Core.CLI;
    using ModsStudio2Library.Models;
    using ModsStudio2Library.Models.Interfaces;
    using ModsStudio2Library.Models.Variables;
    using ModsStudio2Library.Utils;
    using ModsStudio2Library.Utils.Managers;
    using IO = System.IO;

    /// <summary>
    /// The build.
    /// </summary>
    public class Build
    {
        /// <summary>
        /// The all projects in folder.
        /// </summary>
        /// <param name="inputFolderPath">
        /// The m2p path.
        /// </param>
        /// <param name="outputFolderPath">
        /// The output path.
        /// </param>
        /// <param name="scsWorkshopUploader">if set to <c>true</c> [SCS workshop uploader].</param>
        public static void AllProjectsInFolder(string inputFolderPath, string outputFolderPath, bool scsWorkshopUploader)
        {
            Output.Write("Build - input: " + inputFolderPath, "AllProjectsInFolder");
            Output.Write("Build - output: " + outputFolderPath, "AllProjectsInFolder");
            // A missing input folder ends the call after logging, with no exception, so the caller
            // cannot tell this apart from a completed build.
            if (!IO.Directory.Exists(inputFolderPath))
            {
                Output.Write("Build - Input folder does not exist!", "AllProjectsInFolder");
                return;
            }

            // A missing output folder is created instead, including any missing parent folders.
            if (!IO.Directory.Exists(outputFolderPath))
            {
                Output.Write("Build - Output folder does not exist: Creating new", "AllProjectsInFolder");
                IO.Directory.CreateDirectory(outputFolderPath);
            }

            // Only .xml files directly in the input folder are taken, and subfolders are not
            // searched. An empty result logs a count of 0 and completes.
            var projectFiles = IO.Directory.GetFiles(inputFolderPath, "*.xml");
            Output.Write($"Build - Found {projectFiles.Length} input files", "AllProjectsInFolder");
            foreach (var projectFile in projectFiles)
            {
                Output.Write("Build - File: " + projectFile, "AllProjectsInFolder");

                // A null result from Project.Load marks a file that is not a project. It is logged
                // and skipped, so the rest of the folder still builds.
                var project = Project.Load(projectFile);
                if (project != null)
                {
                    // The variable list is rebuilt for each project, so global options are
                    // reloaded and activation is rechecked per file. No project sees the variables
                    // added for another.
                    var vars = GetEnviromentVariables();
                    // Each project writes to its own zip, named after the project file, in
                    // outputFolderPath.
                    vars.Add(new StringVariable() { Group = "Enviroment", Name = "OutputPath", Value = IO.Path.Combine(outputFolderPath, IO.Path.GetFileNameWithoutExtension(projectFile) + ".zip") });
                    vars.Add(new BooleanVariable() { Group = "Enviroment", Name = "SCSWorkshopUploader", Value = scsWorkshopUploader });
                    vars.Add(new BooleanVariable() { Group = "Enviroment", Name = "ActivationValid", Value = IsActivationValid() });
                    project.Build(vars);
                }
                else
                {
                    Output.Write("Build - Not a Project file!", "AllProjectsInFolder");
                }
            }

            Output.Write("Build - Completed", "AllProjectsInFolder");
        }

        /// <summary>
        /// Builds a project/modification file.
        /// </summary>
        /// <param name="inputPath">
        /// The input file path.
        /// </param>
        /// <param name="outputPath">
        /// The output file path.
        /// </param>
        /// <param name="scsWorkshopUploader">if set to <c>true</c> [SCS workshop uploader].</param>
        public static void BuildProjectFile(string inputPath, string outputPath, bool scsWorkshopUploader)
        {
            Output.Write("Build - input: " + inputPath, "BuildProjectFile");
            Output.Write("Build - output: " + outputPath, "BuildProjectFile");

            // The environment list is built before the null check, so the build and image temp
            // directories are created even when the input turns out not to be a project.
            var project = Project.Load(inputPath);
            var vars = GetEnviromentVariables();
            vars.Add(new StringVariable() { Group = "Enviroment", Name = "OutputPath", Value = outputPath });
            vars.Add(new BooleanVariable() { Group = "Enviroment", Name = "SCSWorkshopUploader", Value = scsWorkshopUploader });
            vars.Add(new BooleanVariable() { Group = "Enviroment", Name = "ActivationValid", Value = IsActivationValid() });
            if (project != null)
            {
                project.Build(vars);
            }
            else
            {
                Output.Write("Build - Not a Project file!", "BuildProjectFile");
                // Thrown so the process ends with an error code that the editor reads.
                throw new IO.InvalidDataException("Not a Project file: " + inputPath);
            }

            Output.Write("Build - Completed", "BuildProjectFile");
        }

        /// <summary>
        /// Builds all built-in projects with all templates to test if all build successfully
        /// Helps to make sure nothing got broken after a change to the built-in project files or templates
        /// </summary>
        /// <param name="outputPath">The path to the Mod Build folder to build the mods</param>
        /// <param name="scsWorkshopUploader">if set to <c>true</c> [SCS workshop uploader].</param>
        public static void ModTemplateTests(string outputPath, bool scsWorkshopUploader)
        {
            Output.Write("Build - output: " + outputPath, "ModTemplateTests");

            var basePath = Filesystem.BasePath;

            foreach (var mod in Project.LoadAvailableModProjects(basePath + "\\Data\\ModProjects\\"))
            {
                Output.WriteColored("Testing project: " + mod.ProjectName, ConsoleColor.Black, ConsoleColor.Yellow, "ModTemplateTests");

                foreach (var template in mod.LoadAvailableModTemplates(basePath, false))
                {
                    Output.WriteColored("Testing template: " + template.TemplateName, ConsoleColor.Cyan, ConsoleColor.Black, "ModTemplateTests");

                    var vars = GetEnviromentVariables();
                    // Each template writes to Temp\Test\<template name>.zip under the application
                    // folder, so two templates with the same name write to the same file.
                    vars.Add(new StringVariable() { Group = "Enviroment", Name = "OutputPath", Value = basePath + "\\Temp\\Test\\" + template.TemplateName + ".zip" });
                    vars.Add(new BooleanVariable() { Group = "Enviroment", Name = "SCSWorkshopUploader", Value = scsWorkshopUploader });
                    vars.Add(new BooleanVariable() { Group = "Enviroment", Name = "ActivationValid", Value = IsActivationValid() });

                    try
                    {
                        // Every variant of this one template is added to the project returned by
                        // mod.Duplicate(). That project is built once below, so all variants are
                        // checked in a single build.
                        var testProject = mod.Duplicate();

                        // vlist holds only variables that offer predefined values. Being a
                        // deferred query, it is evaluated again by Any and by the loop below.
                        var vlist = template.Variables.OfType<IPredefinedValuesVariable>().Where(v => v.HasPredefinedValues);

                        // Adds one variant of the template. The named predefined variable gets the
                        // given value, and every other variable gets its mock value for basePath.
                        // A null predefinedVariable means every variable is mocked.
                        void AddTemplate(IVariable predefinedVariable, object predefinedValue)
                        {
                            var newTemplate = template.Duplicate();

                            foreach (var v in newTemplate.Variables)
                            {
                                object value;

                                if (predefinedVariable != null && v.Name == predefinedVariable.Name)
                                {
                                    // An array variable receives the single predefined value
                                    // wrapped in a one-item list.
                                    if (predefinedVariable is IArrayVariable)
                                    {
                                        value = new List<object>() { predefinedValue };
                                    }
                                    else
                                    {
                                        value = predefinedValue;
                                    }
                                }
                                else
                                {
                                    value = v.GetMockValue(basePath);
                                }

                                newTemplate.Variables.SetValue(v.Name, value);
                            }

                            testProject.ModTemplates.Add(newTemplate);
                        }

                        // One variant is added for each predefined value of each such variable.
                        // For example, if variable A has 3 values and B has 2, the template yields
                        // 5 variants, each setting one value and mocking the rest. A template with
                        // no such variable yields exactly one fully mocked variant.
                        if (vlist.Any())
                        {
                            foreach (var v in vlist)
                            {
                               foreach (var pv in v.GenericPredefinedValues)
                                {
                                    Output.WriteColored($"Testing predefined variable: {v.Name}, Value: {pv}", ConsoleColor.DarkYellow, ConsoleColor.Black, "ModTemplateTests");

                                    AddTemplate(v, pv);
                                }
                            }
                        }
                        else
                        {
                            AddTemplate(null, null);
                        }

                        testProject.Build(vars);

                        Output.WriteColored("Build: OK", ConsoleColor.Green, ConsoleColor.Black, "ModTemplateTests");
                    }
                    catch (Exception ex)
                    {
                        // A failure is logged and the loop moves on to the next template, so one
                        // broken template does not stop the remaining tests.
                        Output.WriteException(ex, true);
                    }
                }
            }
        }

        private static VariableList GetEnviromentVariables()
        {
            // Defaults to the configured folder under the documents folder. The global options'
            // ModBuildDirectory replaces it when options load and that value is not blank.
            var outputPath = Filesystem.DefaultModBuildDirectory;
            var options = OptionsManager.LoadGlobalOptions();
            if (options != null)
            {
                if (!string.IsNullOrWhiteSpace(options.ModBuildDirectory))
                {
                    outputPath = options.ModBuildDirectory;
                }
            }

            // Makes the TempModBuildDirectory value always end in a backslash, so D:\Mods becomes
            // D:\Mods\.
            if (!outputPath.EndsWith("\\"))
            {
                outputPath += "\\";
            }

            // The directories are created here so every build can rely on them existing.
            if (!IO.Directory.Exists(outputPath))
            {
                IO.Directory.CreateDirectory(outputPath);
            }

            IO.Directory.CreateDirectory(Filesystem.DefaultTempImageDirectory);

            return new VariableList()
            {
                new StringVariable() { Group = "Enviroment", Name = "ApplicationDirectory", Value = Filesystem.BasePath },
                new StringVariable() { Group = "Enviroment", Name = "TempModBuildDirectory", Value = outputPath },
                new StringVariable() { Group = "Enviroment", Name = "TempImageDirectory", Value = Filesystem.DefaultTempImageDirectory }};
        }

        /// <summary>
        /// The token is read with validity ignored, and then its Valid flag is taken. A missing
        /// token yields false, so the build goes ahead with ActivationValid set to false rather
        /// than failing.
        /// </summary>
        private static bool IsActivationValid()
        {
            var activationToken = ActivationManager.ReadActivationToken(FileUtils.ActivationFile, ActivationManager.TokenReadingPolicy.IgnoreValidity);
            var valid = activationToken?.Valid ?? false;
            return valid;
        }
    }
}
