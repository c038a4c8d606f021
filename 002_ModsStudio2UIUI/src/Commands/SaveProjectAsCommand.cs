/*
 * Asks for a target file, saves the loaded project there, and makes that file the current project
 * file.
 */
using ModsStudio2Library.Models;
using Microsoft.Win32;
using System.Windows;
using System.Windows.Controls.Primitives;
using System.Windows.Input;

namespace ModsStudio2UI.UI.Commands
{
    public class SaveProjectAsCommand : CommandBase, ICommand
    {
        /// <summary>
        /// Enabled whenever a project is loaded, even if it has never been saved to a file.
        /// </summary>
        public bool CanExecute(object? parameter) {
            return AppState.Instance.LoadedProject != null;
        }

        public void Execute(object? parameter) {
            // The dialog starts in the documents folder and adds the .ms2 extension when the user
            // omits it.
            var saveFileDialog = new SaveFileDialog {
                InitialDirectory = Filesystem.ModsStudio2DocumentsFolder,
                AddExtension = true,
                DefaultExt = "ms2",
                Title = "Save Mods Studio 2 Project",
                Filter = "Mods Studio 2 Project(*.ms2) | *.ms2"
            };

            // Cancelling the dialog returns false and nothing is saved.
            if (saveFileDialog.ShowDialog().Value) {
                try {
                    // Save runs first; if it throws, the exception propagates and the status text,
                    // loaded file and recent list stay unchanged.
                    AppState.Instance.LoadedProject.Save(saveFileDialog.FileName);
                    AppState.Instance.StatusBarText = "Project saved.";
                    // Updating LoadedFile makes later plain saves write to this new file.
                    AppState.Instance.LoadedFile = saveFileDialog.FileName;
                    AppState.Instance.RecentFiles.Add(saveFileDialog.FileName);
                    AppState.Instance.UpdateTitleBar();
                } catch {
                    throw;
                }
            }
        }
    }
}
