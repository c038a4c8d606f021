using ModsStudio2Library.Models;
using System.Diagnostics;
using System.Windows.Input;

namespace ModsStudio2UI.UI.Commands
{
    public class RunSteamAppCommand : CommandBase, ICommand
    {
        public bool CanExecute(object? parameter) {
            // The loaded-project check runs first, so SteamId is only read when a project is
            // loaded. A blank SteamId also disables the command.
            if (AppState.Instance.IsProjectLoaded == false) {
                return false;
            }

            if (string.IsNullOrWhiteSpace(AppState.Instance.LoadedProject.SteamId)) {
                return false;
            }

            return true;
        }

        public void Execute(object? parameter) {
            Process.Start(new ProcessStartInfo($"steam://rungameid/{AppState.Instance.LoadedProject.SteamId}") { UseShellExecute = true, Verb = "open" });
        }
    }
}
