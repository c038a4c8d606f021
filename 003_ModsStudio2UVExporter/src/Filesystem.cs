/*
 * Builds the program's paths under a "Mods Studio 2" folder in the user's Documents folder. The
 * paths are recomputed on each read, and the UV exports subfolder is created when it is needed.
 */
using System;
using System.IO;

namespace ModsStudio2UVExporter
{
    public static class Filesystem
    {
        /// <summary>
        /// The trailing backslash lets the other paths append names by plain concatenation.
        /// </summary>
        public static string ModsStudio2DocumentsFolder { get { return Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments) + @"\Mods Studio 2\"; } }
        public static string LogFile { get { return ModsStudio2DocumentsFolder + "LogFile.txt"; } }
        public static string CoreErrorLogFile { get { return ModsStudio2DocumentsFolder + "ErrorFile.txt"; } }
        public static string UvErrorLogFile { get { return ModsStudio2DocumentsFolder + "UvExportErrorFile.txt"; } }
        public static string UVExports { get { return ModsStudio2DocumentsFolder + @"UVExports\"; } }

        public static void CreateUVExportsDirectory()
        {
            // CreateDirectory also creates a missing parent folder.
            if (!Directory.Exists(UVExports)) { Directory.CreateDirectory(UVExports); }
        }
    }
}
