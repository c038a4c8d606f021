/*
 * Lets the user pick one or more .scs archives and an output folder, then extracts each archive on
 * a background worker while the window shows progress. The constructor reads the mod project
 * options to find the ATS and ETS2 game install and base folders; those that exist become starting
 * folders for the game-specific browse buttons, and the rest leave their buttons disabled. Every
 * browse ends in CheckInput, which enables Extract and the empty-folder option only once both
 * paths are filled. The empty-output choice is stored in EmptyOutput after a confirmation prompt,
 * and ButtonExtract copies it and the other inputs before starting the worker.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using ModsStudio2Library.Files.ScsMod;
using ModsStudio2Library.Models;
using ModsStudio2Library.Models.ScsMod;
using ModsStudio2Library.Utils;
using ModsStudio2Library.Utils.Managers;
using Forms = System.Windows.Forms;

namespace ModsStudio2UI.UI.ToolDialogs;

/// <summary>
///     Interaction logic for ScsExtractor.xaml
/// </summary>
public partial class ScsExtractor : Window
{
    /// <summary>
    /// Starting folders for the game-specific browse buttons; TryGetPath leaves each as an empty
    /// string when the option is missing or its folder does not exist.
    /// </summary>
    private readonly string _atsDefaultSource;
    private readonly string _atsDefaultTarget;
    private readonly ScsOptions _atsOptions;
    private readonly string _ets2DefaultSource;
    private readonly string _ets2DefaultTarget;
    private readonly ScsOptions _ets2Options;
    private readonly List<ProjectOptions> _projectsOptions;

    public ScsExtractor()
    {
        InitializeComponent();

        var projects = Filesystem.LoadAvailableModProjects();
        _projectsOptions = OptionsManager.LoadProjectsOptions(projects);
        // SingleOrDefault throws if two projects share this internal name, and the as cast yields
        // null for options of another type, which the ?. calls below absorb.
        _atsOptions = _projectsOptions.SingleOrDefault(o => o.ProjectInternalName == "scs_ats_mod") as ScsOptions;
        _ets2Options = _projectsOptions.SingleOrDefault(o => o.ProjectInternalName == "scs_ets2_mod") as ScsOptions;
        _atsDefaultSource = TryGetPath(_atsOptions?.GameInstallPath);
        _atsDefaultTarget = TryGetPath(_atsOptions?.BasePath);
        _ets2DefaultSource = TryGetPath(_ets2Options?.GameInstallPath);
        _ets2DefaultTarget = TryGetPath(_ets2Options?.BasePath);

        // A button is usable only when its starting folder was resolved.
        butAtsSource.IsEnabled = !string.IsNullOrWhiteSpace(_atsDefaultSource);
        butAtsTarget.IsEnabled = !string.IsNullOrWhiteSpace(_atsDefaultTarget);
        butEts2Source.IsEnabled = !string.IsNullOrWhiteSpace(_ets2DefaultSource);
        butEts2Target.IsEnabled = !string.IsNullOrWhiteSpace(_ets2DefaultTarget);
    }

    /// <summary>
    /// Set only by EmptyOutputFolder_Click, and only to true after the user confirms the deletion
    /// warning.
    /// </summary>
    public bool EmptyOutput { get; private set; }

    private void BrowseArchive(string initialFolder)
    {
        var ofd = new Forms.OpenFileDialog
        {
            Filter = "SCS files (*.scs)|*.scs",
            Multiselect = true
        };
        // The generic browse buttons pass null, which leaves the dialog's own starting folder.
        if (!string.IsNullOrWhiteSpace(initialFolder))
        {
            ofd.InitialDirectory = initialFolder;
        }

        if (ofd.ShowDialog() == Forms.DialogResult.OK)
        {
            // Multiple selections are stored one per line; ButtonExtract_Click splits on the same
            // newline to recover the list.
            TxtArchivePath.Text = string.Join(Environment.NewLine, ofd.FileNames);
        }

        // Runs even when the dialog is cancelled, so the status text and Extract button reflect
        // the current text boxes.
        CheckInput();
    }

    private void BrowseOutput(string initialFolder)
    {
        var sfd = new Forms.FolderBrowserDialog();
        if (!string.IsNullOrWhiteSpace(initialFolder))
        {
            sfd.SelectedPath = initialFolder;
        }

        if (sfd.ShowDialog() == Forms.DialogResult.OK)
        {
            TxtOutputPath.Text = sfd.SelectedPath;
        }

        CheckInput();
    }

    private void butAtsSource_Click(object sender, RoutedEventArgs e)
    {
        BrowseArchive(_atsDefaultSource);
    }

    private void ButAtsTarget_Click(object sender, RoutedEventArgs e)
    {
        BrowseOutput(_atsDefaultTarget);
    }

    private void butEts2Source_Click(object sender, RoutedEventArgs e)
    {
        BrowseArchive(_ets2DefaultSource);
    }

    private void butEts2Target_Click(object sender, RoutedEventArgs e)
    {
        BrowseOutput(_ets2DefaultTarget);
    }

    private void ButtonBrowseArchive_Click(object sender, RoutedEventArgs e)
    {
        BrowseArchive(null);
    }

    private void ButtonBrowseOutput_Click(object sender, RoutedEventArgs e)
    {
        BrowseOutput(null);
    }

    private void ButtonExtract_Click(object sender, RoutedEventArgs e)
    {
        // All inputs are read here on the UI thread because the worker cannot touch controls;
        // errors is set by the worker and read in RunWorkerCompleted.
        var errors = false;
        var emptyOutput = EmptyOutput;
        var outputPath = TxtOutputPath.Text;
        var exportSeparate = ExtractToSeparateFolders.IsChecked.GetValueOrDefault();
        var archivePaths = TxtArchivePath.Text.Split(Environment.NewLine, StringSplitOptions.RemoveEmptyEntries);
        // No selection or a missing tag falls back to "auto", which reaches the default
        // ExtractToFolder branch below.
        var extractionMethod = (ComboExtractionMethod.SelectedItem as ComboBoxItem)?.Tag as string ?? "auto";

        using var bgWorker = new BackgroundWorker();
        bgWorker.DoWork += (o, ea) =>
        {
            // Removes every file and subfolder inside the output folder but keeps the folder
            // itself.
            if (emptyOutput)
            {
                Dispatcher.Invoke(() => TxtStatus.Text = "Deleting old files... this may take a while.");
                var directoryInfo = new DirectoryInfo(outputPath);
                foreach (var file in directoryInfo.GetFiles())
                {
                    file.Delete();
                }

                foreach (var subDirectory in directoryInfo.GetDirectories())
                {
                    subDirectory.Delete(true);
                }
            }

            var archiveCount = 1;
            foreach (var archivePath in archivePaths)
            {
                var folder = outputPath;
                if (exportSeparate)
                {
                    // For example, output C:\out and archive D:\x\base.scs give C:\out\base.
                    folder += "\\" + Path.GetFileNameWithoutExtension(archivePath);
                }

                var size = FileUtils.FormatBytes(archivePath);
                // Status updates go through the dispatcher because this runs on the worker thread;
                // archiveCount is 1-based, so the first archive shows as "1 of N".
                Dispatcher.Invoke(() => TxtStatus.Text =
                    $"Extracting file {archiveCount} of {archivePaths.Length}: {Path.GetFileName(archivePath)} ({size})\nPlease wait, this might take some time.");

                var success = extractionMethod switch
                {
                    "packer" => Scs.TryExtractWithPacker(archivePath, folder),
                    "extractor" => Scs.TryExtractWithExtractor(archivePath, folder),
                    "zip" => Scs.TryExtractZipFile(archivePath, folder),
                    _ => Scs.ExtractToFolder(archivePath, folder)
                };

                // A failed archive only flags errors and the loop continues; an exception instead
                // ends the whole run and reaches ea.Error.
                if (!success)
                {
                    errors = true;
                }

                archiveCount++;
            }
        };
        bgWorker.RunWorkerCompleted += (o, ea) =>
        {
            BusyIndicatorGrid.Visibility = Visibility.Hidden;
            // An exception takes precedence over the per-archive failure flag when choosing the
            // message.
            TxtStatus.Text = ea.Error != null
                ? "Extracting failed: " + ea.Error.Message
                : errors
                    ? "Extracting done, but some files failed."
                    : "Extracting done!";
            ButtonBrowseArchive.IsEnabled = true;
            ButtonBrowseOutput.IsEnabled = true;
            // Game-specific buttons are re-enabled by the same rule as in the constructor, not
            // simply turned back on.
            butAtsSource.IsEnabled = !string.IsNullOrWhiteSpace(_atsDefaultSource);
            butAtsTarget.IsEnabled = !string.IsNullOrWhiteSpace(_atsDefaultTarget);
            butEts2Source.IsEnabled = !string.IsNullOrWhiteSpace(_ets2DefaultSource);
            butEts2Target.IsEnabled = !string.IsNullOrWhiteSpace(_ets2DefaultTarget);
            ButtonExtract.IsEnabled = true;
        };
        // Controls are disabled before the worker starts so inputs cannot change and a second run
        // cannot begin until RunWorkerCompleted restores them.
        TxtStatus.Text = "";
        ButtonBrowseArchive.IsEnabled = false;
        ButtonBrowseOutput.IsEnabled = false;
        butAtsSource.IsEnabled = false;
        butAtsTarget.IsEnabled = false;
        butEts2Source.IsEnabled = false;
        butEts2Target.IsEnabled = false;
        ButtonExtract.IsEnabled = false;
        BusyIndicatorGrid.Visibility = Visibility.Visible;
        bgWorker.RunWorkerAsync();
    }

    private void CheckInput()
    {
        // IsNullOrEmpty treats whitespace-only text as a filled path.
        if (string.IsNullOrEmpty(TxtOutputPath.Text) || string.IsNullOrEmpty(TxtArchivePath.Text))
        {
            TxtStatus.Text = "Please select archive and output paths.";
            ButtonExtract.IsEnabled = false;
            EmptyOutputFolder.IsEnabled = false;

            return;
        }

        TxtStatus.Text = "Ready to rock'n'roll!";
        EmptyOutputFolder.IsEnabled = true;
        ButtonExtract.IsEnabled = true;
    }

    private void EmptyOutputFolder_Click(object sender, RoutedEventArgs e)
    {
        if (EmptyOutputFolder.IsChecked.Value)
        {
            // Declining the warning unchecks the box again, so the checkbox and EmptyOutput stay
            // in step.
            if (MessageBox.Show("All files in " + TxtOutputPath.Text + " will be deleted! Are you sure?", "Warning",
                    MessageBoxButton.YesNo, MessageBoxImage.Warning) == MessageBoxResult.Yes)
            {
                EmptyOutput = true;
            }
            else
            {
                EmptyOutput = false;
                EmptyOutputFolder.IsChecked = false;
            }
        }
        else
        {
            EmptyOutput = false;
        }
    }

    private string TryGetPath(string path)
    {
        // Returns an empty string for null, blank or nonexistent folders, which callers test to
        // disable their buttons.
        if (string.IsNullOrWhiteSpace(path) || !Directory.Exists(path))
        {
            return string.Empty;
        }

        return path;
    }
}
