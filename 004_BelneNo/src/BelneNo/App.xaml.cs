/*
 * Every exception left unhandled on the UI thread is marked handled and its full text, with stack
 * trace, is shown in a modal UnhandledExceptionWindow, so the program keeps running. Filesystem
 * builds its paths from the program's base directory and the user's Documents folder, each ending
 * in a backslash so a file name can be appended directly. The export folder is only created when
 * missing, while the temporary image folder is emptied and recreated on each call.
 */
using System;
using System.IO;
using System.Windows;

namespace BelneNo;

public partial class App : Application
{
    public App()
    {
        // A model that fails to convert, or any other error of the window, is shown with the
        // conversion log at hand instead of ending the program.
        DispatcherUnhandledException += (sender, e) =>
        {
            // Handled must be set so WPF does not end the process; ShowDialog then blocks this
            // handler until the window closes.
            e.Handled = true;
            new SkinPreview.UnhandledExceptionWindow(e.Exception.ToString()).ShowDialog();
        };
    }
}

public class DispatchedException : Exception
{
    public DispatchedException(string message, Exception innerException) : base(message, innerException)
    {
    }
}

public static class Filesystem
{
    public static string BasePath => AppDomain.CurrentDomain.BaseDirectory;

    public static string DataDir => BasePath + "\\Data\\ModData\\";

    public static string ModsStudio2DocumentsFolder =>
        Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments) + "\\Mods Studio 2\\";

    public static string SkinPreviewExports => ModsStudio2DocumentsFolder + "SkinPreviewExports\\";

    public static string SkinPreviewTempImages => ModsStudio2DocumentsFolder + "Temp\\SkinPreview\\";

    public static void CreateSkinPreviewDirectory()
    {
        if (!Directory.Exists(SkinPreviewExports))
        {
            Directory.CreateDirectory(SkinPreviewExports);
        }
    }

    public static void CreateSPTempImagesDirectory()
    {
        if (Directory.Exists(SkinPreviewTempImages))
        {
            // A recursive delete removes images left from earlier runs, so the folder always
            // starts empty.
            Directory.Delete(SkinPreviewTempImages, true);
        }
        Directory.CreateDirectory(SkinPreviewTempImages);
    }
}
