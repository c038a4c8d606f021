/*
 * Saves the loaded project back to LoadedFile and is enabled only when that path is not blank. A
 * save exception propagates and leaves the status text unchanged.
 */
using ModsStudio2Library.Models;
using System.Windows;
using System.Windows.Input;

namespace ModsStudio2UI.UI.Commands
{
    public class SaveProjectCommand : CommandBase, ICommand
    {
        public bool CanExecute(object? parameter) {
            return !string.IsNullOrWhiteSpace(AppState.Instance.LoadedFile);
        }

        public void Execute(object? parameter) {
            try {
                AppState.Instance.LoadedProject.Save(AppState.Instance.LoadedFile);
                AppState.Instance.StatusBarText = "Project saved.";
            } catch {
                throw;
            }
        }
    }
}
