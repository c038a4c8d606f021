/*
 * Updates the export page after an export. The progress bar is hidden first, then an ExportResult
 * selects the success or failure panel, and any other parameter, null included, collapses all
 * result panels. On failure the core error log is read and shown, with guidance lines placed
 * before it when the log contains certain marker strings.
 */
using ModsStudio2UI.UI.DataElements;
using ModsStudio2UI.UI.Pages;
using System.Windows;
using System.Windows.Input;
using System.Text;
using System.IO;
using ModsStudio2Library.Models;

namespace ModsStudio2UI.UI.Commands
{
    public class ShowExportStatusCommand : CommandBase, ICommand
    {
        private readonly ExportModPage _exportModPage;

        public ShowExportStatusCommand(ExportModPage exportModPage) {
            _exportModPage = exportModPage;
        }

        public bool CanExecute(object? parameter) {
            return true;
        }

        public void Execute(object? parameter) {
            // Runs on every call, whatever the parameter, so the progress bar never stays visible
            // beside a result.
            AppState.Instance.ShowExportProgress.Execute(false);

            if (parameter is ExportResult eResult) {
                // Only exit code 0 counts as success; every other value, negative ones included,
                // shows the failure panel.
                if (eResult.ExitCode == 0) {
                    // The show-in-folder button receives the export folder as its command
                    // parameter.
                    _exportModPage.ShowInFolderButton.CommandParameter = eResult.ExportFolder;
                    _exportModPage.ExportSuccessfullPanel.Visibility = Visibility.Visible;
                    _exportModPage.ExportFailedPanel.Visibility = Visibility.Collapsed;
                } else {
                    StringBuilder sb = new StringBuilder("ERROR LOG:" + System.Environment.NewLine);

                    // When the log file is missing, the text is just the header plus a note that
                    // the log could not be found.
                    if (File.Exists(Filesystem.CoreErrorLogFile)) {
                        string log = File.ReadAllText(Filesystem.CoreErrorLogFile);
                        // Contains is an ordinal, case-sensitive test. The two checks are
                        // independent, so both hints can appear, in this order, before the log.
                        if (log.Contains("OneDrive")) {
                            sb.AppendLine("OneDrive is not supported for exporting mods.");
                            sb.AppendLine("Please move your mod build temporary folder to a different location and try again.");
                            sb.AppendLine("You can find the option to change the temporary folder location in the settings.");
                            sb.AppendLine("Options > Global options > Paths > 1. Mod build directory");
                            sb.AppendLine();
                        }

                        if (log.Contains("DirectXTex")) {
                            sb.AppendLine("Your system is probably missing Visual C++ Redistributable for Visual Studio 2015 64 bit runtime library.");
                            sb.AppendLine("Please download and install it from the following link:");
                            sb.AppendLine("https://www.microsoft.com/en-us/download/details.aspx?id=48145");
                            sb.AppendLine();
                        }

                        // The full log text always follows any hints.
                        sb.AppendLine(log);
                    } else {
                        sb.Append("Could not locate export log file!");
                    }

                    _exportModPage.ExportFailedLog.Text = sb.ToString();
                    _exportModPage.ExportFailedPanel.Visibility = Visibility.Visible;
                    _exportModPage.ExportSuccessfullPanel.Visibility = Visibility.Collapsed;
                }
            } else {
                // The verification panel is collapsed only in this branch. The result branches
                // leave it as it was.
                _exportModPage.ExportSuccessfullPanel.Visibility = Visibility.Collapsed;
                _exportModPage.ExportFailedPanel.Visibility = Visibility.Collapsed;
                _exportModPage.VerificationFailedPanel.Visibility = Visibility.Collapsed;
            }
        }
    }
}
