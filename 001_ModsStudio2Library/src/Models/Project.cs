using ModsStudio2Library.Files;
using ModsStudio2Library.Files.ScsMod;
using ModsStudio2Library.Logic;
using ModsStudio2Library.Models.Attributes;
using ModsStudio2Library.Models.Interfaces;
using ModsStudio2Library.Models.ScsMod;
using ModsStudio2Library.Models.Variables;
using ModsStudio2Library.Utils;
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Xml;
using System.Xml.Serialization;

namespace ModsStudio2Library.Models
{
    /// <summary>
    /// A mod project: the templates the user added, saved as one XML file. The built-in projects
    /// (one XML file each in Data\ModProjects\) also give the templates that can be added, from
    /// the XML files under <see cref="ProjectBaseFolder"/> + <see cref="TemplateLocation"/>.
    /// </summary>
    [XmlInclude(typeof(ScsProject))]
    public class Project : IDisposable
    {
        public List<Template> ModTemplates { get; set; } = new List<Template>();

        /// <summary>
        /// Project folder relative to the application directory, e.g. \Data\ModProjects\ATS\.
        /// </summary>
        public string ProjectBaseFolder { get; set; }

        /// <summary>
        /// Save dialog filter of the built mod, e.g. "SCS mod file (*.scs)|*.scs".
        /// </summary>
        public string ProjectExportFileFilter { get; set; }

        /// <summary>
        /// Matches <see cref="ProjectOptions.ProjectInternalName"/> of the project's options.
        /// </summary>
        public string ProjectInternalName { get; set; }

        public string ProjectName { get; set; }

        /// <summary>
        /// Steam application id of the game the project makes mods for.
        /// </summary>
        public string SteamId { get; set; }

        /// <summary>
        /// Templates folder relative to <see cref="ProjectBaseFolder"/>, e.g. Templates\.
        /// </summary>
        public string TemplateLocation { get; set; }

        /// <summary>
        /// The templates a build runs, in order.
        /// </summary>
        protected virtual IEnumerable<Template> BuildTemplates => ModTemplates;

        /// <summary>
        /// Loads a saved project. Its SCS templates are brought up to the current definitions found
        /// by <see cref="LoadAvailableModTemplates"/>. Null when the file is not a project.
        /// </summary>
        public static Project Load(string path, bool developerMode = false)
        {
            var project = Deserialize<Project>(path);
            if (project == null)
            {
                return null;
            }

            var availableTemplates = project.LoadAvailableModTemplates(FileUtils.BasePath, developerMode).OfType<ScsTemplate>().ToList();
            foreach (var template in project.ModTemplates.OfType<ScsTemplate>())
            {
                var current = availableTemplates.FirstOrDefault(t => t.GetType() == template.GetType() && t.TemplateBaseFolder == template.TemplateBaseFolder);
                if (current != null)
                {
                    template.UpdateTemplate(current);
                }
            }

            return project;
        }

        /// <summary>
        /// Loads every project file (*.xml) in <paramref name="directoryPath"/>; other files are
        /// skipped.
        /// </summary>
        public static List<Project> LoadAvailableModProjects(string directoryPath)
        {
            if (!Directory.Exists(LocalPath(directoryPath)))
            {
                return new List<Project>();
            }

            return Directory.GetFiles(LocalPath(directoryPath), "*.xml")
                .OrderBy(f => f, StringComparer.Ordinal)
                .Select(f => Deserialize<Project>(f))
                .Where(p => p != null)
                .ToList();
        }

