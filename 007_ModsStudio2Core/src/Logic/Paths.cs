/*
 * Supplies the program's file locations: the folder holding this assembly, plus log and folder
 * names read from appSettings on every access.
 */
#region USING_DIRECTIVES

using System.Reflection;
using System.Configuration;
using System.IO;

#endregion USING_DIRECTIVES

namespace ModsStudio2Core.Logic
{
    public static class Paths
    {
        /// <summary>
        /// Uses the executing assembly's file location, so this is the folder of this library's
        /// binary, not the working directory.
        /// </summary>
        public static string BasePath
        {
            get => Path.GetDirectoryName (Assembly.GetExecutingAssembly ().Location);
        }

        /// <summary>
        /// Returns null if the key is absent from appSettings. Values come back unchanged.
        /// </summary>
        public static string LogFile
        {
            get => ConfigurationManager.AppSettings ["DefaultOutputLogFile"];
        }

        public static string ErrorLogFile
        {
            get => ConfigurationManager.AppSettings ["DefaultOutputErrorFile"];
        }

        public static string DefaultTempDirectory
        {
            get => ConfigurationManager.AppSettings ["DefaultTempFolder"];
        }

        public static string DefaultTempImageDirectory
        {
            get => ConfigurationManager.AppSettings ["DefaultImageTempFolder"];
        }

        public static string DefaultModBuildDirectory
        {
            get => ConfigurationManager.AppSettings ["DefaultModBuildFolder"];
        }

        public static string DefaultInputDirectory
        {
            get => ConfigurationManager.AppSettings ["DefaultInputFolder"];
        }

        public static string DefaultOutputDirectory
        {
            get => ConfigurationManager.AppSettings ["DefaultOutputFolder"];
        }

        /// <summary>
        /// Path.Join only joins the two parts with a separator, so a rooted argument is appended
        /// under BasePath instead of replacing it.
        /// </summary>
        public static string GetAbsolute(string relativePath)
        {
            return Path.Join (BasePath, relativePath);
        }

    }
}
