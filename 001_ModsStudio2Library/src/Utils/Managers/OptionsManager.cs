using System.Collections.Generic;
using System.IO;
using System.Linq;

using ModsStudio2Library.Models;
using ModsStudio2Library.Models.ScsMod;
using ModsStudio2Library.Utils.Extensions;

namespace ModsStudio2Library.Utils.Managers
{
    /// <summary>
    /// Loads and saves the user's options as XML files in the Options folder of the documents
    /// folder. A missing or unreadable file gives the options' defaults.
    /// </summary>
    public static class OptionsManager
    {
        private static string OptionsFolder => Path.Combine(FileUtils.ModsStudio2DocumentsFolder, "Options");

        public static GlobalOptions LoadGlobalOptions() => Load<GlobalOptions>("GlobalOptions.xml");

        public static void SaveGlobalOptions(GlobalOptions options) => Save(options, "GlobalOptions.xml");

        public static VariableEditorsOptions LoadVariableEditorsOptions() => Load<VariableEditorsOptions>("VariableEditorsOptions.xml");

        public static void SaveVariableEditorsOptions(VariableEditorsOptions options) => Save(options, "VariableEditorsOptions.xml");

        public static AdvertisingOptions LoadAdvertisingOptions() => Load<AdvertisingOptions>("AdvertisingOptions.xml");

        public static void SaveAdvertisingOptions(AdvertisingOptions options) => Save(options, "AdvertisingOptions.xml");

        /// <summary>
        /// The project's saved options; a project without saved options gets new ones, ScsOptions
        /// for an SCS project, named after the project.
        /// </summary>
        public static ProjectOptions LoadProjectOptions(Project project)
        {
            var options = Load<ProjectOptions>(ProjectOptionsFileName(project.ProjectInternalName), () => project is ScsProject ? new ScsOptions() : new ProjectOptions());
            options.ProjectInternalName = project.ProjectInternalName;
            options.Text ??= project.ProjectName;
            return options;
        }

        public static List<ProjectOptions> LoadProjectsOptions(List<Project> projects) => projects.Select(LoadProjectOptions).ToList();

        public static void SaveProjectOptions(ProjectOptions options) => Save(options, ProjectOptionsFileName(options.ProjectInternalName));

        private static string ProjectOptionsFileName(string projectInternalName) => $"Project.{projectInternalName}.xml";

        private static T Load<T>(string fileName) where T : Options, new() => Load(fileName, () => new T());

        /// <summary>
        /// Reads the file as Options, so that the derived type written by Save comes back.
        /// </summary>
        private static T Load<T>(string fileName, System.Func<T> defaults) where T : Options
        {
            var path = Path.Combine(OptionsFolder, fileName);
            return (File.Exists(path) ? File.ReadAllText(path).XmlDeserialize<Options>() as T : null) ?? defaults();
        }

        private static void Save(Options options, string fileName)
        {
            Directory.CreateDirectory(OptionsFolder);
            File.WriteAllText(Path.Combine(OptionsFolder, fileName), options.XmlSerialize());
        }
    }
}