        /// <summary>
        /// Builds the mod: every template runs its build actions in the temporary build directory,
        /// with the environment (ApplicationDirectory, TempModBuildDirectory, TempImageDirectory,
        /// OutputPath, SCSWorkshopUploader, ActivationValid, ...) readable as Env.Name. The result
        /// is packed to OutputPath, or copied there as a folder for the SCS Workshop Uploader.
        /// A failing action stops the build with a <see cref="BuildException"/>.
        /// </summary>
        public void Build(VariableList enviromentVariables)
        {
            // The callers join the environment's paths with '\'; they are put in this system's
            // form, so that the actions and the packing below use the same folders.
            foreach (var name in new[] { "ApplicationDirectory", "TempModBuildDirectory", "TempImageDirectory", "OutputPath" })
            {
                if (enviromentVariables.FindVariable(name) is StringVariable { Value: not null } path)
                {
                    path.Value = LocalPath(path.Value);
                }
            }

            var buildDirectory = enviromentVariables.GetString("TempModBuildDirectory");

            // Files of an earlier build must not end up in this mod.
            if (Directory.Exists(buildDirectory))
            {
                Directory.Delete(buildDirectory, true);
            }

            Directory.CreateDirectory(buildDirectory);

            foreach (var template in BuildTemplates)
            {
                template.Variables.AddEnviromentVariables(enviromentVariables);
                template.Variables.PreloadDefaults(template);
                foreach (var variable in template.Variables.OfType<IVariableWithValueOverride>())
                {
                    variable.OverrideValue(template.Variables);
                }

                foreach (var action in template.BuildActions)
                {
                    try
                    {
                        action.Execute(template);
                    }
                    catch (BuildException)
                    {
                        throw;
                    }
                    catch (Exception ex)
                    {
                        throw new BuildException(ex.Message, template, action);
                    }
                }
            }

            var outputPath = enviromentVariables.GetString("OutputPath");
            if (string.IsNullOrWhiteSpace(outputPath))
            {
                return;
            }

            if (enviromentVariables.FindVariable("SCSWorkshopUploader") is BooleanVariable { Value: true })
            {
                Scs.PackForWorkshop(buildDirectory, outputPath);
                return;
            }

            Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(outputPath)));
            Scs.Pack(buildDirectory, outputPath, CompressionLevel.Optimal, false);
            if (BuildTemplates.Any(t => t.GetType().IsDefined(typeof(ForceModLockAttribute), true)))
            {
                ZipLock.LockMod(outputPath);
            }
        }

        /// <summary>
        /// Copies the project; templates are duplicated.
        /// </summary>
        public virtual Project Duplicate()
        {
            var project = (Project)Activator.CreateInstance(GetType());
            project.ModTemplates = ModTemplates.Select(t => t.Duplicate()).ToList();
            project.ProjectBaseFolder = ProjectBaseFolder;
            project.ProjectExportFileFilter = ProjectExportFileFilter;
            project.ProjectInternalName = ProjectInternalName;
            project.ProjectName = ProjectName;
            project.SteamId = SteamId;
            project.TemplateLocation = TemplateLocation;
            return project;
        }

        public virtual void Dispose()
        {
            ModTemplates.ForEach(t => t.Dispose());
            ModTemplates.Clear();
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Loads the templates that can be added to this project: every template file (*.xml) under
        /// <paramref name="basePath"/> + <see cref="ProjectBaseFolder"/> + <see cref="TemplateLocation"/>.
        /// Templates kept only for old projects ([Obsolete]) are offered in developer mode only.
        /// </summary>
        public List<Template> LoadAvailableModTemplates(string basePath, bool developerMode)
        {
            var templatesPath = LocalPath(basePath + ProjectBaseFolder + TemplateLocation);
            if (!Directory.Exists(templatesPath))
            {
                return new List<Template>();
            }

            return Directory.GetFiles(templatesPath, "*.xml", SearchOption.AllDirectories)
                .OrderBy(f => f, StringComparer.Ordinal)
                .Select(f => Deserialize<Template>(f))
                .Where(t => t != null && (developerMode || !t.GetType().IsDefined(typeof(ObsoleteAttribute), false)))
                .ToList();
        }

        /// <summary>
        /// Moves <paramref name="template"/> to just after <paramref name="referenceTemplate"/>.
        /// </summary>
        public void MoveTemplateAfter(Template template, Template referenceTemplate)
        {
            ModTemplates.Remove(template);
            ModTemplates.Insert(ModTemplates.IndexOf(referenceTemplate) + 1, template);
        }

        /// <summary>
        /// Moves <paramref name="template"/> to just before <paramref name="referenceTemplate"/>.
        /// </summary>
        public void MoveTemplateBefore(Template template, Template referenceTemplate)
        {
            ModTemplates.Remove(template);
            ModTemplates.Insert(Math.Max(ModTemplates.IndexOf(referenceTemplate), 0), template);
        }

        public void Save(string path)
        {
            using var writer = new StreamWriter(LocalPath(path));
            new XmlSerializer(typeof(Project)).Serialize(writer, this);
        }

        private static string LocalPath(string path) => path == null ? null : FileUtils.ConvertPath(FileEnv.FileSystem, path);

        /// <summary>
        /// Null when the file is missing, is no XML or holds another root element.
        /// </summary>
        private static T Deserialize<T>(string path) where T : class
        {
            try
            {
                var serializer = new XmlSerializer(typeof(T));
                using var reader = XmlReader.Create(LocalPath(path));
                return serializer.CanDeserialize(reader) ? serializer.Deserialize(reader) as T : null;
            }
            catch (Exception ex) when (ex is IOException or XmlException or InvalidOperationException or UnauthorizedAccessException or ArgumentException)
            {
                return null;
            }
        }
    }
}
