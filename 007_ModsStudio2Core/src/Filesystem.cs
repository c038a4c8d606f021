namespace ModsStudio2Core
{
    using System.Configuration;
    using System.IO;
    using System.Reflection;

    /// <summary>
    ///     Provides methods to address the filesystem for consistency among the applications.
    /// </summary>
    public static class Filesystem
    {
        /// <summary>
        ///     Gets the additive path to the activation file.
        /// </summary>
        /// <value>The activation file.</value>
        public static string ActivationFile
        {
            get
            {
                // The documents folder path already ends with a backslash, so the file name is
                // appended directly without a separator.
                return Filesystem.ModsStudio2DocumentsFolder + "UserData.m2b";
            }
        }

        /// <summary>
        ///     Gets the base path.
        /// </summary>
        /// <value>The base path.</value>
        public static string BasePath
        {
            get
            {
                // Resolves to the folder of the running assembly, not the current working
                // directory, so relative data paths stay stable however the tool is launched.
                return Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
            }
        }

        /// <summary>
        ///     Gets the default input directory.
        /// </summary>
        /// <value>The default input directory.</value>
        public static string DefaultInputDirectory
        {
            get
            {
                // The appSettings value is concatenated as-is; a missing key yields just the
                // documents folder, and the value should not start with a backslash or the path
                // gets a doubled separator.
                return Filesystem.ModsStudio2DocumentsFolder + ConfigurationManager.AppSettings["DefaultInputFolder"];
            }
        }

        /// <summary>
        ///     Gets the default mod build directory.
        /// </summary>
        /// <value>The default mod build directory.</value>
        public static string DefaultModBuildDirectory
        {
            get
            {
                return Filesystem.ModsStudio2DocumentsFolder + ConfigurationManager.AppSettings["DefaultModBuildFolder"];
            }
        }

        /// <summary>
        ///     Gets the default output directory.
        /// </summary>
        /// <value>The default output directory.</value>
        public static string DefaultOutputDirectory
        {
            get
            {
                return Filesystem.ModsStudio2DocumentsFolder + ConfigurationManager.AppSettings["DefaultOutputFolder"];
            }
        }

        /// <summary>
        ///     Gets the default temporary directory.
        /// </summary>
        /// <value>The default temporary directory.</value>
        public static string DefaultTempDirectory
        {
            get
            {
                return Filesystem.ModsStudio2DocumentsFolder + ConfigurationManager.AppSettings["DefaultTempFolder"];
            }
        }

        /// <summary>
        ///     Gets the default image temporary directory.
        /// </summary>
        /// <value>The default image temporary directory.</value>
        public static string DefaultTempImageDirectory
        {
            get
            {
                return Filesystem.ModsStudio2DocumentsFolder + ConfigurationManager.AppSettings["DefaultImageTempFolder"];
            }
        }

        /// <summary>
        ///     Gets the default output error file.
        /// </summary>
        /// <value>The default error log file.</value>
        public static string ErrorLogFile
        {
            get
            {
                // Main deletes this file at every start, so the error log only ever holds the
                // current run.
                return Filesystem.ModsStudio2DocumentsFolder + ConfigurationManager.AppSettings["DefaultOutputErrorFile"];
            }
        }

        /// <summary>
        ///     Gets the default output log file.
        /// </summary>
        /// <value>The log file.</value>
        public static string LogFile
        {
            get
            {
                return Filesystem.ModsStudio2DocumentsFolder + ConfigurationManager.AppSettings["DefaultOutputLogFile"];
            }
        }

        /// <summary>
        ///     Gets the mods studio2 documents folder.
        /// </summary>
        /// <value>The mods studio2 documents folder.</value>
        public static string ModsStudio2DocumentsFolder
        {
            get
            {
                // The trailing separator is part of the contract: every path built from this
                // property appends a name without adding a separator.
                return Path.Combine(System.Environment.GetFolderPath(System.Environment.SpecialFolder.MyDocuments, System.Environment.SpecialFolderOption.DoNotVerify), "Mods Studio 2") + Path.DirectorySeparatorChar;
            }
        }

        /// <summary>
        ///     Gets the absolute path for a relative one.
        /// </summary>
        /// <param name="relativePath">The relative path.</param>
        /// <returns><value>System.String.</value></returns>
        public static string GetAbsolute(string relativePath)
        {
            // Path.Join does not resolve rooted input, so an absolute relativePath is still
            // appended under the base path rather than replacing it.
            return Path.Join(Filesystem.BasePath, relativePath);
        }
    }
}
