/*
 * Loads a project file, taken from a path parameter or chosen in a file dialog, and makes it the
 * current project in the shared app state. On success it swaps projects and resets the surrounding
 * interface; on failure it shows a message box and leaves the state unchanged.
 */
using ModsStudio2Library.Models;
using System.Windows;
using System.Windows.Input;

namespace ModsStudio2UI.UI.Commands
{
    public class OpenProjectCommand : CommandBase, ICommand
    {
        /// <summary>
        /// Load returning null is treated as failure, so the current project stays untouched.
        /// </summary>
        private void OpenProject(string? projectFilePath) {
            Project? loadedProject = Project.Load(projectFilePath, AppState.Instance.DeveloperMode);

            if (loadedProject != null) {
                // The old project is disposed only after the new one has loaded, so a failed load
                // never closes the open project.
                if (AppState.Instance.LoadedProject != null) {
                    AppState.Instance.LoadedProject.Dispose();
                }

                AppState.Instance.LoadedProject = loadedProject;
                AppState.Instance.LoadedFile = projectFilePath;
                AppState.Instance.RecentFiles.Add(projectFilePath);

                AppState.Instance.UpdateTitleBar();
                AppState.Instance.ToggleBackstage.Execute(false);

                // The status panels are hidden before the buttons are shown. Showing the buttons
                // also runs ShowExportStatus with null, which collapses every result panel.
                AppState.Instance.ShowExportStatus.Execute(false);
                AppState.Instance.ShowExportButtons.Execute(true);
            } else {
                System.Windows.MessageBox.Show("Cannot load project file.");
            }
        }

        public bool CanExecute(object? parameter) {
            return true;
        }

        public void Execute(object? parameter) {
            if (parameter == null) {
                var openFileDialog = new Microsoft.Win32.OpenFileDialog {
                    CheckFileExists = true,
                    Multiselect = false,
                    Title = "Select Mods Studio 2 project to load",
                    Filter = "Mods Studio 2 Project(*.ms2) | *.ms2"
                };

                // ShowDialog returns a nullable bool; cancelling gives false and nothing is
                // loaded.
                if (openFileDialog.ShowDialog().Value) {
                    OpenProject(openFileDialog.FileName);
                }
            } else {
                // Any non-null parameter is used through ToString as the file path.
                OpenProject(parameter.ToString());
            }
        }
    }
}
