/*
 * Exports the loaded project either to a chosen file or, for a Steam Workshop export, into an
 * empty chosen folder. Execute resets the export page and runs DoExportValidationCommand, stopping
 * if validation failed. It then takes a start folder from the project's saved options, asks the
 * user for a target and hands that target to ExportProject. ExportProject saves the project to a
 * temp file on a BackgroundWorker, runs ModsStudio2Core.exe build on it and gathers the exit code
 * and output into an ExportResult. When the worker finishes, ShowExportStatus receives that result
 * and the shared commands refresh their CanExecute state.
 */
using ModsStudio2Library.Models.ScsMod;
using ModsStudio2Library.Utils.Managers;
using ModsStudio2UI.UI.DataElements;
using Microsoft.Win32;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Forms;
using System.Windows.Input;
using Application = System.Windows.Application;
using MessageBox = System.Windows.MessageBox;
using SaveFileDialog = Microsoft.Win32.SaveFileDialog;

namespace ModsStudio2UI.UI.Commands;

public class BuildProjectCommand : CommandBase, ICommand
{
    /// <summary>
    /// The command is enabled only while a project is loaded, and Execute depends on LoadedProject
    /// being non-null.
    /// </summary>
    public bool CanExecute(object parameter)
    {
        return AppState.Instance.LoadedProject != null;
    }

    public void Execute(object parameter)
    {
        // Only a boxed true selects the Steam Workshop path; null, false or any other object gives
        // a file export.
        var isSteamWorkshopExport = parameter is true;

        var exportedItemPath = string.Empty;
        var installFolderPath = string.Empty;

        // The export page is reset, with no status result and the buttons hidden, before
        // validation runs.
        AppState.Instance.ShowExportStatus.Execute(null);
        AppState.Instance.ShowExportButtons.Execute(false);

        AppState.Instance.DoExportValidationCommand.Execute(null);
        if (AppState.Instance.DoExportValidationCommand.ValidationFailed)
            return;

        // The saved default export path becomes the dialogs' start folder only when it is set and
        // still exists; otherwise both dialogs start with an empty InitialDirectory.
        if (OptionsManager.LoadProjectOptions(AppState.Instance.LoadedProject) is ScsOptions options &&
            !string.IsNullOrWhiteSpace(options.DefaultExportPath) && Directory.Exists(options.DefaultExportPath))
            installFolderPath = options.DefaultExportPath;

        if (isSteamWorkshopExport)
        {
            var folderBrowser = new FolderBrowserDialog
            {
                Description = "Select a folder where to export Steam Workshop mod in:",
                UseDescriptionForTitle = true,
                InitialDirectory = installFolderPath
            };

            if (folderBrowser.ShowDialog() == DialogResult.OK)
            {
                var selectedFolderPath = folderBrowser.SelectedPath;

                // A non-empty folder is rejected with a warning and exportedItemPath stays empty,
                // so control falls through to showing the export buttons again.
                if (Directory.EnumerateFileSystemEntries(selectedFolderPath).Any())
                {
                    MessageBox.Show("The selected folder is not empty. Please select an empty folder.", "Warning",
                        MessageBoxButton.OK, MessageBoxImage.Warning);
                }
                else
                {
                    exportedItemPath = selectedFolderPath;
                }
            }
        }
        else
        {
            var saveFileDialog = new SaveFileDialog
            {
                Title = "Save mod as",
                Filter = AppState.Instance.LoadedProject.ProjectExportFileFilter ?? string.Empty,
                InitialDirectory = installFolderPath
            };

            if (saveFileDialog.ShowDialog() == true) exportedItemPath = saveFileDialog.FileName;
        }

        // The path is empty here when the dialog was cancelled or the chosen folder was rejected.
        if (!string.IsNullOrWhiteSpace(exportedItemPath))
        {
            ExportProject(exportedItemPath, isSteamWorkshopExport);
            return;
        }

        AppState.Instance.ShowExportButtons.Execute(true);
    }

    /// <summary>
    /// Runs the core build off the UI thread and expects that validation has already passed and
    /// outputPath has been chosen.
    /// </summary>
    private static void ExportProject(string outputPath, bool exportForSteamWorkshop)
    {
        using (var backgroundWorker = new BackgroundWorker())
        {
            var exportResult = new ExportResult();
            backgroundWorker.DoWork += (o, ea) =>
            {
                // The project is written to a fresh temp file because the core tool reads the
                // project from the path given by -f.
                var currentProjectTempPath = Path.GetTempFileName();
                AppState.Instance.LoadedProject.Save(currentProjectTempPath);

                var coreExportProcess =
                    new ProcessStartInfo
                    {
                        FileName = "ModsStudio2Core.exe",
                        Arguments = $"build -f \"{currentProjectTempPath}\" -o \"{outputPath}\"",
                        CreateNoWindow = true,
                        WindowStyle = ProcessWindowStyle.Hidden,
                        UseShellExecute = false,
                        RedirectStandardError = true,
                        RedirectStandardOutput = true
                    };

                // Flags are appended after -f and -o, giving for example build -f "tmp" -o "out"
                // -x -u when the debugger option and a Workshop export are both set.
                if (AppState.Instance.AttachCoreDebugger) coreExportProcess.Arguments += " -x";
                if (exportForSteamWorkshop) coreExportProcess.Arguments += " -u";

                using (var process = Process.Start(coreExportProcess))
                {
                    // If Process.Start returns null, the result keeps its default values.
                    if (process != null)
                    {
                        // stderr is drained asynchronously while stdout is read to its end, so
                        // neither redirected pipe can fill up and block the child process.
                        var stderrTask = process.StandardError.ReadToEndAsync();
                        var stdout = process.StandardOutput.ReadToEnd();
                        var stderr = stderrTask.Result;
                        process.WaitForExit();

                        exportResult.ExitCode = process.ExitCode;
                        exportResult.Output = string.IsNullOrEmpty(stderr) ? stdout : $"{stdout}\n{stderr}";
                        // Output adds stderr after a newline only when stderr has text;
                        // ExportFolder is the parent of outputPath, which for a folder export is
                        // the folder above the chosen one.
                        exportResult.ExportFolder = Path.GetDirectoryName(outputPath);
                    }
                }

                File.Delete(currentProjectTempPath);
            };

            // Runs back on the UI thread, and any exception thrown in DoWork arrives here as
            // ea.Error.
            backgroundWorker.RunWorkerCompleted += (o, ea) =>
            {
                if (ea.Error != null)
                {
                    // A non-zero exit code makes the status show the failure panel.
                    exportResult.ExitCode = -1;
                    exportResult.Output = ea.Error.Message;
                }
                AppState.Instance.ShowExportStatus.Execute(exportResult);
                AppState.Instance.Commands.RefreshCanExecute();
            };

            // The progress view is switched on before the worker starts.
            AppState.Instance.ShowExportProgress.Execute(true);
            backgroundWorker.RunWorkerAsync();
        }
    }
}
