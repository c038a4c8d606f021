/*
 * Periodically saves the loaded project as a timestamped XML file and then prunes older autosaves.
 * Init reads the global options once and, only when autosave is enabled, starts a timer whose
 * callback captures those options, so later option changes don't reach it. Each tick checks that a
 * project is loaded, picks the folder, saves, then keeps only the ten newest autosave files. Every
 * outcome is written to the application log file instead of being thrown.
 */
using System;
using System.Threading;
using ModsStudio2Library.Utils;
using ModsStudio2Library.Utils.Managers;
using System.IO;
using System.Linq;
using ModsStudio2Library.Models;

namespace ModsStudio2UI .Utils;
public class AutoSave
{
    private static   System .Threading .Timer s_autoSaveTimer;

    public static void Init()
    {
        var globalOptions = OptionsManager .LoadGlobalOptions();
        if (!globalOptions.AutoSaveEnabled )
        {
            WriteLog("AutoSave not initialized (option set to OFF)");
            return;
        }

        // A zero or negative interval falls back to 5 minutes.
        var saveInterval = globalOptions.AutoSaveInterval > 0 ? globalOptions.AutoSaveInterval : 5;

        // A due time of zero makes the first save fire at once; the static field keeps the timer
        // referenced so it keeps running.
        s_autoSaveTimer = new (_ => AutoSaveProject(globalOptions), null, TimeSpan.Zero, TimeSpan.FromMinutes(saveInterval));

        WriteLog("AutoSave Initialized:"                );
        WriteLog($"AutoSave interval: {saveInterval} minutes");
    }

    private static void AutoSaveProject(GlobalOptions globalOptions)
    {
        if (!AppState.Instance.IsProjectLoaded )
        {
            WriteLog("AutoSave NOT completed due to project not being loaded.");
            return;
        }

        // A blank or missing configured folder falls back to the default path, which is created
        // below if absent.
        var savePath = string.IsNullOrWhiteSpace(globalOptions.AutoSavePath) || !Directory.Exists(globalOptions.AutoSavePath )
                      ? Filesystem.DefaultAutoSavePath
                      : globalOptions.AutoSavePath;
        WriteLog($"AutoSave path: {savePath}");

        // The name sorts chronologically and matches the pattern pruning uses.
        var fileName = DateTime.Now.ToString("yyyy-MM-dd_HH-mm-ss") + ".xml";
        WriteLog($"AutoSave file: {fileName}");

        if (!Directory.Exists(savePath))
            Directory .CreateDirectory(savePath);

        try
        {
            AppState .Instance .LoadedProject .Save(Path .Combine(savePath, fileName));

            // Pruning runs only after a successful save, and failures are logged so the timer
            // keeps ticking.
            DeleteOldAutoSaveFiles(savePath);
        }
        catch (Exception ex)
        {
            WriteLog($"AutoSave failed: {ex.Message}");
        }
    }

    private static void DeleteOldAutoSaveFiles(string savePath)
    {
        // Only *.xml files named like autosave files count, ordered newest first by write
        // time.
        var files = new DirectoryInfo(savePath)
                   .GetFileSystemInfos("????-??-??_??-??-??.xml")
                   .OrderByDescending(fi => fi .LastWriteTime);

        // Everything after the ten newest is deleted.
        foreach (var file in files.Skip(10))
        {
            WriteLog($"Deleting old AutoSave file: {file.Name}");
            file .Delete();
        }
    }

    private static void WriteLog(string message) 
        => new Log(Filesystem .LogFile) .Write(message);
}
